/*
 * Lets a left click pick the nearest CT cell on screen as the block point and flags the cells
 * around it as blocked in LoadCT's arrays. OnGUI handles the click only when several Global mode
 * flags allow it. It stores the picked id in Global and raises setBBBf. The next Update sees that
 * flag and rebuilds every block flag from the stored ids bbbId and bbb2Id.
 */
using UnityEngine;

public class BBB : MonoBehaviour {
	
	private Global glo;
    private Marker mark;
	private GameObject cam;
	private LoadCT lfCT;
	private int id;
	
	void Awake(){
		glo=GameObject.Find("/Scr").GetComponent<Global>();
		cam=GameObject.Find("/MainCamera/CamAt/Camera");
		mark=GameObject.Find("/Marker").GetComponent<Marker>();
		lfCT=GameObject.Find("/Fiber/CT").GetComponent<LoadCT>();
	}
	
	void Update (){
		// setBBBf is raised by the click handler below; clearing it here makes the rebuild run
		// once per pick.
		if(glo.go && glo.setBBBf){
			setBBB();
			glo.setBBBf=false;
		}
	}
	
	void OnGUI () {
		GUI.skin = glo.epiSkin;
		GUI.depth=1;
		
		if(glo.go && glo.bbbPlaceF){
			if(!glo.PAF && !glo.ablateDefON && !glo.placeLeads && glo.bbbActF){
				if(Event.current.button==0 && Event.current.type==EventType.MouseDown){
					id=nearestCellBBB();
					if(id>-1){
						glo.bbbId=id;
						glo.bbbF=true;
						glo.setBBBf=true;
	                    if(glo.sounds){mark.snd5.GetComponent<AudioSource>().Play();}
						UnityEngine.Debug.Log("block id = "+glo.bbbId.ToString());
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Scores each of the first nIC cells by squared pixel distance to the mouse plus its screen
	/// depth z, so cells nearer the camera win close calls. The winner counts only if its squared
	/// distance is under 100, i.e. within 10 pixels: a cell 6 px across and 8 px up gives 36+64=100
	/// and is rejected. It returns -1 then, or when ctF is off.
	/// </summary>
	int nearestCellBBB(){
		float sqrDist = 0.0f;
		int nearId=0;
		Vector3 scrPos;
		Vector2 pos;
		float minDist=Mathf.Infinity;
		float minSqrDist=Mathf.Infinity;
		float maxDist=100f;
		int id=-1;
		float tempFloat;
		
		pos=new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		
		if(glo.ctF){
			for (int i = 0; i < lfCT.nIC; i++) {
				scrPos=cam.GetComponent<Camera>().WorldToScreenPoint(lfCT.cPos[i]);
				sqrDist=(new Vector2(scrPos.x,scrPos.y)-pos).sqrMagnitude;
				tempFloat=sqrDist+scrPos.z;
				if(tempFloat<minSqrDist){
					minSqrDist=tempFloat;
					minDist=sqrDist;
					nearId=i;
				}
			}
			if(minDist<maxDist){
				id=nearId;
			}
		}
		return id;
	}
	
	/// <summary>
	/// Which of HI, RBB, LBB, LABB or LPBB is first true for idd picks the rule; if none is,
	/// nothing is blocked. The first loop blocks cells whose index is within 2 of idd (within 1 for
	/// LBB), keeping to the same group except under HI. The second loop blocks cells from nIC on
	/// whose nearI falls in that window. For idd=10 under RBB, RBB cells 8 to 12 are blocked.
	/// </summary>
	void blockCell(int idd){
		int u;
					
		if(lfCT.HI[idd]){
			u=0;
			while(u<lfCT.nC){
				if(u>=idd-2 && u<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
			u=lfCT.nIC;
			while(u<lfCT.nC){
				if(lfCT.nearI[u]>=idd-2 && lfCT.nearI[u]<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
		}else if(lfCT.RBB[idd]){
			u=0;
			while(u<lfCT.nC){
				if(lfCT.RBB[u] && u>=idd-2 && u<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
			u=lfCT.nIC;
			while(u<lfCT.nC){
				if(lfCT.nearI[u]>=idd-2 && lfCT.nearI[u]<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
		}else if(lfCT.LBB[idd]){
			u=0;
			while(u<lfCT.nC){
				if(lfCT.LBB[u] || lfCT.LABB[u] || lfCT.LPBB[u]){
					if(u>=idd-1 && u<=idd+1){
						lfCT.block[u]=true;
					}
				}
				u++;
			}
			u=lfCT.nIC;
			while(u<lfCT.nC){
				if(lfCT.nearI[u]>=idd-1 && lfCT.nearI[u]<=idd+1){
					lfCT.block[u]=true;
				}
				u++;
			}
		}else if(lfCT.LABB[idd]){
			u=0;
			while(u<lfCT.nC){
				if(lfCT.LABB[u] && u>=idd-2 && u<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
			u=lfCT.nIC;
			while(u<lfCT.nC){
				if(lfCT.nearI[u]>=idd-2 && lfCT.nearI[u]<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
		}else if(lfCT.LPBB[idd]){
			u=0;
			while(u<lfCT.nC){
				if(lfCT.LPBB[u] && u>=idd-2 && u<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
			u=lfCT.nIC;
			while(u<lfCT.nC){
				if(lfCT.nearI[u]>=idd-2 && lfCT.nearI[u]<=idd+2){
					lfCT.block[u]=true;
				}
				u++;
			}
		}
	}
	
	void unBlockAllCells(){
		for (int i = 0; i < lfCT.nC; i++) {
			lfCT.block[i]=false;
		}
	}
	
	/// <summary>
	/// Clearing first means a moved marker leaves no old blocks behind; both markers' regions are
	/// then added and may overlap.
	/// </summary>
	void setBBB(){
		unBlockAllCells();
		
		if(glo.bbbF){
			blockCell(glo.bbbId);
		}
		if(glo.bbb2F){
			blockCell(glo.bbb2Id);
		}
	}
	
}
