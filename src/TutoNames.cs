/*
 * Fills three string tables in the shared Global object found on Awake: short pathology codes,
 * parameter names and signal channel names. Each table is allocated at a length held in glo and
 * then filled by fixed index, so the index is the lookup key. The glo count must cover the highest
 * index written (pathoN at least 59, statePN at least 87, nSignals at least 39), or the assignment
 * throws IndexOutOfRangeException. Any slots past the last one written stay null. initNames must
 * run after Awake has set glo.
 */
using UnityEngine;

public class TutoNames : MonoBehaviour
{
	private Global glo;

	void Awake()
	{
		// The leading slash limits the search to a root-level object named Scr; if that object is
		// missing, this line throws NullReferenceException, and if it lacks a Global component,
		// glo is left null and initNames fails.
		glo = GameObject.Find("/Scr").GetComponent<Global>();
	}

	// This function initializes all name tables
	public void initNames()
	{
		// The three tables are independent of each other, but each call allocates fresh arrays, so
		// calling initNames again discards every earlier entry.
		initPathoShortNames();
		initParNames();
		initSignalNames();
	}

	// This function creates pathology short names
	void initPathoShortNames()
	{
		// A name's position is its pathology index, so inserting a name mid-table would shift
		// every later index; the SPARE entries at 15, 19, 25 and 30 keep those positions filled
		// with a placeholder code.
		glo.pathoShortName = new string[glo.pathoN];
		// add more and update glo.pathoN if needed
		glo.pathoShortName[0] = "N";// "SINUS"
		glo.pathoShortName[1] = "LBBB";// "LBBB"
		glo.pathoShortName[2] = "RBBB";// "RBBB"
		glo.pathoShortName[3] = "LAFB";// "LAFB"
		glo.pathoShortName[4] = "LPFB";// "LPFB"
		glo.pathoShortName[5] = "BIFB";// "BIFB"
		glo.pathoShortName[6] = "AVB1";// "AVB1"
		glo.pathoShortName[7] = "AVB2I";// "AVB2I"
		glo.pathoShortName[8] = "AVB2II";// "AVB2II"
		glo.pathoShortName[9] = "AVB3";// "AVB3"
		glo.pathoShortName[10] = "SB";// "SB"
		glo.pathoShortName[11] = "SA";// "SA"
		glo.pathoShortName[12] = "ST";// "ST"
		glo.pathoShortName[13] = "AFL";// "AFL"
		glo.pathoShortName[14] = "AF";// "AF"
		glo.pathoShortName[15] = "SPARE";// "SPARE"
		glo.pathoShortName[16] = "AT";// "AT"
		glo.pathoShortName[17] = "AVNRT";// "AVNRT"
		glo.pathoShortName[18] = "AVRT";// "AVRT"
		glo.pathoShortName[19] = "SPARE";// "SPARE"
		glo.pathoShortName[20] = "WPWLL";// "WPWLL"
		glo.pathoShortName[21] = "WPWLP";// "WPWLP"
		glo.pathoShortName[22] = "WPWR";// "WPWR"
		glo.pathoShortName[23] = "VT";// "VT"
		glo.pathoShortName[24] = "VF";// "VF"
		glo.pathoShortName[25] = "SPARE";// "SPARE"
		glo.pathoShortName[26] = "SCP";// "SCP"
		glo.pathoShortName[27] = "DCP";// "DCP"
		glo.pathoShortName[28] = "BIVP";// "BIVP"
		glo.pathoShortName[29] = "QP";// "QP"
		glo.pathoShortName[30] = "SPARE";// "SPARE"
		glo.pathoShortName[31] = "ISCH";// "ISCH"
		glo.pathoShortName[32] = "INF";// "INF"
		glo.pathoShortName[33] = "LQT";// "LQT"
		glo.pathoShortName[34] = "TP";// "TP"
		glo.pathoShortName[35] = "BS";// "BS"
		glo.pathoShortName[36] = "JB";// "JB"
		glo.pathoShortName[37] = "SSS";// "SSS"
		glo.pathoShortName[38] = "IVR";// "IVR"
		glo.pathoShortName[39] = "HOK";// "HOK"
		glo.pathoShortName[40] = "HEK";// "HEK"
		glo.pathoShortName[41] = "AFWPW";// "AFWPW"
		glo.pathoShortName[42] = "PC2";// "PC2"
		glo.pathoShortName[43] = "PC3";// "PC3"
		glo.pathoShortName[44] = "TEST";// "TEST"
		glo.pathoShortName[45] = "MRL";// "MRL"
		glo.pathoShortName[46] = "CEP";// "CEP"
		glo.pathoShortName[47] = "MPP";// "MPP"
		glo.pathoShortName[48] = "PS";// "PS"
		glo.pathoShortName[49] = "TMP";// "TMP"
		glo.pathoShortName[50] = "ICEP";// "ICEP"
		// These are CA add-on
		glo.pathoShortName[51] = "IABL";// "IABL"
		glo.pathoShortName[52] = "TAFLCEP";// "TAFLCEP"
		glo.pathoShortName[53] = "AAFLCEP";// "AAFLCEP"
		glo.pathoShortName[54] = "AFCEP";// "AFCEP"
		glo.pathoShortName[55] = "FATCEP";// "FATCEP"
		glo.pathoShortName[56] = "AVNRTCEP";// "AVNRTCEP"
		glo.pathoShortName[57] = "AVRTCEP";// "AVRTCEP"
		glo.pathoShortName[58] = "VTCEP";// "VTCEP"
		// add more and update glo.pathoN if needed
	}

	// This function creates patho param names
	void initParNames()
	{
		// Each position is the key for one parameter, and the length comes from statePN rather
		// than pathoN, so the two counts are set independently.
		glo.parName = new string[glo.statePN];
		// Most parameters come in flag and value groups, such as cellDistFlag at 10 followed by
		// cellDistPower at 11, and the pacing entries sit in one contiguous block from 39 to 53.
		glo.parName[0] = "pFlag";
		glo.parName[1] = "pName";
		glo.parName[2] = "simStep";
		glo.parName[3] = "saRate";
		glo.parName[4] = "mCellAPDflag";
		glo.parName[5] = "mCellAPDpower";
		glo.parName[6] = "baseAPDflag";
		glo.parName[7] = "baseAPD";
		glo.parName[8] = "baseLimitFlag";
		glo.parName[9] = "baseLimit";
		glo.parName[10] = "cellDistFlag";
		glo.parName[11] = "cellDistPower";
		glo.parName[12] = "cellDensFlag";
		glo.parName[13] = "cellDensPower";
		glo.parName[14] = "purkinjeRangeRFlag";
		glo.parName[15] = "purkinjeRangeR";
		glo.parName[16] = "purkinjeRangeLFlag";
		glo.parName[17] = "purkinjeRangeLA";
		glo.parName[18] = "purkinjeRangeLP";
		glo.parName[19] = "rAxisBias";
		glo.parName[20] = "lAxisBias";
		glo.parName[21] = "RBstart";
		glo.parName[22] = "RBfire";
		glo.parName[23] = "LABstart";
		glo.parName[24] = "LABfire";
		glo.parName[25] = "LPBstart";
		glo.parName[26] = "LPBfire";
		glo.parName[27] = "depoThresh";
		glo.parName[28] = "nHood";
		glo.parName[29] = "recurLevel";
		glo.parName[30] = "APDepi";
		glo.parName[31] = "APDendo";
		glo.parName[32] = "restAPDb";
		glo.parName[33] = "restAPDc";
		glo.parName[34] = "CV";
		glo.parName[35] = "restCVb";
		glo.parName[36] = "restCVc";
		glo.parName[37] = "CVdir";
		glo.parName[38] = "memWeight";
		glo.parName[39] = "pacingFlag";
		glo.parName[40] = "pacingAcellFlag";
		glo.parName[41] = "pacingCTcellFlag";
		glo.parName[42] = "pacingVcellFlag";
		glo.parName[43] = "pacingCellId";
		glo.parName[44] = "pacingPulseDur";
		glo.parName[45] = "pacingS1";
		glo.parName[46] = "pacingS2";
		glo.parName[47] = "pacingS3";
		glo.parName[48] = "pacingCI1";
		glo.parName[49] = "pacingCI2";
		glo.parName[50] = "pacingCI1";
		glo.parName[51] = "pacingNOB1";
		glo.parName[52] = "pacingNOB2";
		glo.parName[53] = "pacingNOB3";
		glo.parName[54] = "ablationFlag";
		glo.parName[55] = "bbbFlag";
		glo.parName[56] = "bbbFlag2";
		glo.parName[57] = "bbbCellId";
		glo.parName[58] = "bbbCellId2";
		glo.parName[59] = "wpwFlag";
		glo.parName[60] = "wpwAPType";
		glo.parName[61] = "wpwFlowType";
		glo.parName[62] = "ischemiaFlag";
		glo.parName[63] = "ischStenosis";
		glo.parName[64] = "ischId";
		glo.parName[65] = "avb2IupdateF";
		glo.parName[66] = "avb2IdA";
		glo.parName[67] = "avb2IdV";
		glo.parName[68] = "avb2IIupdateF";
		glo.parName[69] = "avb2IIdA";
		glo.parName[70] = "avb2IIdV";
		glo.parName[71] = "AVretroFlag";
		glo.parName[72] = "saF";
		glo.parName[73] = "avF";
		glo.parName[74] = "AVRate";
		glo.parName[75] = "AVFP";
		glo.parName[76] = "AVSP";
		glo.parName[77] = "breathWF";
		glo.parName[78] = "breathWL";
		glo.parName[79] = "breathWH";
		glo.parName[80] = "baseAPDmin";
		glo.parName[81] = "baseAPDdiMax";
		glo.parName[82] = "baseAPDdiMin";
		glo.parName[83] = "repoHoodF";
		glo.parName[84] = "repoHoodN";
		glo.parName[85] = "depoHoodF";
		glo.parName[86] = "depoHoodN";
	}

	// This function creates signal names
	void initSignalNames()
	{
		// Indices 0 to 11 hold the twelve standard ECG lead names, and 12 to 14 are single
		// channels.
		glo.signalName = new string[glo.nSignals];
		glo.signalName[0] = "I";
		glo.signalName[1] = "II";
		glo.signalName[2] = "III";
		glo.signalName[3] = "aVR";
		glo.signalName[4] = "aVL";
		glo.signalName[5] = "aVF";
		glo.signalName[6] = "V1";
		glo.signalName[7] = "V2";
		glo.signalName[8] = "V3";
		glo.signalName[9] = "V4";
		glo.signalName[10] = "V5";
		glo.signalName[11] = "V6";
		glo.signalName[12] = "Pace";
		glo.signalName[13] = "COI";
		glo.signalName[14] = "ECG";
		// From index 15 on, each name fills two consecutive indices (15 and 16 are both HRA,
		// through 37 and 38 both ABL2), so a channel name cannot be used to recover a unique
		// index.
		glo.signalName[15] = "HRA";
		glo.signalName[16] = "HRA";
		glo.signalName[17] = "HIS";
		glo.signalName[18] = "HIS";
		glo.signalName[19] = "HIS2";
		glo.signalName[20] = "HIS2";
		glo.signalName[21] = "HIS3";
		glo.signalName[22] = "HIS3";
		glo.signalName[23] = "CS9-10";
		glo.signalName[24] = "CS9-10";
		glo.signalName[25] = "CS7-8";
		glo.signalName[26] = "CS7-8";
		glo.signalName[27] = "CS5-6";
		glo.signalName[28] = "CS5-6";
		glo.signalName[29] = "CS3-4";
		glo.signalName[30] = "CS3-4";
		glo.signalName[31] = "CS1-2";
		glo.signalName[32] = "CS1-2";
		glo.signalName[33] = "RVA";
		glo.signalName[34] = "RVA";
		glo.signalName[35] = "ABL1";
		glo.signalName[36] = "ABL1";
		glo.signalName[37] = "ABL2";
		glo.signalName[38] = "ABL2";
	}
}
