using UnityEngine;

/// <summary>
/// Camera frame kept as redundant vectors: vv runs from eye to at, vvN is its unit form, and uuN
/// and upN are the side and up axes. Every move below recomputes whichever of these it disturbs.
/// </summary>
public class CameraSet : MonoBehaviour
{
  public Vector3 eye = Vector3.zero; // eyeposition
  public Vector3 at = Vector3.forward; // catchpoint
  public Vector3 upN = Vector3.up;
  public Vector3 vv = Vector3.forward;
  public Vector3 vvN = Vector3.forward;

  public Vector3 uuN = Vector3.zero;

  private V v;
  private Vector3 vtmp;




  private void Awake()
  {
    v = GameObject.Find("/Scr").GetComponent<V>();
  }


  /// <summary>
  /// Resets up to world up, so any earlier twist is lost. If at lies straight above or below eye,
  /// the cross product is zero and uuN comes out zero.
  /// </summary>
  public void setCam(Vector3 e, Vector3 a)
  {
    // set camera actual redundant values
    eye = e;
    at = a;
    vv = at - eye;
    vvN = vv.normalized;
    upN = Vector3.up;
    uuN = Vector3.Cross(upN, vvN).normalized;

  }

  public void camFT(Vector3 atS, Vector3 atT,
     Vector3 vS, Vector3 vT, Vector3 upS, Vector3 upT,
    float DA, float DV, float AA, float upA, float tt
    ) {
      // make camera animation
      // input: start at (atS), target at (atT), 
      // start view (vS), target view (vT), start up (upS), target up (upT), 
      // max delta at dist m (DA), max delta view dist m (DV), max view angle deg (AA), max up angle deg (upA)
      // animTimer (tt)
      at = Vector3.MoveTowards(atS, atT, Mathf.SmoothStep(0, DA, tt));
      // Angle step is in radians for RotateTowards, although the parameter list calls AA degrees.
      // A magnitude change of 0 keeps the length of vS.
      vv = Vector3.RotateTowards(vS, vT, Mathf.SmoothStep(0, AA, tt), 0);
      vvN = vv.normalized;
      // After the rotation, the view length grows smoothly by up to DV along the new direction.
      // With DV = 2 and tt = 1, the eye ends 2 units farther back.
      vtmp = Mathf.SmoothStep(0, DV, tt) * vvN;
      vv += vtmp;
      upN = Vector3.RotateTowards(upS, upT, Mathf.SmoothStep(0, upA, tt), 0);
      
      // Eye is derived last, from the already moved at and the lengthened vv.
      eye = at - vv;
      uuN = Vector3.Cross(upN, vvN).normalized;
  }



  /// <summary>
  /// Azimuth keeps at fixed and swings eye around it, then rebuilds uuN because the view direction
  /// changed.
  /// </summary>
  public void az(float aa) {
    // azimuth about up vector
    eye = v.rotP(eye, at, upN, aa);
    vv = at - eye;
    vvN = vv.normalized;
    uuN = Vector3.Cross(upN, vvN).normalized;
  }

  /// <summary>
  /// Eye and at both turn about rp, so the view direction turns too.
  /// </summary>
  public void azR(Vector3 rp, float aa) {
    // azimuth about up vector with rotation point
    eye = v.rotP(eye, rp, upN, aa);
    at = v.rotP(at, rp, upN, aa);
    vv = at - eye;
    vvN = vv.normalized;
    uuN = Vector3.Cross(upN, vvN).normalized;
  }

  /// <summary>
  /// Elevation turns about uuN and keeps it, so upN must be rebuilt. Cross(vvN, uuN) returns the up
  /// axis with a sign consistent with uuN = Cross(upN, vvN).
  /// </summary>
  public void el(float aa) {
    // elevation about uu vector
    eye = v.rotP(eye, at, uuN, aa);
    vv = at - eye;
    vvN = vv.normalized;
    upN = Vector3.Cross(vvN, uuN).normalized;
  }

  public void elR(Vector3 rp, float aa) {
    // elevation about uu vector with rotation point
    eye = v.rotP(eye, rp, uuN, aa);
    at = v.rotP(at, rp, uuN, aa);
    vv = at - eye;
    vvN = vv.normalized;
    upN = Vector3.Cross(vvN, uuN).normalized;
  }

  /// <summary>
  /// Twist leaves eye and at in place and only rolls the side and up axes.
  /// </summary>
  public void tw(float aa) {
    // twist about camera aim vector
    uuN = v.rotV(uuN, vvN, aa);
    upN = Vector3.Cross(vvN, uuN).normalized;
  }

  /// <summary>
  /// Moving eye and at together keeps the view vector unchanged, so the derived axes stay valid.
  /// </summary>
  public void dolly(float dd) {
    // dolly move
    vtmp = dd * vvN;
    eye += vtmp;
    at += vtmp;
  }

 public void dragUU(float dd) {
    // drag along uu vector
    vtmp = dd * uuN;
    eye += vtmp;
    at += vtmp;
  }

 public void dragUP(float dd) {
    // drag along up vector
    vtmp = dd * upN;
    eye += vtmp;
    at += vtmp;
  }

}
