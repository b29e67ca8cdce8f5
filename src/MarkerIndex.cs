using System;
using System.Collections.Generic;
using UnityEngine;

using Vectrosity;

public class MarkerIndex : MonoBehaviour {
	GameObject cam;
	Global glo;
	/* *
	 * Index rect Line
	 * */
	private Vector2[] rectLinePoints;
	private VectorLine rectLineCurve;
	/// <summary>
	/// Vertex count per circle. A higher value gives a smoother circle at more cost.
	/// </summary>
	int circleNP = 40;
	/* *
	 * Index Curve
	 * */
	private Vector2[] indexCurvePoints;
	private Vector2[] indexCurveCPoints;
	private VectorLine indexCurvePage1;
	private VectorLine indexCurvePage2;
	private VectorLine indexCurvePage3;
	private VectorLine indexCurvePage4;

	private Vector2[] circleCurvePoints;
	private VectorLine circleCurvePage1;
	private VectorLine circleCurvePage2;
	private VectorLine circleCurvePage3;
	private VectorLine circleCurvePage4;

	/* *
	 *  Number of vector points in the curve
	 * */
	int curveNP;
	int curveCNP;

	float lw = 4;

	void Awake () {
		glo = GameObject.Find ("/Scr").GetComponent<Global> ();
		cam = GameObject.Find("/MainCamera/CamAt/Camera");
		initIndexCurves ();
	}

	public void initIndexCurves () {
		int i;
		Color col = new Color(1f,1f,0f);
		//First of all, define a vector array
		rectLinePoints = new Vector2[5];
		//Define a vector line. A homemade function that returns a vector line object based on a Vector2 array passed
		for (i = 0; i < 5; i++) {
			//Intialize the vector array
			rectLinePoints[i] = new Vector2(0,0);
		}
		rectLineCurve = VectorLine.SetLine(col, rectLinePoints);
		//Set the width of line
		rectLineCurve.lineWidth = lw;
		//Put lines on top of everything
		rectLineCurve.drawDepth = 10;

		circleCurvePoints = new Vector2[circleNP];
		//Define a vector line. A homemade function that returns a vector line object based on a Vector2 array passed
		for (i = 0; i < circleNP; i++) {
			//Intialize the vector array
			circleCurvePoints[i] = new Vector2(0,0);
		}
		// All four circles are built from the same 40-point array. MakeCircle later sets each
		// circle's points for its own target.
		circleCurvePage1 = VectorLine.SetLine(col, circleCurvePoints);
		//Set the width of line
		circleCurvePage1.lineWidth = lw;
		//Put lines on top of everything
		circleCurvePage1.drawDepth = 10;

		circleCurvePage2 = VectorLine.SetLine(col, circleCurvePoints);
		//Set the width of line
		circleCurvePage2.lineWidth = lw;
		//Put lines on top of everything
		circleCurvePage2.drawDepth = 10;

		circleCurvePage3 = VectorLine.SetLine(col, circleCurvePoints);
		//Set the width of line
		circleCurvePage3.lineWidth = lw;
		//Put lines on top of everything
		circleCurvePage3.drawDepth = 10;

		circleCurvePage4 = VectorLine.SetLine(col, circleCurvePoints);
		//Set the width of line
		circleCurvePage4.lineWidth = lw;
		//Put lines on top of everything
		circleCurvePage4.drawDepth = 10;


		// Vertex count for each curve, reused later for the MakeCurve segment count.
		curveNP = 100;
		indexCurvePoints = new Vector2[curveNP];
		//Define a vector line. A homemade function that returns a vector line object based on a Vector2 array passed
		for (i = 0; i < curveNP; i++) {
			//Intialize the vector array
			indexCurvePoints[i] = new Vector2(0,0);
		}
		//Generate the control points for the curve
		curveCNP = 4;
		indexCurveCPoints = new Vector2[curveCNP];
		for (i = 0; i < curveCNP; i++) {
			indexCurveCPoints[i] = new Vector2(0,0);
		}

		// Each curve gets its own copy of the 100 zeroed points. Because the line is continuous,
		// those points are joined into a single polyline.
		indexCurvePage1 = new VectorLine("", new List<Vector2>(indexCurvePoints), null, lw, LineType.Continuous, Joins.None);
		//Give it a color
		indexCurvePage1.SetColor(col);
		//Draw it on top of everything
		indexCurvePage1.drawDepth = 10;

		indexCurvePage2 = new VectorLine("", new List<Vector2>(indexCurvePoints), null, lw, LineType.Continuous, Joins.None);
		//Give it a color
		indexCurvePage2.SetColor(col);
		//Draw it on top of everything
		indexCurvePage2.drawDepth = 10;

		indexCurvePage3 = new VectorLine("", new List<Vector2>(indexCurvePoints), null, lw, LineType.Continuous, Joins.None);
		//Give it a color
		indexCurvePage3.SetColor(col);
		//Draw it on top of everything
		indexCurvePage3.drawDepth = 10;

		indexCurvePage4 = new VectorLine("", new List<Vector2>(indexCurvePoints), null, lw, LineType.Continuous, Joins.None);
		//Give it a color
		indexCurvePage4.SetColor(col);
		//Draw it on top of everything
		indexCurvePage4.drawDepth = 10;
	}
	/**
    指標の設置のときの表記
    --------------
    ★        ●
    ｜          ｜
    (指標)                 
    --------------
    ★は指標
    ●はタゲ
    ★側から線とカーブが出てくる 
    */

	/// <summary>
	/// 1ページ内に存在する指標の種類を1つ
	/// </summary>
	/// <param name="re">Index rect pos</param>
	/// <param name="tar">Target pos</param>
	/// <param name="rad">Target Object Radius</param>
	/// <param name="s"> The position of the index (0:left,1:top,2:right,3:bottom)</param>
	/// <param name="t"> Target position (0:left,1:top,2:right,3:bottom)</param>
	public void iCurvePage1 (Rect re, Vector2 tar, float rad, int s, int t) {
		hideIndexCurvePageNow();
		// hideIndexCurvePageNow runs first so that markers from an earlier page with more targets
		// do not stay visible.
		indexCurve(rectLineCurve, indexCurvePage1, circleCurvePage1, re, tar, rad, s, t, false);
	}

	/// <summary>
	/// 1ページ内に存在する指標の種類を1つ
	/// </summary>
	/// <param name="re">Index rect pos</param>
	public void iCurvePage2 (Rect re, Vector2 tar1, Vector2 tar2, float rad, int s, int t) {
		hideIndexCurvePageNow();
		// All targets share one label box and one rectLineCurve. Each call only rewrites the curve
		// and circle of its own slot.
		indexCurve (rectLineCurve, indexCurvePage1, circleCurvePage1, re, tar1, rad, s, t, false);
		indexCurve (rectLineCurve, indexCurvePage2, circleCurvePage2, re, tar2, rad, s, t, false);
	}

	public void iCurvePage3 (Rect re, Vector2 tar1, Vector2 tar2, Vector2 tar3, float rad, int s, int t) {
		hideIndexCurvePageNow();
		indexCurve (rectLineCurve, indexCurvePage1, circleCurvePage1, re, tar1, rad, s, t, false);
		indexCurve (rectLineCurve, indexCurvePage2, circleCurvePage2, re, tar2, rad, s, t, false);
		indexCurve (rectLineCurve, indexCurvePage3, circleCurvePage3, re, tar3, rad, s, t, false);
	}

	public void iCurvePage4 (Rect re, Vector2 tar1, Vector2 tar2, Vector2 tar3, Vector2 tar4, float rad, int s, int t) {
		hideIndexCurvePageNow();
		indexCurve (rectLineCurve, indexCurvePage1, circleCurvePage1, re, tar1, rad, s, t, false);
		indexCurve (rectLineCurve, indexCurvePage2, circleCurvePage2, re, tar2, rad, s, t, false);
		indexCurve (rectLineCurve, indexCurvePage3, circleCurvePage3, re, tar3, rad, s, t, false);
		indexCurve (rectLineCurve, indexCurvePage4, circleCurvePage4, re, tar4, rad, s, t, false);
	}

	public void hideIndexCurvePageNow () {
		// rectLineCurve is only hidden here and never turned on in this class.
		rectLineCurve.active = false;
		indexCurvePage1.active = false;
		indexCurvePage2.active = false;
		indexCurvePage3.active = false;
		indexCurvePage4.active = false;
		circleCurvePage1.active = false;
		circleCurvePage2.active = false;
		circleCurvePage3.active = false;
		circleCurvePage4.active = false;
	}

	/// <summary>
	/// 左上の座標が原点の指標座標をチュートリアルウィンドウの座標に変換しています
	/// </summary>
	/// <param name="rLine">R line.</param>
	/// <param name="iCurve">I curve.</param>
	/// <param name="cCircle">C circle.</param>
	/// <param name="re">Re.</param>
	/// <param name="tar">Tar.</param>
	/// <param name="rad">Rad.</param>
	/// <param name="s">The position of the index (0:left,1:top,2:right,3:bottom)</param>
	/// <param name="t">Target position (0:left,1:top,2:right,3:bottom)</param>
	public void indexCurve (VectorLine rLine, VectorLine iCurve, VectorLine cCircle, Rect re, Vector2 tar, float rad, int s, int t, bool rectF) {
		// Converts the label box from tutorial-window coordinates (origin top-left) to screen
		// coordinates with origin bottom-left: x is offset by the window, y is flipped against
		// resY. Rects stay in that flipped form, so y is the box's top edge and "rectRe.y -
		// height" is its bottom.
		Rect rectRe = new Rect (glo.tutoTextRect.x + re.x, glo.resY - (glo.tutoTextRect.y + re.y), re.width, re.height);
		Vector2 cur1 = new Vector2(0,0);
		Vector2 cur3 = new Vector2(0,0);
		Vector2 cur4 = new Vector2(0,0);
		Vector2 diff = new Vector2 (0, 0);
		//右に出す
		if (glo.tutoTextRect.x > tar.x) {
			s = 0;
		} else {
			s = 2;
		}
		switch (s) {
		case 0:
			cur1 = new Vector2(rectRe.x, rectRe.y - rectRe.height/2);
			diff = new Vector2 (-200, 0);
			break;
		case 1:
			cur1 = new Vector2(rectRe.x + rectRe.width/2, rectRe.y - rectRe.height);
			diff = new Vector2 (0, -200);
			break;
		case 2:
			cur1 = new Vector2(rectRe.x + rectRe.width, rectRe.y - rectRe.height/2);
			diff = new Vector2 (200, 0);
			break;
		case 3:
			cur1 = new Vector2(rectRe.x + rectRe.width/2, rectRe.y);
			diff = new Vector2 (0, 200);
			break;
		}

		//画面下半分
		if (tar.y >= glo.resY * 2 / 3) {
			t = 1;
			//真ん中
		} else if(tar.y < glo.resY * 2/3 && tar.y > glo.resY * 1 / 3) {
			if (tar.x < glo.resX / 2) {
				t = 2;
			}else {
				t = 0;
			}
			//上半分
		} else if (tar.y <= glo.resY * 1 / 3) {
			t = 3;
		}

		switch (t) {
		case 0:
			// cur4 sits on the circle's edge facing the curve, and cur3 pulls the curve's end 100
			// units out along that same side.
			cur4 = tar + new Vector2(-rad, 0);
			cur3 = new Vector2(-100, 0);
			break;
		case 1:
			cur4 = tar + new Vector2(0, -rad);
			cur3 = new Vector2(0, -100);
			break;
		case 2:
			cur4 = tar + new Vector2(rad, 0);
			cur3 = new Vector2(100, 0);
			break;
		case 3:
			cur4 = tar + new Vector2(0, rad);
			cur3 = new Vector2(0, 100);
			break;
		}

		//カーブを書くための制御点をそれぞれ指定
		indexCurveCPoints [0] = cur1;
		indexCurveCPoints [1] = cur1 + diff;
		//tar
		indexCurveCPoints [2] = cur4;
		indexCurveCPoints [3] = cur4 + cur3;

		// Segment count is curveNP - 1 so the curve fills the 100 points allocated for the line.
		iCurve.MakeCurve (indexCurveCPoints, curveNP - 1);
		iCurve.active = true;
		//Make changes to the vertex positions visible
		iCurve.Draw ();

		// Reuses the target radius, so the circle passes through cur4 where the curve ends.
		cCircle.MakeCircle (tar, rad);
		cCircle.active = true;
		cCircle.Draw();
	}
}
