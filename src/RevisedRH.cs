/*
 * Keeps a catheter's rotation points and resets the active catheter. findRP gathers objects tagged
 * with the catheter name plus RP into a full list and a list of the last rpN, which BendHandler
 * rotates. calcRotSum totals the tip points' x angles for BendHandler's limits. When
 * glo.cathNavResetCathF is set, Update undoes flex, rotation and insertion on glo.cathNavActive,
 * then replays its SetPosition start pose.
 */
using System.Collections.Generic;
using UnityEngine;

public class RevisedRH : MonoBehaviour
{
    public GameObject Catheter;
    public List<GameObject> pointsOfRotationAll = new List<GameObject>();
    public List<GameObject> pointsOfRotationTip = new List<GameObject>();

    public int rpN = 10; // Number of rotation points being rotated
    public float rotMax = 180;
    public float rotMin;

    Global glo;

    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
    }

    void Update()
    {
        // Every RevisedRH polls the same global flag but resets glo.cathNavActive. Whichever runs
        // first does the work and clears the flag, so the reset happens once.
        if (glo.go && glo.cathNavF && glo.cathNavResetCathF)
        {
            resetCath();
            glo.cathNavResetCathF = false;
        }
    }

    public void findRP()
    {
        GameObject[] rAPs = GameObject.FindGameObjectsWithTag(Catheter.name + "RP");
        pointsOfRotationAll.Clear();
        pointsOfRotationTip.Clear();

        int i = 0;
        int c = 0;
        for (int j = 0; j < rAPs.Length; j++)
        {
            i = i + 1;
            pointsOfRotationAll.Add(rAPs[j]);

            // Keeps indices from Length - rpN onward, in the order FindGameObjectsWithTag returns.
            // With 15 points and rpN 10 that is indices 5 to 14; with fewer than rpN points, all
            // are kept.
            if (j > (rAPs.Length - rpN - 1))
            {
                c = c + 1;
                pointsOfRotationTip.Add(rAPs[j]);
            }
        }
    }

    public float calcRotSum()
    {
        float rotSum = 0;
        if (pointsOfRotationTip != null)
        {
            foreach (GameObject rP in pointsOfRotationTip)
            {
                rotSum = rotSum + rP.transform.localRotation.eulerAngles.x;
            }
        }

        // Whole turns are removed from totals above 360, and the result is capped at rotMax. Ten
        // points at 40 degrees give 400, reduced to 40. Three at 350 give 1050, reduced to 330,
        // then capped to 180 with the default rotMax.
        if (rotSum > 360)
        {
            rotSum = rotSum - (360 * Mathf.FloorToInt(rotSum / 360));
            if (rotSum > rotMax)
            {
                rotSum = rotMax;
            }
        }
        else
        {
            if (rotSum > rotMax)
            {
                rotSum = rotMax;
            }
        }

        return (rotSum);
    }

    void resetCath()
    {
        resetFlexCath();
        resetRotCath();
        resetInsertCath();
        // All undo steps finish before StartingPosition, so the start insertion, bend and rotation
        // are applied from a neutral pose.
        glo.cathNavActive.GetComponent<SetPosition>().StartingPosition();
        if (glo.cathNavCollisionF)
        {
            glo.cathNavActive.GetComponent<CollisionTest>().stopSignal();
            glo.cathNavActive.GetComponent<CollisionTest>().wallColliding = false;
            glo.cathNavActive.GetComponent<CollisionTest>().targetColliding = false;
        }

        glo.cathNavInsertTipF = false;
        // This is cleared last, because the moves StartingPosition makes set it to true again.
        glo.cathNavResetCathEnableF = false;
    }

    public void resetFlexCath()
    {
        if (glo.cathNavActive.GetComponent<RevisedRH>().pointsOfRotationAll != null)
        {
            foreach (GameObject rP in glo.cathNavActive.GetComponent<RevisedRH>().pointsOfRotationAll)
            {
                // Zeroes all three local angles, not only the x angle used by bending.
                rP.transform.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
    }

    void resetRotCath()
    {
        glo.cathNavActive.transform.eulerAngles = new Vector3(0, 0, 0);
    }

    void resetInsertCath()
    {
        // The count is read once before looping because each retractTip lowers insTipN; tip
        // segments are removed before base segments.
        int i = glo.cathNavActive.GetComponent<MovementHandler>().insTipN;
        if (i > 0)
        {
            for (int j = 0; j < i; j++)
            {
                glo.cathNavActive.GetComponent<MovementHandler>().retractTip();
            }
        }

        i = glo.cathNavActive.GetComponent<MovementHandler>().insBaseN;
        if (i > 0)
        {
            for (int j = 0; j < i; j++)
            {
                glo.cathNavActive.GetComponent<MovementHandler>().retractBase();
            }
        }
    }
}
