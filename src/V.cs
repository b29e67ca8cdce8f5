using UnityEngine;
	

/// <summary>
/// Vector helpers that work component by component on Vector3 and always return a new value.
/// </summary>
public class V : MonoBehaviour
{
    // copy vector
	public Vector3 copy(Vector3 vv)
	{
		Vector3 uu = Vector3.zero;
		uu.x = vv.x; uu.y = vv.y; uu.z = vv.z;
		return uu;
	}
	//-----------------------------------------------------------------
	// vec(): create vector from two points P, Q: Q-P
	public Vector3 vec(Vector3 P, Vector3 Q)
	{
 		Vector3 vv = Vector3.zero;
  		vv.x = Q.x - P.x;
  		vv.y = Q.y - P.y;
  		vv.z = Q.z - P.z;
  		return vv;
	}
	//-----------------------------------------------------------------
 
	// mag(): 3D vector magnitude
	public float mag(Vector3 u)
	{
    	return Mathf.Sqrt( u.x*u.x + u.y*u.y + u.z*u.z );
	}
	//-----------------------------------------------------------------
	// magSQ(): 3D vector magnitude squared
	public float magSQ(Vector3 u)
	{
    	return u.x*u.x + u.y*u.y + u.z*u.z ;
	}
	//-----------------------------------------------------------------
	// normalize(): vector normalize
	public Vector3 normalize(Vector3 u)
	{
 		float magU = mag(u);    // store magnitude
 		Vector3 uu = Vector3.zero;
 		if (magU > 0)
 		{            // check for zero vector
  			uu.x = u.x / magU;
  			uu.y = u.y / magU;
  			uu.z = u.z / magU;
 		}
 		return uu;
	}
	//-----------------------------------------------------------------
 
 
 // scalar(): vector times scalar
	public Vector3 scalar(Vector3 vv, float s)
	{
		Vector3 ww = Vector3.zero;
		ww.x = vv.x * s; ww.y = vv.y * s; ww.z = vv.z * s;
		return ww;
	}
	//---------------------------------------------------------------------
	// add(): vector add
	public Vector3 add(Vector3 vv, Vector3 ww)
	{
		Vector3 uu = Vector3.zero;
		uu.x = vv.x + ww.x; uu.y = vv.y + ww.y; uu.z = vv.z + ww.z;
		return uu;
	}
	//-----------------------------------------------------------------
	// sub(): vector subtract
	public Vector3 sub(Vector3 vv, Vector3 ww)
	{
		Vector3 uu = Vector3.zero;
		uu.x = vv.x - ww.x; uu.y = vv.y - ww.y; uu.z = vv.z - ww.z;
		return uu;
	}
	//-----------------------------------------------------------------
	// dot(): 3D vector dot product
	public float dot(Vector3 uu, Vector3 vv)
	{
 		return uu.x*vv.x + uu.y*vv.y + uu.z*vv.z;
	}
	// cross(): 3D vector cross product
	public Vector3 cross(Vector3 uu, Vector3 vv)
	{
		Vector3 ww = Vector3.zero;
		ww.x = (uu.y*vv.z) - (uu.z*vv.y);
 	 	ww.y = (uu.z*vv.x) - (uu.x*vv.z);
  		ww.z = (uu.x*vv.y) - (uu.y*vv.x);
  		return ww;
	}
	//---------------------------------------------------------------------
	// rotP(): rotate point P around unit vector u through Q by angle theta.
	// Arbitrary axis rotation matrix with clockwise/counterclockwise approach
	// reversed so that direction of rotation agrees with right-hand rule.
	public Vector3 rotP(Vector3 P, Vector3 Q, Vector3 u, float theta)
	{
  		Vector3 ww = Vector3.zero, PP = Vector3.zero;
  		Vector3 v = vec(Q, P);
  		Vector3 cross1 = cross(u, v);
  		float dot1 = dot(v, u);
  		float c = Mathf.Cos(theta);
  		float cCompl = (1 - c) * dot1;
  		float s = Mathf.Sin(theta);
  		ww.x = c*v.x + cCompl*u.x + s*cross1.x;
  		ww.y = c*v.y + cCompl*u.y + s*cross1.y;
  		ww.z = c*v.z + cCompl*u.z + s*cross1.z;
  		PP.x = Q.x + ww.x;
  		PP.y = Q.y + ww.y;
  		PP.z = Q.z + ww.z;
  		return PP;
	}
	// rotV(): rotate vector v around unit vector u by angle theta
	public Vector3 rotV(Vector3 vv, Vector3 u, float theta)
	{
 		Vector3 ww = Vector3.zero;
		float dot1 = dot(vv, u);
  		Vector3 cross1 = cross(u, vv);
  		float c = Mathf.Cos(theta);
  		float cCompl = (1 - c) * dot1;
  		float s = Mathf.Sin(theta);
  		ww.x = c*vv.x + cCompl*u.x + s*cross1.x;
  		ww.y = c*vv.y + cCompl*u.y + s*cross1.y;
  		ww.z = c*vv.z + cCompl*u.z + s*cross1.z;
  		return ww;
	}
	//---------------------------------------------------------------------
	// interpV(): interpolate between vectors iV and tV using approximation
	// parameter s
	public Vector3 interpV(Vector3 iV, Vector3 tV, float s)
	{
 		Vector3 newV = Vector3.zero;
		newV.x = (1-s)*iV.x + s*tV.x;
		newV.y = (1-s)*iV.y + s*tV.y;
		newV.z = (1-s)*iV.z + s*tV.z;
		return newV;
		
	}
	

    //===================================================================
    // perpDist(): 3D point-to-line distance
    public float perpDist(Vector3 P0, Vector3 P1, Vector3 vv)
    {
         Vector3 v1 = P0 - P1;
         return Vector3.Cross(vv, v1).magnitude;
         
    }
}
