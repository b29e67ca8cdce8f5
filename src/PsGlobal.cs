using UnityEngine;

/// <summary>
/// Flags of the surface scene on /psScr. Each request is raised by the page that shows it and
/// cleared by the script that handles it (PsSimControl, PsShowSur*).
/// </summary>
public class PsGlobal : MonoBehaviour {

	public int  psHid;
	public bool psHremoveScar, psHsetScar, psHshakeEP;
	public bool psKCLAvisF, psKCLVvisF, psKCLhideEP, psKCLshowEP;
	public bool psKCLhideLAap, psKCLhideLVap, psKCLhideRAap, psKCLhideRVap;
	public bool psVH1VvisF, psVH1hideEP, psVH1showEP, psVH1hideLVap, psVH1hideRVap;
}
