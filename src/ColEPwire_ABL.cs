/*
 * Draws the ABL wire as a smooth screen-space line through four marker objects and shows a timed
 * label at marker abl1. Start caches Global, Marker and the camera and builds the line, so
 * LateUpdate and OnGUI depend on it having run. Each LateUpdate while glo.go holds either redraws
 * the line, when showEPwABLvl is set, or hides it. OnGUI shows the label while ablWireLabelF is
 * set and clears that flag once its time has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using Vectrosity;



public class ColEPwire_ABL : MonoBehaviour
{
  private GameObject cam;
  private Global glo;
  private Marker mark;

  private float lw = 5f;
  private Color col = new Color(0.4f, 0.4f, 0.4f, 1f);
  private int ablWireCurveNP;
  private int ablWireCurveCNP1;
  private Vector2[] ablWireCurvePoints;
  private Vector2[] ablWireCurveCPoints1;
  private VectorLine ablWireCurve;

  private void Start()
  {
    glo = GameObject.Find("/Scr").GetComponent<Global>();
    mark = GameObject.Find("/Marker").GetComponent<Marker>();
    cam = GameObject.Find("/MainCamera/CamAt/Camera");
    initABLwire();
  }

  void LateUpdate ()
  {
    if (glo.go)
    {
      if (glo.showEPwABLvl) showABLwire();
      else ablWireCurve.active = false;
    }
	}

  void OnGUI()
  {
    GUI.skin = glo.epiSkin;
    GUI.depth = 1;

    if (glo.go)
    {
      if (glo.ablWireLabelF) showABLwireLabel();
    }
  }


  private void initABLwire()
  {
    // holds 100 points
    ablWireCurveNP = 100;
    ablWireCurvePoints = new Vector2[ablWireCurveNP];
    for (int i = 0; i < ablWireCurveNP; i++)
    {
      ablWireCurvePoints[i] = new Vector2(0f, 0f);
    }
    // The line starts with 100 placeholder points that MakeSpline later overwrites.
    ablWireCurve = new VectorLine("", new List<Vector2>(ablWireCurvePoints), null, lw, LineType.Continuous, Joins.Fill);
    ablWireCurve.SetColor(col);
    ablWireCurve.drawDepth = 0;

    // holds 4 points
    ablWireCurveCNP1 = 4;
    ablWireCurveCPoints1 = new Vector2[ablWireCurveCNP1];
    for (int i = 0; i < ablWireCurveCNP1; i++)
    {
      ablWireCurveCPoints1[i] = new Vector2(0f, 0f);
    }
  }



  void showABLwire()
  {
    Vector2 v4;
    Vector3 v3;

    // Control points run from abl4 to abl1, converted to screen pixels with depth dropped.
    v3 =  cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl4.transform.position);
    v4 = new Vector2(v3.x, v3.y);
    ablWireCurveCPoints1[0] = v4;
    v3 = cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl3.transform.position);
    v4 = new Vector2(v3.x, v3.y);
    ablWireCurveCPoints1[1] = v4;
    v3 =  cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl2.transform.position);
    v4 = new Vector2(v3.x, v3.y);
    ablWireCurveCPoints1[2] = v4;
    v3 =  cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl1.transform.position);
    v4 = new Vector2(v3.x, v3.y);
    ablWireCurveCPoints1[3] = v4;

    // 99 segments fill all 100 line points from index 0, and the curve is not closed into a loop.
    ablWireCurve.MakeSpline(ablWireCurveCPoints1, ablWireCurveNP - 1, 0, false);

    ablWireCurve.active = true;
    ablWireCurve.Draw();
  }


  private void showABLwireLabel()
  {
    if (Time.time < glo.ablWireLabelST + glo.ablWireLabelDUR)
    {
      Vector3 sp = cam.GetComponent<Camera>().WorldToScreenPoint(mark.abl1.transform.position);
      // Screen points have their origin at the bottom left while GUI rects use the top left, hence
      // Screen.height - sp.y; the box, 14 bs wide, is centred on the marker and set one bs below
      // it.
      GUI.Label(new Rect(sp.x - (7 * glo.bs), Screen.height - sp.y + (glo.bs), 14 * glo.bs, 2 * glo.bs), glo.guiName[77], "largeycLabel");
     }
    else
    {
      // Resetting the flag and start time hides the label until the flag is set again.
      glo.ablWireLabelF = false;
      glo.ablWireLabelST = 0f;
    }
  }

}
