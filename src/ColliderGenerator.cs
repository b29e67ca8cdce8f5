/*
 * Builds collision geometry for catheter navigation on request. While glo.go, cathNavF and
 * cathNavCollisionF are all set, Update polls one-shot flags on Global. It either places a solid,
 * invisible sphere at every vertex of each anatomy mesh, or sets which colliders of
 * glo.cathNavActive act as triggers. Each flag is cleared right after its work, so the work
 * repeats only when another component sets the flag again. In tip mode only the tip sphere is a
 * trigger; in body mode every child collider is.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColliderGenerator : MonoBehaviour
{
    public GameObject prefab;
    public List<GameObject> anatomy = new List<GameObject>();
    public List<GameObject> walls = new List<GameObject>();
    public string colliderName;
    public bool collidersExist;
    Global glo;

    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
    }

    void Update()
    {
        if (glo.go && glo.cathNavF && glo.cathNavCollisionF)
        {
            if (glo.initCathNavWallCollidersF) // Initialise wall collider spheres
            {
                genWallColliders();
                glo.initCathNavWallCollidersF = false;
            }

            if (glo.initCathNavCatheterTriggersF) // Initialise functioning cath colliders for cath nav mode
            {
                if (glo.cathNavCollisionTipF)
                {
                    tipTrigger();
                }
                else
                {
                    bodyTrigger();
                }
                glo.initCathNavCatheterTriggersF = false;
            }
        }
    }

    void genWallColliders()
    {
        foreach (GameObject structure in anatomy)
        {
            MeshFilter meshFilter = structure.GetComponentInChildren<MeshFilter>();
            // Vertices are in mesh-local space and are moved to world space with TransformPoint,
            // so each sphere sits on the mesh as it is placed in the scene.
            Vector3[] verticies = meshFilter.mesh.vertices;
            int i = 0;
            foreach (Vector3 point in verticies)
            {
                var mPrefab = Instantiate(prefab, meshFilter.transform.TransformPoint(point), Quaternion.identity);
                mPrefab.GetComponent<SphereCollider>().isTrigger = false;
                mPrefab.transform.name = colliderName;
                mPrefab.GetComponent<MeshRenderer>().enabled = false;
                // i restarts at 0 for each structure, so the first sphere of every structure stays
                // at the top level and the rest are parented under walls[0]. When the list starts
                // empty, walls[0] is the very first sphere made.
                if (i != 0)
                {
                    mPrefab.transform.parent = walls[0].transform;
                }

                walls.Add(mPrefab);
                i++;
            }
        }

        collidersExist = true;
    }

    void tipTrigger()
    {
        string tipTag = glo.cathNavActive.name + "TIP";
        string rpTag = glo.cathNavActive.name + "RP";
        string mrpTag = "RP";
       
        Transform[] children = glo.cathNavActive.GetComponentsInChildren<Transform>();
        // GetComponentsInChildren also returns the object's own Transform first, so starting at 1
        // skips the catheter root.
        for(int i=1; i < children.Length; i++)
        {
            if(children[i].tag == tipTag)
            {
                // Only the tip stays a trigger, so only tip contacts raise trigger events; the
                // other parts become solid colliders.
                children[i].GetComponent<SphereCollider>().isTrigger = true;
            }
            else if(children[i].tag == rpTag)
            {
                children[i].GetComponent<SphereCollider>().isTrigger = false;
            }
            else if(children[i].tag == mrpTag)
            {
                children[i].GetComponent<SphereCollider>().isTrigger = false;
            }
            else
            {
                // Every child not tagged as tip or rotation point must carry a CapsuleCollider, or
                // this access fails.
                children[i].GetComponent<CapsuleCollider>().isTrigger = false;
            }
        }
    }

    void bodyTrigger()
    {
        string tipTag = glo.cathNavActive.name + "TIP";
        string rpTag = glo.cathNavActive.name + "RP";
        string mrpTag = "RP";

        Transform[] children = glo.cathNavActive.GetComponentsInChildren<Transform>();
        // This is the same tag scan as tipTrigger, but every collider becomes a trigger, so
        // contacts anywhere on the body are reported.
        for (int i = 1; i < children.Length; i++)
        {
            if (children[i].tag == tipTag)
            {
                children[i].GetComponent<SphereCollider>().isTrigger = true;
            }
            else if (children[i].tag == rpTag)
            {
                children[i].GetComponent<SphereCollider>().isTrigger = true;
            }
            else if (children[i].tag == mrpTag)
            {
                children[i].GetComponent<SphereCollider>().isTrigger = true;
            }
            else
            {
                children[i].GetComponent<CapsuleCollider>().isTrigger = true;
            }
        }
    }
}
