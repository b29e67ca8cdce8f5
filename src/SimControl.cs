/*
 * Turns one-shot Global flags into scene changes for the EP display. This covers showing or hiding
 * the simulated and view-only surfaces and the parameter panels, switching the surface material
 * between AP, iso and voltage maps, and shaking the EP root after a defibrillation. Awake caches
 * the objects before hiding them, and Update handles each flag only while glo.go, clearing it
 * after one use. The LA, RA, CS and V surfaces each exist as a plain and a "b" variant, and the
 * cross flags choose which one of each pair is shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SimControl : MonoBehaviour
{
    /// <summary>
    /// These three materials are assigned from outside this class and are swapped onto the surfaces
    /// by the material flags.
    /// </summary>
    public Material apM, isoM, voltM;
    private GameObject EP, EPsim, EPsurLA, EPsurLAb, EPsurRA, EPsurRAb, EPsurCS, EPsurCSb, EPsurCT, EPsurV,
        EPsurVb, EPparA, EPparCT, EPparV;
    private Global glo;

    void Awake()
    {
        // Every Find call must come before the SetActive(false) calls below, because
        // GameObject.Find cannot locate inactive objects. The cached references stay usable
        // afterwards.
        glo = GameObject.Find("/Scr").GetComponent<Global>();
        EP = GameObject.Find("/EP");
        EPsim = GameObject.Find("/EP/Sim");

        EPsurLA = GameObject.Find("/EP/Sur/LA");
        EPsurLAb = GameObject.Find("/EP/Sur/LAb");
        EPsurRA = GameObject.Find("/EP/Sur/RA");
        EPsurRAb = GameObject.Find("/EP/Sur/RAb");
        EPsurCS = GameObject.Find("/EP/Sur/CS");
        EPsurCSb = GameObject.Find("/EP/Sur/CSb");
        EPsurCT = GameObject.Find("/EP/Sur/CT");
        EPsurV = GameObject.Find("/EP/Sur/V");
        EPsurVb = GameObject.Find("/EP/Sur/Vb");

        EPparA = GameObject.Find("/EP/Par/A");
        EPparCT = GameObject.Find("/EP/Par/CT");
        EPparV = GameObject.Find("/EP/Par/V");

        // in case default values are changed...
        EPsurLA.SetActive(false);
        EPsurLAb.SetActive(false);
        EPsurRA.SetActive(false);
        EPsurRAb.SetActive(false);
        EPsurCS.SetActive(false);
        EPsurCSb.SetActive(false);
        EPsurCT.SetActive(false);
        EPsurV.SetActive(false);
        EPsurVb.SetActive(false);
        EPparA.SetActive(false);
        EPparCT.SetActive(false);
        EPparV.SetActive(false);
    }

    /// <summary>
    /// Flags are handled in a fixed order, so a show request and a hide request set in the same
    /// frame leave the element hidden.
    /// </summary>
    void Update()
    {
        if (glo.go)
        {
            // show/hide EP
            if (glo.showEP)
            {
                activateEP();
                glo.showEP = false;
            }
            if (glo.hideEP)
            {
                deactivateEP();
                glo.hideEP = false;
            }

            // show/hide EP without simulation
            if (glo.showEPvis)
            {
                activateEPvis();
                glo.showEPvis = false;
            }
            if (glo.hideEPvis)
            {
                deactivateEPvis();
                glo.hideEPvis = false;
            }

            // show/hide par
            if (glo.showPAP)
            {
                activatePAP();
                glo.showPAP = false;
            }
            if (glo.hidePAP)
            {
                deactivatePAP();
                glo.hidePAP = false;
            }

            // set mat
            if (glo.apMapMatF)
            {
                setApMapMat();
                glo.apMapMatF = false;
            }
            if (glo.isoMapMatF)
            {
                setIsoMapMat();
                glo.isoMapMatF = false;
            }
            if (glo.voltMapMatF)
            {
                setVoltMapMat();
                glo.voltMapMatF = false;
            }


            if (glo.defibShakeEP)
            {
                // The flag is cleared as soon as the coroutine starts, so another request during a
                // shake starts a second, overlapping one.
                StartCoroutine(defibShakeEP());
                glo.defibShakeEP = false;
            }
        }
    }

    // show/hide EP
    void activateEP()
    {
        // Turns on the three simulation flags that SimAV and the other stepping components check,
        // then activates EPsim.
        glo.aF = true;
        glo.ctF = true;
        glo.vF = true;

        EPsim.SetActive(true);

        showSurfaces();
    }
    // shared by activateEP and activateEPvis
    void showSurfaces()
    {
        // Each pair ends with exactly one of its plain and "b" surfaces active. The CT surface
        // follows ctVisF, which activateEPvis sets to true and activateEP leaves unchanged.
        if (glo.crossFA)
        {
            EPsurLAb.SetActive(true);
            EPsurRAb.SetActive(true);
            EPsurCSb.SetActive(true);

            EPsurLA.SetActive(false);
            EPsurRA.SetActive(false);
            EPsurCS.SetActive(false);
        }
        else
        {
            EPsurLAb.SetActive(false);
            EPsurRAb.SetActive(false);
            EPsurCSb.SetActive(false);

            EPsurLA.SetActive(true);
            EPsurRA.SetActive(true);
            EPsurCS.SetActive(true);
        }
        if (glo.crossFV)
        {
            EPsurVb.SetActive(true);

            EPsurV.SetActive(false);
        }
        else
        {
            EPsurVb.SetActive(false);

            EPsurV.SetActive(true);
        }
        if (glo.ctVisF)
        {
            EPsurCT.SetActive(true);
        }
        else
        {
            EPsurCT.SetActive(false);
        }
    }
    /// <summary>
    /// Unlike deactivateEPvis, this also clears aF, ctF and vF and disables EPsim, which stops
    /// SimAV's stepping, since SimAV tests glo.aF.
    /// </summary>
    void deactivateEP()
    {
        glo.aF = false;
        glo.ctF = false;
        glo.vF = false;

        EPsurLAb.SetActive(false);
        EPsurRAb.SetActive(false);
        EPsurCSb.SetActive(false);

        EPsurLA.SetActive(false);
        EPsurRA.SetActive(false);
        EPsurCS.SetActive(false);

        EPsurVb.SetActive(false);

        EPsurV.SetActive(false);

        EPsurCT.SetActive(false);

        EPsim.SetActive(false);
    }

    // show/hide EP without simulation
    void activateEPvis()
    {
        // Sets only the visibility flags and shows the surfaces; the simulation flags and EPsim
        // keep their current state.
        glo.aVisF = true;
        glo.ctVisF = true;
        glo.vVisF = true;
        // the surfaces only: the simulation flags and EPsim stay as they are
        showSurfaces();
    }
    void deactivateEPvis()
    {
        glo.aVisF = false;
        glo.ctVisF = false;
        glo.vVisF = false;

        EPsurLAb.SetActive(false);
        EPsurRAb.SetActive(false);
        EPsurCSb.SetActive(false);

        EPsurLA.SetActive(false);
        EPsurRA.SetActive(false);
        EPsurCS.SetActive(false);

        EPsurVb.SetActive(false);

        EPsurV.SetActive(false);

        EPsurCT.SetActive(false);
    }

    // show/hide par
    void activatePAP()
    {
        // The A and V panels are shown and flagged for initialization, while the CT panel stays
        // hidden with its initialization flag false.
        EPparA.SetActive(true);
        EPparCT.SetActive(false);
        EPparV.SetActive(true);

        // bool
        glo.AparInitF = true;
        glo.CTparInitF = false;
        glo.VparInitF = true;                
    }
    void deactivatePAP()
    {
        // Besides deactivating the panels, this raises one hide request per panel for other code
        // to act on.
        EPparA.SetActive(false);
        EPparCT.SetActive(false);
        EPparV.SetActive(false);

        // bool
        glo.hideApar = true;
        glo.hideCTpar = true;
        glo.hideVpar = true;
    }

    // set mat
    void setApMapMat()
    {
        // Only the LA, RA, CS and V pairs are switched; the CT surface keeps whatever material it
        // has.
        EPsurLA.GetComponent<Renderer>().material = apM;
        EPsurLAb.GetComponent<Renderer>().material = apM;

        EPsurRA.GetComponent<Renderer>().material = apM;
        EPsurRAb.GetComponent<Renderer>().material = apM;

        EPsurCS.GetComponent<Renderer>().material = apM;
        EPsurCSb.GetComponent<Renderer>().material = apM;

        EPsurV.GetComponent<Renderer>().material = apM;
        EPsurVb.GetComponent<Renderer>().material = apM;
    }
    void setIsoMapMat()
    {
        EPsurLA.GetComponent<Renderer>().material = isoM;
        EPsurLAb.GetComponent<Renderer>().material = isoM;

        EPsurRA.GetComponent<Renderer>().material = isoM;
        EPsurRAb.GetComponent<Renderer>().material = isoM;

        EPsurCS.GetComponent<Renderer>().material = isoM;
        EPsurCSb.GetComponent<Renderer>().material = isoM;

        EPsurV.GetComponent<Renderer>().material = isoM;
        EPsurVb.GetComponent<Renderer>().material = isoM;
    }
    void setVoltMapMat()
    {
        EPsurLA.GetComponent<Renderer>().material = voltM;
        EPsurLAb.GetComponent<Renderer>().material = voltM;

        EPsurRA.GetComponent<Renderer>().material = voltM;
        EPsurRAb.GetComponent<Renderer>().material = voltM;

        EPsurCS.GetComponent<Renderer>().material = voltM;
        EPsurCSb.GetComponent<Renderer>().material = voltM;

        EPsurV.GetComponent<Renderer>().material = voltM;
        EPsurVb.GetComponent<Renderer>().material = voltM;
    }

    // defib shake
    IEnumerator defibShakeEP()
    {
        // Moves the EP root 5 units along each world axis, waits defibShakeDT seconds of scaled
        // time, then moves it back by the same amount. The net offset is zero once the coroutine
        // completes.
        EP.transform.Translate(5f, 5f, 5f, Space.World);
        yield return new WaitForSeconds(glo.defibShakeDT);
        EP.transform.Translate(-5f, -5f, -5f, Space.World);

    }
}
