/*
 * Helpers for scanning the ASCII bytes of text resources. Each finder returns the distance from
 * pos to the next given delimiter, and noSamples parses a resource's first line as an integer
 * count.
 */
using System.Text;

using UnityEngine;


public class LoadF : MonoBehaviour
{

  /// <summary>
  /// The byte at pos itself is skipped. For "12 34" and pos 0, the scan stops at index 2 and
  /// returns 2.
  /// </summary>
  public int nextSpace(byte[] ba, int pos)
  { 
    string      temp="";

    int i=pos;
    while(temp!=" ")
    {
      i++;
      temp=Encoding.ASCII.GetString(ba,i,1);  // could overflow!
    }

    return (i-pos);
	}


  public int nextNewLine(byte[] ba, int pos)
  { 
    string      temp="";

    int i=pos;
    while(temp!="\n")
    {
      i++;
      temp=Encoding.ASCII.GetString(ba,i,1);  // could overflow!
    }

    return (i-pos);
	}


  public int nextHash(byte[] ba, int pos)
  { 
    string      temp="";

    int i=pos;
    while(temp!="#")
    {
      i++;
      temp=Encoding.ASCII.GetString(ba,i,1);  // could overflow!
    }

    return (i-pos);
	}


  public int noSamples(string fn)
  { TextAsset         mData=(TextAsset)Resources.Load(fn);
    byte[]            iBA=mData.bytes;

    int n=nextNewLine(iBA,0);

    return int.Parse(Encoding.ASCII.GetString(iBA,0,n));
  }
}
