/*
 * Reads the ca tree and supply tables from text resources into integer and float arrays when
 * Global.loadDataF is set. Awake sets number parsing to an en-US culture, then fills caPnt, caPrim
 * (three ints per row), caHie (nCH ints per row), the paired vcCAid and vcCAnd rows sized to the
 * sibling LoadV's nC, and caSPnt, before raising glo.loadedCA. Every resource is parsed by
 * skipping its first line and slicing bytes at the offsets given by LoadF's nextSpace and
 * nextNewLine.
 */
using System.IO.Compression;
using System.Collections;
 
using UnityEngine;
 
using Vectrosity;
using System.Globalization;
using System.Threading;
 
using System.Data;
using System.Data.Common;
 

[ExecuteInEditMode]
public class LoadCA : MonoBehaviour {

	/// <summary>
	/// Ints per caHie row: the parser reads nCH-1 space-ended values and then one line-ended value,
	/// so 10 means nine plus one, and it must match the file's column count.
	/// </summary>
	public int nCH = 10;
	public int nPnt;
	public int nPrim;
	public int nNP;
	public int nSPnt;
	
	/// <summary>
	/// caPrim and caHie store int[] rows as object entries, so readers must cast each element back
	/// to int[].
	/// </summary>
	public ArrayList caPrim = new ArrayList();
	public ArrayList caHie = new ArrayList();
	
	public int[] caPnt;
	public bool[] caPntF;
	
	public ArrayList caI = new ArrayList();
	public ArrayList caD = new ArrayList();
	
	/// <summary>
	/// Row j of vcCAid and vcCAnd come from the same line of bloodSupply: nNP ints followed by nNP
	/// floats.
	/// </summary>
	public ArrayList vcCAid = new ArrayList();
	public ArrayList vcCAnd = new ArrayList();

	public int[] caSPnt;

	// Ref.
	private Global glo;
	private LoadF loF;
	private LoadV lfV;

	void Awake () {
		string cap, carp, cahp, cansp, caj;
		byte[] bs;
		int b;
		int[] i;
		float[] f;
		int idx2, len, j;
		float fx;

		cap = "ca/caTreePnt";
		carp = "ca/caTreePrim";
		cahp = "ca/caTreeHie";
		cansp = "ca/caSPnt";
		
		caj = "ca/bloodSupply";

		// Setting the thread culture affects all later culture-sensitive parsing and formatting on
		// this thread, not only these reads.
		Thread.CurrentThread.CurrentCulture = new CultureInfo ("en-US");

		// float.Parse below uses this clone with NumberStyles.Any, so "0.5" reads as 0.5 whatever
		// the system locale.
		CultureInfo eninfo = (CultureInfo)CultureInfo.CurrentCulture.Clone ();
		eninfo.NumberFormat.NumberDecimalSeparator = ".";
		
		glo = GameObject.Find ("Scr").GetComponent <Global>() as Global;
		loF = GameObject.Find ("Scr").GetComponent <LoadF>() as LoadF;
		lfV = this.GetComponent <LoadV>() as LoadV;

		if (glo.loadDataF) {
			nPnt = loF.noSamples (cap);
			caPnt = new int[nPnt];

			bs = (UnityEngine.Resources.Load (cap) as TextAsset).bytes;
			idx2 = 0;
			len = loF.nextNewLine (bs, idx2);
			idx2 += len;
			for (j = 0; j < nPnt ; j++) {
				len = loF.nextNewLine (bs, idx2);
				b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
				caPnt[j] = b;
				idx2 += len;
			}

			nPrim = loF.noSamples (carp);

			for (j = 0; j < nPrim; j++) {
				caPrim.Add (0);
			}

			bs = (UnityEngine.Resources.Load (carp) as TextAsset).bytes;
			idx2 = 0;
			len = loF.nextNewLine (bs, idx2);
			idx2 += len;
			for (j = 0; j < nPrim; j++) {
				i = new int[3];
				len = loF.nextSpace (bs, idx2);
				b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
				i[0] = b;
				idx2 += len;
				
				len = loF.nextSpace (bs, idx2);
				b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
				i[1] = b;
				idx2 += len;
				
				len = loF.nextNewLine (bs, idx2);
				b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
				i[2] = b;
				idx2 += len;

				caPrim[j] = i;
			}

			for (j = 0; j < nPrim; j++) {
				caHie.Add (0);
			}

			bs = (UnityEngine.Resources.Load (cahp) as TextAsset).bytes;
			idx2 = 0;
			len = loF.nextNewLine (bs, idx2);
			idx2 += len;
			
			for (j = 0; j < nPrim; j++) {
				i = new int[nCH];
				for (int k = 0; k < nCH-1; k++) {
					len = loF.nextSpace (bs, idx2);
					b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
					i[k] = b;
					idx2 += len;
				}
				len = loF.nextNewLine (bs, idx2);
				b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
				i[nCH-1] = b;
				idx2 += len;

				caHie[j] = i;
			}

			// Every point starts unflagged.
			caPntF = new bool[nPnt];
			for (j = 0; j < nPnt; j++) {
				caPntF [j] = false;
			}

			// set size as same as that of lfV
			for (int k = 0; k < lfV.nC; k++) {
				vcCAid.Add (0);
			}

			for (int k = 0; k < lfV.nC; k++) {
				vcCAnd.Add (0);
			}

			nNP = loF.noSamples (caj);

			bs = (UnityEngine.Resources.Load (caj) as TextAsset).bytes;
			idx2 = 0;
			len = loF.nextNewLine (bs, idx2);
			idx2 += len;
			// The row count comes from lfV.nC, not from the file, while nNP from noSamples sets
			// how many ints and floats each row holds; LoadV must sit on this same GameObject and
			// already have nC set.
			for (j = 0; j < lfV.nC; j++) {
				i = new int[nNP];
				f = new float[nNP];				

				for (int k = 0; k < nNP; k++) {
					len = loF.nextSpace (bs, idx2);
					b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
					i[k] = b;
					idx2 += len;
				}

				for (int k = 0; k < nNP-1; k++) {
					len = loF.nextSpace (bs, idx2);
					fx = float.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len), NumberStyles.Any, eninfo);
					f[k] = fx;
					idx2 += len;
				}

				len = loF.nextNewLine (bs, idx2);
				fx = float.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len), NumberStyles.Any, eninfo);
				f[nNP-1] = fx;

				idx2 += len;

				vcCAid[j] = i;
				vcCAnd[j] = f;
			}			
		
			// SrcPnt
			nSPnt = loF.noSamples (cansp);
			caSPnt = new int[nSPnt];

			bs = (UnityEngine.Resources.Load (cansp) as TextAsset).bytes;
			idx2 = 0;
			len = loF.nextNewLine (bs, idx2);
			idx2 += len;
			for (j = 0; j < nSPnt ; j++) {
				len = loF.nextNewLine (bs, idx2);
				b = int.Parse (System.Text.Encoding.ASCII.GetString (bs, idx2, len));
				caSPnt[j] = b;
				idx2 += len;
			}
			
			// Set whenever loadDataF is true; loadedCA is never read here, so every Awake reloads
			// all the arrays.
			glo.loadedCA = true;
			
		}
	}
}
