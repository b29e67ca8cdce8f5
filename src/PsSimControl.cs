/*
 * Turns one-shot request flags in PsGlobal into scene changes: showing or hiding the kcl and vh1
 * object groups, briefly shaking them, and marking or clearing scar vertices on the LoadV fiber
 * arrays. Update checks the flags only while glo.go is true, runs each action and resets its flag,
 * so every request acts once. Scar marking writes apF, abe and cApCol, which the PsShowSur scripts
 * read in LateUpdate to tint the shell meshes. It also rewrites CV and CVR entries 12 to 14 in
 * Global and sets CVModV.
 */
using System.Collections;
using UnityEngine;

public class PsSimControl : MonoBehaviour
{
	GameObject kcl, kclLA, kclRA, kclLV, kclRV;//kcl ep
	GameObject vh1, vh1LV, vh1RV;//vh1 ep
	Global glo;
	PsGlobal psGlo;
	LoadV lfV;//load fiber(swerdlow model) v
	PsLoadVSH pslfVSH;//ps load fiber v shell

	void Awake ()
	{
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		psGlo = GameObject.Find("/psScr").GetComponent<PsGlobal>();
		lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
		pslfVSH = GameObject.Find("/psFiber/psV").GetComponent<PsLoadVSH>();
		// GameObject.Find only returns active objects, so every lookup is done here before the
		// deactivate calls below hide the children.
		kcl = GameObject.Find("/psEP/kcl");
		kclLA = GameObject.Find("/psEP/kcl/LAap");
		kclRA = GameObject.Find("/psEP/kcl/RAap");
		kclLV = GameObject.Find("/psEP/kcl/LVap");
		kclRV = GameObject.Find("/psEP/kcl/RVap");
		vh1 = GameObject.Find("/psEP/vh1");
		vh1LV = GameObject.Find("/psEP/vh1/LVap");
		vh1RV = GameObject.Find("/psEP/vh1/RVap");
		// The scene starts with the children hidden while the kcl and vh1 parents stay active.
		kclDeactivateEP();
		vh1DeactivateEP();
	}

	void Update ()
	{	
        if (glo.go)
		{
			// Show turns on the parent and its children; hide turns off only the children.
			if (psGlo.psKCLshowEP){kclActivateEP();psGlo.psKCLshowEP=false;}//register kclKEP showEP as false when done so non-stop running this code (before it only ran on start)
			// Hide is checked after show, so if both flags are set in the same frame the children
			// end up hidden.
			if (psGlo.psKCLhideEP){kclDeactivateEP();psGlo.psKCLhideEP=false;}
			if (psGlo.psVH1showEP){vh1ActivateEP();psGlo.psVH1showEP=false;}
			if (psGlo.psVH1hideEP){vh1DeactivateEP();psGlo.psVH1hideEP=false;}
			if (psGlo.psHshakeEP){StartCoroutine(defibShakeEP());psGlo.psHshakeEP=false;}
			// This is checked before setScar. Because setScarTissue repeats the same reset, the
			// new scar still applies when both flags are set.
			if (psGlo.psHremoveScar){noScar();psGlo.psHremoveScar=false;}
			if (psGlo.psHsetScar){setScarTissue();psGlo.psHsetScar=false;}
        }
	}

	void kclActivateEP(){kcl.SetActive(true);kclLA.SetActive(true);kclRA.SetActive(true);kclLV.SetActive(true);kclRV.SetActive(true);}
	void kclDeactivateEP(){kclLA.SetActive(false);kclRA.SetActive(false);kclLV.SetActive(false);kclRV.SetActive(false);}

	void vh1ActivateEP(){vh1.SetActive(true);vh1LV.SetActive(true);vh1RV.SetActive(true);}
	void vh1DeactivateEP(){vh1LV.SetActive(false);vh1RV.SetActive(false);}

	/// <summary>
	/// Moves both parents 5 units along each world axis, waits defibShakeDT seconds of scaled game
	/// time, then moves them back. Two overlapping runs can stack to a 10-unit offset before both
	/// return.
	/// </summary>
	IEnumerator defibShakeEP()//defib shake
	{
        kcl.transform.Translate(5f, 5f, 5f,Space.World);
        vh1.transform.Translate(5f, 5f, 5f,Space.World);
        yield return new WaitForSeconds(glo.defibShakeDT);
        kcl.transform.Translate(-5f, -5f, -5f,Space.World);
        vh1.transform.Translate(-5f, -5f, -5f,Space.World);
	}

	void noScar()
	{
		// Clears abe and apF for all nC entries but leaves cApCol and the CV tables as they were.
		for (int j=0; j<lfV.nC; j++)//El resets
		{
			lfV.abe[j]=false;
			lfV.apF[j]=false;
		}
	}

	void setScarTissue()
	{
		int j;
		// Clearing first means a previous scar never carries over into a new one.
		for (j=0; j<lfV.nC; j++)//El resets
		{
			lfV.abe[j]=false;
			lfV.apF[j]=false;
		}
		int h1,h2,h3,h4,h5,h6;//fiber 6 vertex no. of fiber 6 vertex
		// Cases 1 and 2 share the VH1 lists. Each list entry j names six vertex indices, so the
		// loops run over entries, not over vertices.
		switch (psGlo.psHid)
		{
		case 0://noScar
			// Case 0 marks no vertices and sets entries 12 to 14 to 10 with CVR 0.1. The scar
			// cases use 5, 1, 1 and 0.1, 0.5, 0.5 instead.
			glo.CV[12]=10;glo.CV[13]=10;glo.CV[14]=10;
			glo.CVR[12]=0.1f;glo.CVR[13]=0.1f;glo.CVR[14]=0.1f;
			glo.CVModV=true;
			break;
		case 1://VH1 scar
		case 2:
			for (j=0; j<pslfVSH.vh1ssN; j++) {
				// Black with apF set is what PsShowSurRV averages in. Six marked vertices give
				// opaque black, while three marked and three clear give (0,0,0,0.5).
				h1=pslfVSH.vh1ssP1[j];lfV.abe[h1] = true;lfV.cApCol[h1]=Color.black;lfV.apF[h1]=true;
				h2=pslfVSH.vh1ssP2[j];lfV.abe[h2] = true;lfV.cApCol[h2]=Color.black;lfV.apF[h2]=true;
				h3=pslfVSH.vh1ssP3[j];lfV.abe[h3] = true;lfV.cApCol[h3]=Color.black;lfV.apF[h3]=true;
				h4=pslfVSH.vh1ssP4[j];lfV.abe[h4] = true;lfV.cApCol[h4]=Color.black;lfV.apF[h4]=true;
				h5=pslfVSH.vh1ssP5[j];lfV.abe[h5] = true;lfV.cApCol[h5]=Color.black;lfV.apF[h5]=true;
				h6=pslfVSH.vh1ssP6[j];lfV.abe[h6] = true;lfV.cApCol[h6]=Color.black;lfV.apF[h6]=true;
			}
			glo.CV[12]=5;glo.CV[13]=1;glo.CV[14]=1;
			glo.CVR[12]=0.1f;glo.CVR[13]=0.5f;glo.CVR[14]=0.5f;
			glo.CVModV=true;
			break;
		case 3://VH2 scar
			for (j=0; j<pslfVSH.vh2ssN; j++) {
				h1=pslfVSH.vh2ssP1[j];lfV.abe[h1] = true;lfV.cApCol[h1]=Color.black;lfV.apF[h1]=true;
				h2=pslfVSH.vh2ssP2[j];lfV.abe[h2] = true;lfV.cApCol[h2]=Color.black;lfV.apF[h2]=true;
				h3=pslfVSH.vh2ssP3[j];lfV.abe[h3] = true;lfV.cApCol[h3]=Color.black;lfV.apF[h3]=true;
				h4=pslfVSH.vh2ssP4[j];lfV.abe[h4] = true;lfV.cApCol[h4]=Color.black;lfV.apF[h4]=true;
				h5=pslfVSH.vh2ssP5[j];lfV.abe[h5] = true;lfV.cApCol[h5]=Color.black;lfV.apF[h5]=true;
				h6=pslfVSH.vh2ssP6[j];lfV.abe[h6] = true;lfV.cApCol[h6]=Color.black;lfV.apF[h6]=true;
			}
			glo.CV[12]=5;glo.CV[13]=1;glo.CV[14]=1;
			glo.CVR[12]=0.1f;glo.CVR[13]=0.5f;glo.CVR[14]=0.5f;
			glo.CVModV=true;
			break;
		case 4://VH3 scar
			for (j=0; j<pslfVSH.vh3ssN; j++) {
				h1=pslfVSH.vh3ssP1[j];lfV.abe[h1] = true;lfV.cApCol[h1]=Color.black;lfV.apF[h1]=true;
				h2=pslfVSH.vh3ssP2[j];lfV.abe[h2] = true;lfV.cApCol[h2]=Color.black;lfV.apF[h2]=true;
				h3=pslfVSH.vh3ssP3[j];lfV.abe[h3] = true;lfV.cApCol[h3]=Color.black;lfV.apF[h3]=true;
				h4=pslfVSH.vh3ssP4[j];lfV.abe[h4] = true;lfV.cApCol[h4]=Color.black;lfV.apF[h4]=true;
				h5=pslfVSH.vh3ssP5[j];lfV.abe[h5] = true;lfV.cApCol[h5]=Color.black;lfV.apF[h5]=true;
				h6=pslfVSH.vh3ssP6[j];lfV.abe[h6] = true;lfV.cApCol[h6]=Color.black;lfV.apF[h6]=true;
			}
			glo.CV[12]=5;glo.CV[13]=1;glo.CV[14]=1;
			glo.CVR[12]=0.1f;glo.CVR[13]=0.5f;glo.CVR[14]=0.5f;
			glo.CVModV=true;
			break;
		case 5://VH4 scar
			for (j=0; j<pslfVSH.vh4ssN; j++) {
				h1=pslfVSH.vh4ssP1[j];lfV.abe[h1] = true;lfV.cApCol[h1]=Color.black;lfV.apF[h1]=true;
				h2=pslfVSH.vh4ssP2[j];lfV.abe[h2] = true;lfV.cApCol[h2]=Color.black;lfV.apF[h2]=true;
				h3=pslfVSH.vh4ssP3[j];lfV.abe[h3] = true;lfV.cApCol[h3]=Color.black;lfV.apF[h3]=true;
				h4=pslfVSH.vh4ssP4[j];lfV.abe[h4] = true;lfV.cApCol[h4]=Color.black;lfV.apF[h4]=true;
				h5=pslfVSH.vh4ssP5[j];lfV.abe[h5] = true;lfV.cApCol[h5]=Color.black;lfV.apF[h5]=true;
				h6=pslfVSH.vh4ssP6[j];lfV.abe[h6] = true;lfV.cApCol[h6]=Color.black;lfV.apF[h6]=true;
			}
			glo.CV[12]=5;glo.CV[13]=1;glo.CV[14]=1;
			glo.CVR[12]=0.1f;glo.CVR[13]=0.5f;glo.CVR[14]=0.5f;
			glo.CVModV=true;
			break;
		// Other psHid values end with only the reset, leaving CV, CVR and CVModV unchanged.
		default:
			break;
		}
	}
}
