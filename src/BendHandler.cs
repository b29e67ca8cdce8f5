/*
 * Bends the catheter tip by rotating each tip rotation point that RevisedRH collects about its
 * local x axis: negative for Ext, positive for Flex. Both stay within limits checked against
 * RevisedRH.calcRotSum. A move that is made records its name in CollisionTest.LastMove and sets
 * glo.cathNavResetCathEnableF.
 */
using UnityEngine;

public class BendHandler : MonoBehaviour
{
    public GameObject Catheter;
    public float bStep;
    Global glo;

    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
    }

    public void Ext(float extSc)
    {
        Vector3 mVector = new Vector3(-extSc * bStep, 0, 0);
        // The margin bStep * rpN is one full step summed over rpN points, plus 5. With bStep 2,
        // rpN 10 and rotMin 0, Ext runs only while the sum exceeds 25.
        if (Catheter.GetComponent<RevisedRH>().calcRotSum() > Catheter.GetComponent<RevisedRH>().rotMin + (bStep * Catheter.GetComponent<RevisedRH>().rpN)+5)
        {
            foreach (GameObject rP in Catheter.GetComponent<RevisedRH>().pointsOfRotationTip)
            {
                rP.transform.Rotate(mVector);
            }
            Catheter.GetComponent<CollisionTest>().LastMove = "Extend";
            glo.cathNavResetCathEnableF = true;
        }
    }

    public void Flex(float flexSc, bool bounceF)
    {
        Vector3 mVector = new Vector3(flexSc * bStep, 0, 0);
        // This mirrors Ext's limit. With rotMax 180, bStep 2 and rpN 10, Flex runs only while the
        // sum is under 155.
        if (Catheter.GetComponent<RevisedRH>().calcRotSum() < Catheter.GetComponent<RevisedRH>().rotMax - (bStep * Catheter.GetComponent<RevisedRH>().rpN) - 5)
        {
            foreach (GameObject rP in Catheter.GetComponent<RevisedRH>().pointsOfRotationTip)
            {
                rP.transform.Rotate(mVector);
            }
            if (bounceF)
            {
                Catheter.GetComponent<CollisionTest>().LastMove = "FlexBounce";
            }
            else
            {
                Catheter.GetComponent<CollisionTest>().LastMove = "Flex";
            }
            glo.cathNavResetCathEnableF = true;
        }
    }
}
