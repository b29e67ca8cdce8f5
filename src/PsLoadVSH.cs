/*
 * Loads twelve neighbourhood tables from text assets under Resources and exposes each one as a row
 * count plus six parallel public int arrays. Start handles the tables one after another with the
 * same steps: get the row count, allocate six arrays of that length, skip the first line, then
 * read six integers per row. The columns go into P1 to P6 at the same index. One set of scratch
 * fields (cText, ba, pos, step, i) is reused by every table. Awake must run before Start so that
 * glo is set when Start ends by raising glo.psLoadedVSH. That flag is set only after all twelve
 * tables have been read.
 */
using UnityEngine;

public class PsLoadVSH : MonoBehaviour
{
    /// <summary>
    /// Row count for the table read from kclrvfn; Start sets it from loF.noSamples, and it is also
    /// the length of kclrvP1 to kclrvP6. Index i of those six arrays holds the six integers of data
    /// row i, in column order: for a row "12 7 3 40 41 5", P1[i] is 12 and P6[i] is 5.
    /// </summary>
    public int kclrvN;
    public int[] kclrvP1;
    public int[] kclrvP2;
    public int[] kclrvP3;
    public int[] kclrvP4;
    public int[] kclrvP5;
    public int[] kclrvP6;

    /// <summary>
    /// Same layout as the kclrv group, filled from kcllvfn. This table is loaded first in Start,
    /// before the kclrv table, even though its fields are declared second.
    /// </summary>
    public int kcllvN;
    public int[] kcllvP1;
    public int[] kcllvP2;
    public int[] kcllvP3;
    public int[] kcllvP4;
    public int[] kcllvP5;
    public int[] kcllvP6;

    /// <summary>
    /// Same count-plus-six-columns layout, filled from vh1rvfn.
    /// </summary>
    public int vh1rvN;
    public int[] vh1rvP1;
    public int[] vh1rvP2;
    public int[] vh1rvP3;
    public int[] vh1rvP4;
    public int[] vh1rvP5;
    public int[] vh1rvP6;

    /// <summary>
    /// Same layout, filled from vh1lvfn.
    /// </summary>
    public int vh1lvN;
    public int[] vh1lvP1;
    public int[] vh1lvP2;
    public int[] vh1lvP3;
    public int[] vh1lvP4;
    public int[] vh1lvP5;
    public int[] vh1lvP6;

    /// <summary>
    /// Same layout, filled from vh1ssfn; each ss group pairs with the sc group after it, which
    /// reads the matching scarCore file.
    /// </summary>
    public int vh1ssN;
    public int[] vh1ssP1;
    public int[] vh1ssP2;
    public int[] vh1ssP3;
    public int[] vh1ssP4;
    public int[] vh1ssP5;
    public int[] vh1ssP6;

    /// <summary>
    /// Same layout, filled from vh1scfn.
    /// </summary>
    public int vh1scN;
    public int[] vh1scP1;
    public int[] vh1scP2;
    public int[] vh1scP3;
    public int[] vh1scP4;
    public int[] vh1scP5;
    public int[] vh1scP6;

    /// <summary>
    /// Same layout, filled from vh2ssfn.
    /// </summary>
    public int vh2ssN;
    public int[] vh2ssP1;
    public int[] vh2ssP2;
    public int[] vh2ssP3;
    public int[] vh2ssP4;
    public int[] vh2ssP5;
    public int[] vh2ssP6;

    /// <summary>
    /// Same layout, filled from vh2scfn.
    /// </summary>
    public int vh2scN;
    public int[] vh2scP1;
    public int[] vh2scP2;
    public int[] vh2scP3;
    public int[] vh2scP4;
    public int[] vh2scP5;
    public int[] vh2scP6;

    /// <summary>
    /// Same layout, filled from vh3ssfn.
    /// </summary>
    public int vh3ssN;
    public int[] vh3ssP1;
    public int[] vh3ssP2;
    public int[] vh3ssP3;
    public int[] vh3ssP4;
    public int[] vh3ssP5;
    public int[] vh3ssP6;

    /// <summary>
    /// Same layout, filled from vh3scfn.
    /// </summary>
    public int vh3scN;
    public int[] vh3scP1;
    public int[] vh3scP2;
    public int[] vh3scP3;
    public int[] vh3scP4;
    public int[] vh3scP5;
    public int[] vh3scP6;

    /// <summary>
    /// Same layout, filled from vh4ssfn.
    /// </summary>
    public int vh4ssN;
    public int[] vh4ssP1;
    public int[] vh4ssP2;
    public int[] vh4ssP3;
    public int[] vh4ssP4;
    public int[] vh4ssP5;
    public int[] vh4ssP6;

    /// <summary>
    /// Same layout, filled from vh4scfn; this is the last table read before the loaded flag is set.
    /// </summary>
    public int vh4scN;
    public int[] vh4scP1;
    public int[] vh4scP2;
    public int[] vh4scP3;
    public int[] vh4scP4;
    public int[] vh4scP5;
    public int[] vh4scP6;


    /// <summary>
    /// Created once in Start and used for every table, both to get the row counts and to find where
    /// each token ends.
    /// </summary>
    LoadF loF;
    /// <summary>
    /// Looked up in Awake and used only to raise psLoadedVSH at the end of Start.
    /// </summary>
    Global glo;

    /// <summary>
    /// Scratch state shared by all twelve loading blocks. cText and ba are overwritten by each
    /// Resources.Load, and pos is reset to 0 per table. Any new block must do the same, or it would
    /// start reading at the previous table's end offset.
    /// </summary>
    TextAsset cText;
    byte[] ba;
    /// <summary>
    /// pos is the byte offset of the next unread token in ba. step is the byte count returned by
    /// the LoadF helpers; it is used both as the token length and as the amount pos moves forward.
    /// </summary>
    int i, pos, step;

    /// <summary>
    /// Paths relative to a Resources folder and written without a file extension, as Resources.Load
    /// expects; the same string is also passed to loF.noSamples.
    /// </summary>
    string kcllvfn = "psv/OBRINIACase1_LVhood"; 
    string kclrvfn = "psv/OBRINIACase1_RVhood";

    string vh1rvfn = "psv/VH1_RV_hood";
    string vh1lvfn = "psv/VH1_LV_hood";

    string vh1ssfn = "psv/VH1_scarSur_hood";
    string vh1scfn = "psv/VH1_scarCore_hood";

    string vh2ssfn = "psv/VH2_scarSur_hood";
    string vh2scfn = "psv/VH2_scarCore_hood";

    string vh3ssfn = "psv/VH3_scarSur_hood";
    string vh3scfn = "psv/VH3_scarCore_hood";

    string vh4ssfn = "psv/VH4_scarSur_hood";
    string vh4scfn = "psv/VH4_scarCore_hood";

    /// <summary>
    /// Runs before Start, so glo is ready by the time Start sets the loaded flag. If no root object
    /// named Scr exists, Find returns null and the GetComponent call throws.
    /// </summary>
    void Awake()
    {

        glo = GameObject.Find("/Scr").GetComponent<Global>();

    }

    // Use this for initialization
    void Start()
    {

        // One LoadF instance serves all twelve tables; its helpers get the buffer and offset
        // passed in each time, so they need no state per table.
        loF = new LoadF();


        /// OBRINIA_Case1_LVhood

        kcllvN = loF.noSamples(kcllvfn);

        // All six columns get the length from noSamples. If that count is larger than the number
        // of data rows, the read loop below runs past the data and the parse or decode fails. If
        // it is zero, the arrays are empty and only the first line is skipped.
        kcllvP1 = new int[kcllvN];
        kcllvP2 = new int[kcllvN];
        kcllvP3 = new int[kcllvN];
        kcllvP4 = new int[kcllvN];
        kcllvP5 = new int[kcllvN];
        kcllvP6 = new int[kcllvN];


        // Resources.Load returns null when the path does not exist, so a missing or misspelled
        // asset makes the next line throw. Start then stops, and psLoadedVSH is never set.
        cText = (TextAsset)Resources.Load(kcllvfn);
        ba = cText.bytes;
        // Each table is parsed from the start of its own buffer.
        pos = 0;
        // Skips the whole first line without parsing it; data rows start right after it. A file
        // with no such first line would lose its first row here.
        step = loF.nextNewLine(ba, pos);
        pos += step;


        // One pass reads one line of exactly six integers. The first five tokens end at a space
        // and the sixth ends at the line break, so a line with a different number of fields shifts
        // every later value.
        for (i = 0; i < kcllvN; i++)
        {
            // step is used as the length of this token and then as the amount pos moves forward,
            // so pos lands at the start of the next field.
            step = loF.nextSpace(ba, pos);
            // Decodes step bytes as ASCII and parses them with int.Parse. Its default style
            // accepts leading and trailing white space, so a count that takes in the separator
            // still parses, while any other stray character throws a FormatException.
            kcllvP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kcllvP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kcllvP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kcllvP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kcllvP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            // The last column is bounded by the line end rather than a space, which also moves pos
            // onto the next row for the following iteration.
            step = loF.nextNewLine(ba, pos);
            kcllvP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// OBRINIA_Case1_RVhood

        kclrvN = loF.noSamples(kclrvfn);

        // Same steps as the kcllv block: size the six columns from the row count of kclrvfn.
        kclrvP1 = new int[kclrvN];
        kclrvP2 = new int[kclrvN];
        kclrvP3 = new int[kclrvN];
        kclrvP4 = new int[kclrvN];
        kclrvP5 = new int[kclrvN];
        kclrvP6 = new int[kclrvN];


        cText = (TextAsset)Resources.Load(kclrvfn);
        ba = cText.bytes;
        pos = 0;
        // Skip the first line of this table before reading its rows.
        step = loF.nextNewLine(ba, pos);
        pos += step;


        // Reads kclrvN rows of six space-separated integers, the last one bounded by the line end.
        for (i = 0; i < kclrvN; i++)
        {
            step = loF.nextSpace(ba, pos);
            kclrvP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kclrvP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kclrvP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kclrvP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            kclrvP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            kclrvP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH1_RV_hood

        vh1rvN = loF.noSamples(vh1rvfn);

        // Columns for vh1rvfn, sized by its own row count.
        vh1rvP1 = new int[vh1rvN];
        vh1rvP2 = new int[vh1rvN];
        vh1rvP3 = new int[vh1rvN];
        vh1rvP4 = new int[vh1rvN];
        vh1rvP5 = new int[vh1rvN];
        vh1rvP6 = new int[vh1rvN];


        cText = (TextAsset)Resources.Load(vh1rvfn);
        ba = cText.bytes;
        pos = 0;
        // Skip the first line of this table, as for the earlier ones.
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh1rvN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh1rvP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1rvP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1rvP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1rvP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1rvP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh1rvP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH1_LV_hood

        vh1lvN = loF.noSamples(vh1lvfn);

        // Columns for vh1lvfn, sized by its own row count.
        vh1lvP1 = new int[vh1lvN];
        vh1lvP2 = new int[vh1lvN];
        vh1lvP3 = new int[vh1lvN];
        vh1lvP4 = new int[vh1lvN];
        vh1lvP5 = new int[vh1lvN];
        vh1lvP6 = new int[vh1lvN];


        cText = (TextAsset)Resources.Load(vh1lvfn);
        ba = cText.bytes;
        // Offset back to 0 for the new buffer.
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh1lvN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh1lvP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1lvP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1lvP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1lvP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1lvP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh1lvP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }



        /// VH1_scarSur_hood

        vh1ssN = loF.noSamples(vh1ssfn);

        // Columns for the vh1 scarSur table.
        vh1ssP1 = new int[vh1ssN];
        vh1ssP2 = new int[vh1ssN];
        vh1ssP3 = new int[vh1ssN];
        vh1ssP4 = new int[vh1ssN];
        vh1ssP5 = new int[vh1ssN];
        vh1ssP6 = new int[vh1ssN];


        cText = (TextAsset)Resources.Load(vh1ssfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        // Same six-field row parse as above.
        for (i = 0; i < vh1ssN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh1ssP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1ssP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1ssP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1ssP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1ssP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh1ssP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH1_scarCore_hood

        vh1scN = loF.noSamples(vh1scfn);

        // Columns for the vh1 scarCore table.
        vh1scP1 = new int[vh1scN];
        vh1scP2 = new int[vh1scN];
        vh1scP3 = new int[vh1scN];
        vh1scP4 = new int[vh1scN];
        vh1scP5 = new int[vh1scN];
        vh1scP6 = new int[vh1scN];


        cText = (TextAsset)Resources.Load(vh1scfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh1scN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh1scP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1scP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1scP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1scP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh1scP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh1scP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }



        /// VH2_scarSur_hood

        vh2ssN = loF.noSamples(vh2ssfn);

        // Columns for the vh2 scarSur table.
        vh2ssP1 = new int[vh2ssN];
        vh2ssP2 = new int[vh2ssN];
        vh2ssP3 = new int[vh2ssN];
        vh2ssP4 = new int[vh2ssN];
        vh2ssP5 = new int[vh2ssN];
        vh2ssP6 = new int[vh2ssN];


        cText = (TextAsset)Resources.Load(vh2ssfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh2ssN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh2ssP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2ssP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2ssP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2ssP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2ssP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh2ssP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH2_scarCore_hood

        vh2scN = loF.noSamples(vh2scfn);

        // Columns for the vh2 scarCore table.
        vh2scP1 = new int[vh2scN];
        vh2scP2 = new int[vh2scN];
        vh2scP3 = new int[vh2scN];
        vh2scP4 = new int[vh2scN];
        vh2scP5 = new int[vh2scN];
        vh2scP6 = new int[vh2scN];


        cText = (TextAsset)Resources.Load(vh2scfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh2scN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh2scP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2scP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2scP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2scP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh2scP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh2scP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH3_scarSur_hood

        vh3ssN = loF.noSamples(vh3ssfn);

        // Columns for the vh3 scarSur table.
        vh3ssP1 = new int[vh3ssN];
        vh3ssP2 = new int[vh3ssN];
        vh3ssP3 = new int[vh3ssN];
        vh3ssP4 = new int[vh3ssN];
        vh3ssP5 = new int[vh3ssN];
        vh3ssP6 = new int[vh3ssN];


        cText = (TextAsset)Resources.Load(vh3ssfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh3ssN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh3ssP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3ssP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3ssP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3ssP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3ssP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh3ssP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH3_scarCore_hood

        vh3scN = loF.noSamples(vh3scfn);

        // Columns for the vh3 scarCore table.
        vh3scP1 = new int[vh3scN];
        vh3scP2 = new int[vh3scN];
        vh3scP3 = new int[vh3scN];
        vh3scP4 = new int[vh3scN];
        vh3scP5 = new int[vh3scN];
        vh3scP6 = new int[vh3scN];


        cText = (TextAsset)Resources.Load(vh3scfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh3scN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh3scP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3scP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3scP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3scP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh3scP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh3scP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH4_scarSur_hood

        vh4ssN = loF.noSamples(vh4ssfn);

        // Columns for the vh4 scarSur table.
        vh4ssP1 = new int[vh4ssN];
        vh4ssP2 = new int[vh4ssN];
        vh4ssP3 = new int[vh4ssN];
        vh4ssP4 = new int[vh4ssN];
        vh4ssP5 = new int[vh4ssN];
        vh4ssP6 = new int[vh4ssN];


        cText = (TextAsset)Resources.Load(vh4ssfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        for (i = 0; i < vh4ssN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh4ssP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4ssP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4ssP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4ssP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4ssP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh4ssP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }


        /// VH4_scarCore_hood

        vh4scN = loF.noSamples(vh4scfn);

        // Columns for the vh4 scarCore table.
        vh4scP1 = new int[vh4scN];
        vh4scP2 = new int[vh4scN];
        vh4scP3 = new int[vh4scN];
        vh4scP4 = new int[vh4scN];
        vh4scP5 = new int[vh4scN];
        vh4scP6 = new int[vh4scN];


        cText = (TextAsset)Resources.Load(vh4scfn);
        ba = cText.bytes;
        pos = 0;
        step = loF.nextNewLine(ba, pos);
        pos += step;


        // Reads the last table; after this loop every public array is filled.
        for (i = 0; i < vh4scN; i++)
        {
            step = loF.nextSpace(ba, pos);
            vh4scP1[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4scP2[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4scP3[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4scP4[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextSpace(ba, pos);
            vh4scP5[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

            step = loF.nextNewLine(ba, pos);
            vh4scP6[i] = int.Parse(System.Text.Encoding.ASCII.GetString(ba, pos, step));
            pos += step;

        }



        // Set only after all twelve tables load without an exception, so code that checks this
        // flag can rely on every array being filled.
        glo.psLoadedVSH = true;
    }



}
