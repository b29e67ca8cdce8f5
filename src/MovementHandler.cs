/*
 * Moves a catheter built as a chain of segments. Rotation spins the whole catheter about its own y
 * axis. insertTip and retractTip grow or shrink the distal end by one segment and shift the TIP,
 * preTIP and RP tags to match. insertBase and retractBase slide the catheter along extentionVector
 * while adding or removing a segment at the base. Tags built from the catheter name locate the
 * parts; topExtentions and botExtensions hold added segments in order so each retract undoes the
 * latest insert, and insTipN and insBaseN count them for RevisedRH's reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class MovementHandler : MonoBehaviour
{
    public GameObject Catheter;
    public List<GameObject> botExtensions = new List<GameObject>();
    public List<GameObject> topExtentions = new List<GameObject>();
    public GameObject botPrefab;
    public GameObject topPrefab;
    public GameObject[] rotationPoints;
    public GameObject OriginalTip;
    /// <summary>
    /// This is the offset of one segment. Tip segments scale it by insSc in the old tip's local
    /// space; base moves scale it by the catheter's localScale.x in world space.
    /// </summary>
    public Vector3 extentionVector;

    public float rotationStep;

    /// <summary>
    /// insTipN and insBaseN rise by one per segment added and fall by one per segment removed;
    /// RevisedRH.resetInsertCath retracts that many times.
    /// </summary>
    public int insTipN;
    public int insBaseN;

    public Material black;

    Global glo;

    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
    }

    public void RightRotation(float rotSc)
    {
        // Rotate works in local axes and degrees. With rotationStep 5 and rotSc 2, the catheter
        // turns 10 degrees the negative way about its own y axis.
        Vector3 moveVector = new Vector3(0, -rotSc * rotationStep, 0);
        Catheter.transform.Rotate(moveVector);
        Catheter.GetComponent<CollisionTest>().LastMove = "Right Rotation";
        glo.cathNavResetCathEnableF = true;
    }

    public void LeftRotation(float rotSc)
    {
        Vector3 moveVector = new Vector3(0, rotSc * rotationStep, 0);
        Catheter.transform.Rotate(moveVector);
        Catheter.GetComponent<CollisionTest>().LastMove = "Left Rotation";
        glo.cathNavResetCathEnableF = true;
    }

    public void insertTip(float insSc)
    {
        string catheterTipTag = Catheter.name + "TIP";
        string catheterpreTipTag = Catheter.name + "preTIP";
        string catheterRrotTag = Catheter.name + "RP";
        string emptyTag = "Untagged";

        // This is the catheter body's material, used to recolour parts that stop being tip or
        // pre-tip.
        Material cathmat = Catheter.GetComponent<MeshRenderer>().material;
        GameObject[] catheterTip = GameObject.FindGameObjectsWithTag(catheterTipTag);
        GameObject[] catheterpreTip = GameObject.FindGameObjectsWithTag(catheterpreTipTag);

        if (catheterTip.Length != 0)
        {
            Material tipmat = catheterTip[0].GetComponent<MeshRenderer>().material;
            Transform tipGO = catheterTip[0].transform;
            // The new segment is spawned at the tip's pose and parented to it, so it follows later
            // bends of the old tip; the localPosition offset is in the tip's local units.
            GameObject extend = Instantiate(topPrefab, tipGO.position, tipGO.rotation);
            extend.transform.parent = tipGO;
            extend.transform.localPosition += insSc * extentionVector;
            extend.GetComponent<MeshRenderer>().material = tipmat;
            // The new segment becomes a pre-tip. It is not in the catheterpreTip array found
            // above, so the retagging below leaves it alone.
            extend.tag = catheterpreTipTag;
            // Collider modes match ColliderGenerator: in tip mode body parts are solid, otherwise
            // they are triggers.
            if (glo.cathNavCollisionTipF) // Swap trigger 
            {
                extend.GetComponent<CapsuleCollider>().isTrigger = false;
            }
            else
            {
                extend.GetComponent<CapsuleCollider>().isTrigger = true;
            }

            // The prefab's first child is the sphere that becomes the new tip; it is a trigger in
            // both modes.
            extend.transform.GetChild(0).tag = catheterTipTag;
            extend.transform.GetChild(0).GetComponent<SphereCollider>().isTrigger = true;
            extend.transform.GetChild(0).GetComponent<MeshRenderer>().material = tipmat;
            topExtentions.Add(extend);
            insTipN = insTipN + 1;

            // The old tip turns into a rotation point, so after findRP Flex and Ext also bend at
            // it.
            catheterTip[0].GetComponent<MeshRenderer>().material = cathmat;
            catheterTip[0].tag = catheterRrotTag;
            if (glo.cathNavCollisionTipF) // Swap trigger 
            {
                catheterTip[0].GetComponent<SphereCollider>().isTrigger = false;
            }
            else
            {
                catheterTip[0].GetComponent<SphereCollider>().isTrigger = true;
            }

            if (catheterpreTip.Length != 0)
            {
                for (int i = 0; i < catheterpreTip.Length; i++)
                {
                    catheterpreTip[i].GetComponent<MeshRenderer>().material = cathmat;
                    catheterpreTip[i].tag = emptyTag;
                }
                // Tagged after all are untagged: a grandchild that is itself an old preTIP keeps
                // its new tag, whatever order the points were found in.
                for (int i = 0; i < catheterpreTip.Length; i++)
                {
                    // GetChild(0).GetChild(0) steps from a segment through its sphere to the next
                    // segment outward, so each pre-tip tag moves one segment toward the tip.
                    catheterpreTip[i].transform.GetChild(0).transform.GetChild(0).GetComponent<MeshRenderer>().material = tipmat;
                    catheterpreTip[i].transform.GetChild(0).transform.GetChild(0).tag = catheterpreTipTag;
                }
            }

            // Rebuilds RevisedRH's rotation point lists now that the old tip carries the RP tag.
            Catheter.GetComponent<RevisedRH>().findRP();
            Catheter.GetComponent<CollisionTest>().LastMove = "InsertTip";
            glo.cathNavResetCathEnableF = true;
        }
        else
        {
            Debug.Log("can't find catheter tip");
        }
    }

    public void retractTip()
    {
        string catheterTipTag = Catheter.name + "TIP";
        string catheterpreTipTag = Catheter.name + "preTIP";
        string emptyTag = "Untagged";

        Material cathmat = Catheter.GetComponent<MeshRenderer>().material;
        GameObject[] catheterTip = GameObject.FindGameObjectsWithTag(catheterTipTag);
        GameObject[] catheterpreTip = GameObject.FindGameObjectsWithTag(catheterpreTipTag);

        Material tipmat;
        // When no tagged tip is found, the restored tip is coloured with the black material.
        if (catheterTip.Length != 0)
        {
            tipmat = catheterTip[0].GetComponent<MeshRenderer>().material;
        }
        else
        {
            tipmat = black;
        }

        // Only segments added by insertTip are removed. With none, the call changes nothing, so
        // OriginalTip is never destroyed.
        if (topExtentions.Count > 0)
        {
            // Destroy takes effect at the end of the frame, and the segment's own tip sphere goes
            // with it as a child.
            Destroy(topExtentions[topExtentions.Count - 1]);
            if (topExtentions.Count > 1)
            {
                // The sphere of the segment before the last becomes the tip again and is made a
                // trigger in both collision modes.
                GameObject last = topExtentions[topExtentions.Count - 2];
                last.transform.GetChild(0).tag = catheterTipTag;
                last.transform.GetChild(0).GetComponent<MeshRenderer>().material = tipmat;
                last.transform.GetChild(0).GetComponent<SphereCollider>().isTrigger = true;
            }
            else
            {
                // Removing the only added segment hands the tip back to OriginalTip.
                OriginalTip.tag = catheterTipTag;
                OriginalTip.GetComponent<MeshRenderer>().material = tipmat;
                OriginalTip.GetComponent<SphereCollider>().isTrigger = true;
            }
            
            topExtentions.RemoveAt(topExtentions.Count - 1);
            insTipN = insTipN - 1;

            if (catheterpreTip.Length != 0)
            {
                for (int i = 0; i < catheterpreTip.Length; i++)
                {
                    catheterpreTip[i].GetComponent<MeshRenderer>().material = cathmat;
                    catheterpreTip[i].tag = emptyTag;
                }
                // The pre-tip tags are moved back one segment inward, reversing insertTip (after
                // all are untagged, as there).
                for (int i = 0; i < catheterpreTip.Length; i++)
                {
                    // parent.parent steps from a segment back through the sphere it hangs on to
                    // the segment before it, reversing the GetChild walk in insertTip.
                    catheterpreTip[i].transform.parent.transform.parent.GetComponent<MeshRenderer>().material = tipmat;
                    catheterpreTip[i].transform.parent.transform.parent.tag = catheterpreTipTag;
                }
            }
 
            // The restored tip no longer has the RP tag, so the rotation point lists are rebuilt.
            Catheter.GetComponent<RevisedRH>().findRP();
            Catheter.GetComponent<CollisionTest>().LastMove = "RetractTip";
            glo.cathNavResetCathEnableF = true;
        }
    }

    public void insertBase()
    {
        string catheterBaseTag = Catheter.name + "BASE";
        string emptyTag = "Untagged";
        
        GameObject[] catheterBase = GameObject.FindGameObjectsWithTag(catheterBaseTag);
        // One base step is catDis * extentionVector in world space, with catDis taken from the
        // catheter's x scale.
        float catDis = Catheter.transform.localScale.x;
        // The catheter moves first, and the new segment's offset below is measured from this new
        // position.
        Catheter.transform.position += catDis * extentionVector;
        Vector3 PosCat = Catheter.transform.position;
        Quaternion RotCat = Catheter.transform.rotation;

        if (catheterBase.Length != 0)
        {
            GameObject extendbase = Instantiate(botPrefab, PosCat, RotCat);
            // Placing the segment (insBaseN+1) steps behind the moved catheter puts each new
            // segment where the catheter stood before its first base insert, if only these methods
            // moved it. After the 1st insert the catheter is 1 step ahead and the segment 1 step
            // back from it; after the 3rd, 3 ahead and 3 back.
            extendbase.transform.position = extendbase.transform.position - (insBaseN+1) * catDis * extentionVector;
            extendbase.GetComponent<MeshRenderer>().material = Catheter.GetComponent<MeshRenderer>().material;
            if (glo.cathNavCollisionTipF) // Swap trigger 
            {
                extendbase.GetComponent<CapsuleCollider>().isTrigger = false;
            }
            else
            {
                extendbase.GetComponent<CapsuleCollider>().isTrigger = true;
            }
            // The BASE tag moves to the newest segment, which is parented to the old base, so the
            // next insert chains behind it. The old base is untagged below.
            extendbase.tag = catheterBaseTag;
            extendbase.transform.parent = catheterBase[0].transform;

            catheterBase[0].tag = emptyTag;
            botExtensions.Add(extendbase);
            insBaseN = insBaseN + 1;
            Catheter.GetComponent<CollisionTest>().LastMove = "InsertBase";
            glo.cathNavResetCathEnableF = true;
        }
        else
        {
            Debug.Log("can't find catheter base");
        }
    }

    public void retractBase()
    {
        string catheterBaseTag = Catheter.name + "BASE";

        if (botExtensions.Count > 0)
        {
            float catDis = Catheter.transform.localScale.x;
            // This undoes insertBase's move exactly only while the catheter's localScale.x is
            // unchanged.
            Catheter.transform.position -= catDis * extentionVector;

            GameObject last = botExtensions[botExtensions.Count - 1];
            // The removed segment's parent is the base before it, so that parent takes back the
            // BASE tag before the segment is destroyed.
            last.transform.parent.tag = catheterBaseTag;
            Destroy(last);
            botExtensions.RemoveAt(botExtensions.Count - 1);
            insBaseN = insBaseN - 1;
            Catheter.GetComponent<CollisionTest>().LastMove = "RetractBase";
            glo.cathNavResetCathEnableF = true;
        }
    }
}
