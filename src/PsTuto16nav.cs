/*
 * Looks up Global and MarkerIndex and offers calls that hide the index curve page.
 */
using UnityEngine;

public class PsTuto16nav : MonoBehaviour
{
	Global glo;
	MarkerIndex markI;//markIndex function

	void Start ()
	{
		glo = GameObject.Find("/Scr").GetComponent<Global>();
		markI = GameObject.Find("/Marker").GetComponent<MarkerIndex>();
	}
	void navigation()
	{
	}
	void markIndexR()
	{
		// Acts only when tutoPageId is 0.
		if (glo.tutoPageId==0)
		{
			markI.hideIndexCurvePageNow();
		}
	}
	void markIndex()
	{
		markI.hideIndexCurvePageNow();
	}
}
