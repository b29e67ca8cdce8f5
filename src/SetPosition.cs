/*
 * Puts a catheter in its start pose by repeating unit moves: startInsert base inserts, then
 * startBend flex steps, each still bounded by BendHandler's limit, then startRot right rotations.
 */
using UnityEngine;

public class SetPosition : MonoBehaviour
{
    public GameObject Catheter;

    public int startInsert;
    public int startRot;
    public int startBend;

    public void StartingPosition()
    {
        for (int i = 0; i < startInsert; i++)
        {
            Catheter.GetComponent<MovementHandler>().insertBase();
        }

        for (int i = 0; i < startBend; i++)
        {
            Catheter.GetComponent<BendHandler>().Flex(1, false);
        }

        for (int i = 0; i < startRot; i++)
        {
            Catheter.GetComponent<MovementHandler>().RightRotation(1);
        }
    }
}
