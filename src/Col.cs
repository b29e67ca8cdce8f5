/*
 * Converts colours between HSV, with hue in degrees and saturation and value from 0 to 1, and
 * Unity RGB; the two methods share no state.
 */
using UnityEngine;


public class Col : MonoBehaviour
{

  public Color HSVtoRGB(float h, float s, float v)
  {
    float hh, p, q, t, ff;
    int i;
    Color col;

    // Hue splits into six 60 degree sectors; e.g. h 90, s 1, v 1 gives i 1, ff 0.5, p 0, q 0.5, so
    // case 1 returns (0.5, 1, 0). Alpha is always 1.
    hh = h / 60f;
    i = Mathf.FloorToInt(hh);
    ff = hh - i;
    p = v * (1f - s);
    q = v * (1f - (s * ff));
    t = v * (1f - (s * (1f - ff)));

    if (s == 0f) col = new Color(v, v, v, 1f);
    else
    switch (i)
    {
    case 0:
      col = new Color(v, t, p, 1f);
      break;

    case 1:
      col = new Color(q, v, p, 1f);
      break;

    case 2:
      col = new Color(p, v, t, 1f);
      break;

    case 3:
      col = new Color(p, q, v, 1f);
      break;

    case 4:
      col = new Color(t, p, v, 1f);
      break;

    default:
      col = new Color(v, p, q, 1f);
      break;
    }
    return col;
  }


  public Vector3 RGBtoHSV(Color col)
  {
    Vector3 res = Vector3.zero;
    float r0, r1;
    float min, max;
    min = Mathf.Min(col.r, Mathf.Min(col.g, col.b));
    max = Mathf.Max(col.r, Mathf.Max(col.g, col.b));

    // This branch also keeps the divisions below from dividing by max - min, or by max for black.
    if (min == max)
    {
      // achromatic
      res.x = 0;
      res.y = 0;
      res.z = min;                 
    }
    else {
      // The smallest channel picks the sector base; e.g. (1, 0.5, 0) has blue lowest, so r0 is
      // 0.5, r1 is 1 and hue is 60 * (1 - 0.5) = 30.
      if (col.r == min) r0 = col.g - col.b;
      else if (col.b == min) r0 = col.r - col.g;
      else r0 = col.b - col.r;

      if (col.r == min) r1 = 3;
      else if (col.b == min) r1 = 1;
      else r1 = 5;

      res.x = 60f * (r1 - (r0 / (max - min)));  // hue deg 0-360
      res.y = (max - min)/max;                  // saturation 0-1
      res.z = max;                              // value 0-1
    }

    return res;
  }


}
