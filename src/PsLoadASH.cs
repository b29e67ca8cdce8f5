/*
 * Loads two text resources of whole-number rows into six parallel int arrays each, then raises a
 * flag on a shared Global component. Awake finds that component; Start parses the first resource
 * into the kclla arrays and then the second into the kclra arrays, reusing the same buffer and
 * cursor fields. The flag is set only when both parse without an exception.
 */
using UnityEngine;
public class PsLoadASH : MonoBehaviour
{
    string kcllafn = "psa/OBRINIACase1_LAhood";
    /// <summary>
    /// Row count from LoadF.noSamples; it sizes all six kclla arrays, and the loop reads exactly
    /// this many rows.
    /// </summary>
    public int kcllaN;
    public int[] kcllaP1; public int[] kcllaP2; public int[] kcllaP3;
    public int[] kcllaP4; public int[] kcllaP5; public int[] kcllaP6;
    string kclrafn = "psa/OBRINIACase1_RAhood";
    public int kclraN;
    public int[] kclraP1; public int[] kclraP2; public int[] kclraP3;
    public int[] kclraP4; public int[] kclraP5; public int[] kclraP6;
    private LoadF loF;
    Global glo;
    private TextAsset cText;
    private byte[] ba;
    int i, pos, step;
    /// <summary>
    /// Awake runs before Start, so glo is ready when Start sets the flag.
    /// </summary>
    void Awake()
    {
        glo = GameObject.Find("/Scr").GetComponent<Global>();
    }
    void Start()
    {
        loF = new LoadF();
        kcllaN = loF.noSamples(kcllafn);
        kcllaP1 = new int[kcllaN];
        kcllaP2 = new int[kcllaN];
        kcllaP3 = new int[kcllaN];
        kcllaP4 = new int[kcllaN];
        kcllaP5 = new int[kcllaN];
        kcllaP6 = new int[kcllaN];

        // Resources.Load returns null for an absent resource, so the next line would throw and the
        // flag would stay false.
        cText = (TextAsset)Resources.Load(kcllafn);
        ba = cText.bytes;

        pos = 0;
        // Moves pos past the span nextNewLine measures from byte 0, so row parsing starts after
        // it.
        step = loF.nextNewLine(ba, pos);
        pos = pos + step;

        for (i = 0; i < kcllaN; i++)
        {
            // Each field is the step bytes from pos decoded as ASCII, and pos then moves by step;
            // five fields end at nextSpace, the sixth at nextNewLine. Text int.Parse rejects
            // throws FormatException.
            step = loF.nextSpace(ba, pos);
            kcllaP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kcllaP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kcllaP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kcllaP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kcllaP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextNewLine(ba, pos);
            kcllaP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
        }

        kclraN = loF.noSamples(kclrafn);
        kclraP1 = new int[kclraN];
        kclraP2 = new int[kclraN];
        kclraP3 = new int[kclraN];
        kclraP4 = new int[kclraN];
        kclraP5 = new int[kclraN];
        kclraP6 = new int[kclraN];

        // Same layout and steps as the first resource, with ba, pos and step reused from the
        // start.
        cText = (TextAsset)Resources.Load(kclrafn);
        ba = cText.bytes;

        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos = pos + step;

        for (i = 0; i < kclraN; i++)
        {
            step = loF.nextSpace(ba, pos);
            kclraP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kclraP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kclraP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kclraP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextSpace(ba, pos);
            kclraP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
            step = loF.nextNewLine(ba, pos);
            kclraP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step)); pos = pos + step;
        }
        // Reached only after both loops finish, so a true flag means all twelve arrays are filled.
        glo.psLoadedASH = true;
    }
}
