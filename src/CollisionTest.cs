using UnityEngine;

public class CollisionTest : MonoBehaviour
{
    public GameObject Catheter;
    public string LastMove = "";

    Global glo;
    Init ini;
    Marker mark;

    public int cathId;
    public bool wallColliding;
    public bool targetColliding;
    public bool findCellF = false;
    bool recheckF = false; // Set when a contact ends, so Stay repeats the lookup once for any remaining contact

    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        ini = GameObject.Find("/Scr").GetComponent<Init>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
    }

    /// <summary>
    /// Sound runs only on entry. Ablation and signal lookup run on entry, and once more in Stay after an exit while contact remains.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (glo.cathNavCollisionF) // If collisions are on
        {
            if (other.gameObject.name == "HeartWall") // If heartwall is collided with
            {
                if (glo.sounds)
                {
                    mark.snd2.GetComponent<AudioSource>().Play(); //Play wall collision sound
                }

                wallColliding = true;
                targetColliding = false;
                recheckF = false; // this lookup stands for the one a Stay would repeat
                if (glo.ablApply) // If in ablation mode, ablate
                {
                    ablateCell();
                }
                else // If not in ablation mode, get signal data
                {
                    getSignal();
                }
            }
            else if (other.gameObject.name == "HRAgreen" || other.gameObject.name == "HISyellow" || other.gameObject.name == "CSblue" || other.gameObject.name == "RVAred" || other.gameObject.name == "ABLblack") // If target wall is collided with
            {
                if (glo.sounds)
                {
                    mark.snd1.GetComponent<AudioSource>().Play(); //Play target wall collision sound
                }

                wallColliding = true;
                targetColliding = true;
                recheckF = false;
                if (glo.ablApply) // If in ablation mode, ablate
                {
                    ablateCell();
                }
                else // If not in ablation mode, get signal data
                {
                    getSignal();
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (glo.cathNavCollisionF) // If collisions are on
        {
            if (other.gameObject.name == "HeartWall") // If heartwall is collided with
            {
                wallColliding = true;
                targetColliding = false;
                recheckSignal();
            }
            else if (other.gameObject.name == "HRAgreen" || other.gameObject.name == "HISyellow" || other.gameObject.name == "CSblue" || other.gameObject.name == "RVAred" || other.gameObject.name == "ABLblack") // If target wall is collided with
            {
                wallColliding = true;
                targetColliding = true;
                recheckSignal();
            }
        }
    }

    private void recheckSignal()
    {
        if (recheckF)
        {
            recheckF = false;
            if (glo.ablApply) // If in ablation mode, ablate
            {
                ablateCell();
            }
            else // If not in ablation mode, get signal data
            {
                getSignal();
            }
        }
    }

    void OnTriggerExit(Collider other) //If something exits the collision
    {
        if (glo.cathNavCollisionF)
        {
            if (other.gameObject.name == "HeartWall")// If the heart wall is no longer colliding with
            {
                if (glo.sounds)
                {
                    mark.snd3.GetComponent<AudioSource>().Play();// Play collision out sound
                }
                wallColliding = false;
                targetColliding = false;
                stopSignal(); // Stop getting signal data
                recheckF = true;
            }
            else if (other.gameObject.name == "HRAgreen" || other.gameObject.name == "HISyellow" || other.gameObject.name == "CSblue" || other.gameObject.name == "RVAred" || other.gameObject.name == "ABLblack")
            {
                if (glo.sounds)
                {
                    mark.snd3.GetComponent<AudioSource>().Play();// Play collision out sound
                }
                wallColliding = false;
                targetColliding = false;
                stopSignal(); // Stop getting signal data
                recheckF = true;
            }
        }
    }

    /// <summary>
    /// findCellF blocks a new cell lookup while a signal cell is already held. stopSignal clears it
    /// when contact ends.
    /// </summary>
    void getSignal()
    {
        if (Catheter.name == "HRA")// If catheter is HRA
        {
            if (!findCellF)
            {
                getSignalfromHRACell();
            }
        }
        else if (Catheter.name == "HIS")// If catheter is HIS
        {
            if (!findCellF)
            {
                getSignalfromHISCell();
            }
        }
        else if (Catheter.name == "CS")// If catheter is CS
        {
            if (!findCellF)
            {
                getSignalfromCSCell();
            }
        }
        else if (Catheter.name == "RVA")// If catheter is RVA
        {
            if (!findCellF)
            {
                getSignalfromRVACell();
            }
        }
        else if (Catheter.name == "ABL")// If catheter is ABL
        {
            if (!findCellF)
            {
                getSignalfromABLCell();
            }
        }
    }

    void getSignalfromHRACell()
    {
        string cathTag = Catheter.name + "TIP";
        GameObject[] tipPositions = GameObject.FindGameObjectsWithTag(cathTag);
        if (tipPositions.Length != 0)
        {
            Vector3 mPos = tipPositions[0].transform.position; //Find position of tip

            // Index 0 is the HRA tip slot in findCathTipCell. Indices 0 to 11 are shared across
            // catheters and must not overlap.
            if (ini.findCathTipCell(0, mPos)) // Find position of cell at tip and display cycle lengths      
            {
                glo.EPwHRAf = true; // Start Cath Recording (prints and EPw)
                findCellF = true;
            }
            else
            {
                glo.EPwHRAf = false; // If no signal cell is found, stop Cath Recording (prints and EPw)
                findCellF = false;
            }
        }
        else
        {
            Debug.Log("cant find HRA tip");
        }
    }

    /// <summary>
    /// Recording stays on while any of the tip, 3cm or 5cm points finds a cell. Each else branch
    /// only turns it off if the other two also failed.
    /// </summary>
    void getSignalfromHISCell()
    {
        bool A = false;
        bool B = false;
        bool C = false;

        string cathTag = Catheter.name + "TIP";
        string precathTag = Catheter.name + "preTIP";
        GameObject[] tipPositions = GameObject.FindGameObjectsWithTag(cathTag);

        if (tipPositions.Length != 0)
        {
            Vector3 mPos = tipPositions[0].transform.position; //Find HIS tip position

            A = ini.findCathTipCell(1, mPos); // Find HIS tip position, calculate egm
            if (A)
            {
                glo.EPwHISf = true; //Start Cath Recording
                findCellF = true;
            }
            else if (!B && !C)
            {
                glo.EPwHISf = false; //Stop Cath Recording
                findCellF = false;
            }

            GameObject[] preTipPositions = GameObject.FindGameObjectsWithTag(precathTag);
            // Needs exactly 6 preTIP objects. Elements 2 and 4 are taken as the 3cm and 5cm
            // points, so these indices depend on FindGameObjectsWithTag's order.
            if (preTipPositions.Length == 6)
            {
                Vector3 mPosPre = preTipPositions[2].transform.position;//Find HIS 3cm tip pos

                B = ini.findCathTipCell(2, mPosPre); //Find HIS preTip 3cm position, calculate egm 
                if (B)
                {
                    glo.EPwHISf = true; //Start Cath Recording
                    findCellF = true;
                }
                else if (!A && !C)
                {
                    glo.EPwHISf = false; //Stop Cath Recording
                    findCellF = false;
                }

                Vector3 mPosPre2 = preTipPositions[4].transform.position;//Find HIS 5cm tip pos

                C = ini.findCathTipCell(3, mPosPre2); //Find HIS preTip 5cm position, calculate egm 
                if (C)
                {
                    glo.EPwHISf = true; //Start Cath Recording
                    findCellF = true;
                }
                else if (!A && !B)
                {
                    glo.EPwHISf = false; //Stop Cath Recording
                    findCellF = false;
                }
            }
            else
            {
                Debug.Log("cant find HIS preTips");
            }

        }
        else
        {
            Debug.Log("cant find HIS tip");
        }
    }

    /// <summary>
    /// Unlike HIS, CS records only when all five points (tip plus pre-tips 2, 4, 6, 8 of exactly
    /// 10) find a cell.
    /// </summary>
    void getSignalfromCSCell()
    {
        string cathTag = Catheter.name + "TIP";
        string precathTag = Catheter.name + "preTIP";
        GameObject[] tipPositions = GameObject.FindGameObjectsWithTag(cathTag);

        if (tipPositions.Length != 0)
        {
            Vector3 mPos = tipPositions[0].transform.position; //Find CS tip position

            bool A = ini.findCathTipCell(4, mPos); // Find CS tip signal
            GameObject[] preTipPositions = GameObject.FindGameObjectsWithTag(precathTag);
            if (preTipPositions.Length == 10)
            {
                Vector3 mPos2 = preTipPositions[2].transform.position;//Find CS preTip pos

                bool B = ini.findCathTipCell(5, mPos2); //Find CS preTip position, calculate egm  

                Vector3 mPos3 = preTipPositions[4].transform.position;//Find CS preTip pos

                bool C = ini.findCathTipCell(6, mPos3); //Find CS preTip position, calculate egm  

                Vector3 mPos4 = preTipPositions[6].transform.position;//Find CS preTip pos

                bool D = ini.findCathTipCell(7, mPos4); //Find CS preTip position, calculate egm  

                Vector3 mPos5 = preTipPositions[8].transform.position;//Find CS preTip pos

                bool E = ini.findCathTipCell(8, mPos5); //Find CS preTip position, calculate egm 

                // If one point misses, the whole CS recording stops.
                if (A && B && C && D && E)
                {
                    glo.EPwCSf = true; //Start Cath Recording
                    findCellF = true;
                }
                else
                {
                    glo.EPwCSf = false; //Stop Cath Recording
                    findCellF = false;
                }
            }
            else
            {
                Debug.Log("cant find CS preTips");
            }

        }
        else
        {
            Debug.Log("cant find CS tip");
        }
    }

    void getSignalfromRVACell()
    {
        string cathTag = Catheter.name + "TIP";
        GameObject[] tipPositions = GameObject.FindGameObjectsWithTag(cathTag);
        if (tipPositions.Length != 0)
        {
            Vector3 mPos = tipPositions[0].transform.position; //Find position of tip

            if (ini.findCathTipCell(9, mPos)) // Find position of cell at tip and display cycle lengths
            {
                glo.EPwRVAf = true; // Start Cath Recording (prints and EPw)
                findCellF = true;
            }
            else
            {
                glo.EPwRVAf = false; // If no signal cell is found, stop Cath Recording (prints and EPw)
                findCellF = false;
            }
        }
        else
        {
            Debug.Log("cant find RVA tip");
        }
    }

    /// <summary>
    /// The ABL tip (slot 10) or the 3cm pre-tip (slot 11) opens the ablation cap. Only a miss on
    /// both closes it and clears the tissue flags.
    /// </summary>
    void getSignalfromABLCell()
    {
        bool A = false;
        bool B = false;

        string cathTag = Catheter.name + "TIP";
        string precathTag = Catheter.name + "preTIP";
        GameObject[] tipPositions = GameObject.FindGameObjectsWithTag(cathTag);

        if (tipPositions.Length != 0)
        {
            Vector3 mPos = tipPositions[0].transform.position; //Find position of tip
            A = ini.findCathTipCell(10, mPos);// Find position of cell at tip and display cycle lengths
            if (A)
            {
                glo.EPwABLf = true; // Start Cath Recording (prints and EPw)
                glo.ablCapF = true; // Open cap for ablation
                findCellF = true;
            }
            else if (!B)
            {
                glo.EPwABLf = false; // If no signal cell is found, stop Cath Recording (prints and EPw)
                glo.ablCapF = false; // Close cap for ablation
                findCellF = false;
                glo.ablAF = false;
                glo.ablCTF = false;
                glo.ablVF = false;
            }

            GameObject[] preTipPositions = GameObject.FindGameObjectsWithTag(precathTag);
            // Needs exactly 4 ABL preTIP objects and uses element 2 as the 3cm point.
            if (preTipPositions.Length == 4)
            {
                Vector3 mPosPre = preTipPositions[2].transform.position;//Find ABL 3cm tip pos

                B = ini.findCathTipCell(11, mPosPre); //Find ABL preTip 3cm position, calculate egm 
                if (B)
                {
                    glo.EPwABLf = true; //Start Cath Recording
                    glo.ablCapF = true; // Open cap for ablation
                    findCellF = true;

                }
                else if (!A) //If both tips do not have a signal cell found
                {
                    glo.EPwABLf = false; //Stop Cath Recording (prints and EPw)
                    glo.ablCapF = false; // Close cap for ablation
                    findCellF = false;
                    glo.ablAF = false;
                    glo.ablCTF = false;
                    glo.ablVF = false;

                }
            }
            else
            {
                Debug.Log("cant find ABL preTips");
            }

        }
        else
        {
            Debug.Log("cant find ABL tip");
        }
    }

    /// <summary>
    /// Clears findCellF for every catheter, so the next entry looks up a cell again. For ABL it
    /// also closes the cap and clears the tissue flags.
    /// </summary>
    public void stopSignal()
    {
        findCellF = false;

        if (Catheter.name == "HRA")// If catheter is HRA
        {
            glo.EPwHRAf = false;
        }
        else if (Catheter.name == "HIS")// If catheter is HIS
        {
            glo.EPwHISf = false;

        }
        else if (Catheter.name == "CS")// If catheter is CS
        {
            glo.EPwCSf = false;
        }
        else if (Catheter.name == "RVA")// If catheter is RVA
        {
            glo.EPwRVAf = false;
        }
        else if (Catheter.name == "ABL")// If catheter is ABL
        {
            glo.EPwABLf = false;
            glo.ablCapF = false; // Close cap for ablation
            glo.ablAF = false;
            glo.ablCTF = false;
            glo.ablVF = false;
        }
    }

    /// <summary>
    /// Ablation always reads slot 10, the ABL tip, whatever catheter this is attached to.
    /// </summary>
    void ablateCell()
    {
        string cathTag = Catheter.name + "TIP";
        GameObject[] tipPositions = GameObject.FindGameObjectsWithTag(cathTag);
        if (tipPositions.Length != 0)
        {
            Vector3 mPos = tipPositions[0].transform.position; //Find position of tip

            if (ini.findCathTipCell(10, mPos)) // Find position of cell at tip and calculate egms
            {
                // The checks go atrial, then at-risk, then ventricular, and at most one flag is
                // set. Tissue flagged both atrial and ventricular counts as atrial.
                if (glo.egmFA[10])// Check for atrial signal
                {
                    glo.ablAF = true;
                    glo.ablCTF = false;
                    glo.ablVF = false;
                }
                else if (glo.egmFCT[10]) // Check for at-risk tissue
                {
                    glo.ablAF = false;
                    glo.ablCTF = true;
                    glo.ablVF = false;
                }
                else if (glo.egmFV[10]) // Check for ventricular signal
                {
                    glo.ablAF = false;
                    glo.ablCTF = false;
                    glo.ablVF = true;
                }
                else
                {
                    glo.ablAF = false;
                    glo.ablCTF = false;
                    glo.ablVF = false;
                }

                findCellF = true;
                glo.EPwABLf = true; // Start ablation
                glo.ablCapF = true; // Open cap for ablation
            }
            else
            {
                glo.EPwABLf = false; //If no signal cell is found, stop Cath Recording (prints and EPw)
                findCellF = false;
                glo.ablCapF = false; // Close cap for ablation
            }
        }
        else
        {
            Debug.Log("cant find ABL tip for ablation");
        }
    }
}
