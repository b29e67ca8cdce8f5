/*
 * Links an accessory connection between the A and V cell grids. For each of eight paths,
 * initAccPath searches each grid for the cell nearest that path's marker object, among cells that
 * are on and have neither abe nor aba set. It stores both indices in that path's Global fields and
 * copies them into glo.apA and glo.apV. When setF is true and both indices were found, setPathway
 * relabels the chosen cells and their neighbours up to two steps away with the pathway code,
 * saving the old code in Rprev, and may place marker and arrow objects. clearAccPath restores the
 * saved codes and requests both arrows hidden.
 */
using UnityEngine;

/// <summary>
/// Holds only references to other components; every result is written into Global, LoadA and LoadV
/// rather than kept here.
/// </summary>
public class AccPath : MonoBehaviour
{

    /// <summary>
    /// Shared state: receives the nearest-cell index for every path, the active pair apA/apV, the
    /// neighbourhood sizes nHood and the display request flags.
    /// </summary>
    Global glo;
    /// <summary>
    /// Supplies one target object per path and grid, whose position drives the nearest-cell search,
    /// plus the apA/apV markers and the two arrows placed by setAccPathMarkers.
    /// </summary>
    Marker mark;
    /// <summary>
    /// Cell data for grid A: count nC, positions cPos, flags on/abe/aba, neighbour table iA, region
    /// code R with its saved copy Rprev, and one boolean per region.
    /// </summary>
    LoadA lfA;
    /// <summary>
    /// Cell data for grid V, with the same layout as grid A but its own set of region booleans.
    /// </summary>
    LoadV lfV;

    /// <summary>
    /// References are fetched in Awake so they exist before Start runs initPathways; a path
    /// beginning with a slash is resolved from the scene root.
    /// </summary>
    void Awake()
    {

        glo = GameObject.Find("/Scr").GetComponent<Global>();
        mark = GameObject.Find("/Marker").GetComponent<Marker>();
        lfA = GameObject.Find("/Fiber/A").GetComponent<LoadA>();
        lfV = GameObject.Find("/Fiber/V").GetComponent<LoadV>();
    }


    void Start()
    {
        // Computes every path's nearest cells once at startup without relabelling any cells.
        initPathways();
    }

    // InitPathways the 8 paths
    void initPathways()
    {
        // Each call overwrites glo.apA and glo.apV, so after this loop they hold path 7's result.
        for (int apA = 0; apA < 8; apA++)
        {
            initAccPath(apA, false);
        }
    }

    /// <summary>
    /// Finds the nearest eligible A and V cells for path pid, records them in that path's pair of
    /// Global fields and in glo.apA/apV, and marks the pathway when setF is true. A pid outside 0
    /// to 7 matches no case, so apA and apV stay -1 and nothing is marked.
    /// </summary>
    public void initAccPath(int pid, bool setF)
    {

        // Reset first so that an unknown pid leaves -1 instead of the previous path's cells.
        glo.apA = -1;
        glo.apV = -1;

        float sqrmdist, sqrmdist_min;

        switch (pid)
        {

            // PATH 0: MAIN
            case 0:

                // Linear nearest search: starting from infinity lets the first eligible cell win,
                // the strict < keeps the lowest index on ties, and -1 remains if no cell
                // qualifies. Squared distance orders cells the same way as distance but needs no
                // square root. Example: squared distances 9, 4, 4 at cells 0, 1, 2 pick cell 1.
                sqrmdist_min = float.PositiveInfinity;
                glo.apLPSa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    // Only cells that are on and have neither abe nor aba set are candidates.
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        // Distance is measured from this path's A target object to the cell's
                        // stored position.
                        sqrmdist = (mark.apLPSa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLPSa = i;
                        }
                    }
                }

                // The minimum is reset because it still holds the A result; the same search then
                // runs over grid V against this path's V target.
                sqrmdist_min = float.PositiveInfinity;
                glo.apLPSv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apLPSv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLPSv = i;
                        }
                    }
                }

                // Publishes this path's pair as the active connection; either index may be -1.
                glo.apA = glo.apLPSa;
                glo.apV = glo.apLPSv;

                break;

            // PATH 1: LPN
            case 1:

                // Same two searches as path 0, using the LP targets and fields.
                sqrmdist_min = float.PositiveInfinity;
                glo.apLPa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        sqrmdist = (mark.apLPa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLPa = i;
                        }
                    }
                }

                sqrmdist_min = float.PositiveInfinity;
                glo.apLPv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apLPv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLPv = i;
                        }
                    }
                }

                glo.apA = glo.apLPa;
                glo.apV = glo.apLPv;

                break;

            // PATH 2: LLN
            case 2:

                // Same two searches, using the LL targets and fields.
                sqrmdist_min = float.PositiveInfinity;
                glo.apLLa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        sqrmdist = (mark.apLLa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLLa = i;
                        }
                    }
                }

                sqrmdist_min = float.PositiveInfinity;
                glo.apLLv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apLLv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLLv = i;
                        }
                    }
                }

                glo.apA = glo.apLLa;
                glo.apV = glo.apLLv;

                break;

            // PATH 3: LAN
            case 3:

                // Same two searches, using the LAL targets and fields.
                sqrmdist_min = float.PositiveInfinity;
                glo.apLALa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        sqrmdist = (mark.apLALa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLALa = i;
                        }
                    }
                }

                sqrmdist_min = float.PositiveInfinity;
                glo.apLALv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apLALv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apLALv = i;
                        }
                    }
                }

                glo.apA = glo.apLALa;
                glo.apV = glo.apLALv;

                break;

            // PATH 4: RSN
            case 4:

                // Same two searches, using the RAS targets and fields.
                sqrmdist_min = float.PositiveInfinity;
                glo.apRASa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        sqrmdist = (mark.apRASa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRASa = i;
                        }
                    }
                }

                sqrmdist_min = float.PositiveInfinity;
                glo.apRASv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apRASv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRASv = i;
                        }
                    }
                }

                glo.apA = glo.apRASa;
                glo.apV = glo.apRASv;

                break;

            // PATH 5: RAN
            case 5:

                // Same two searches, using the RA targets and fields.
                sqrmdist_min = float.PositiveInfinity;
                glo.apRAa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        sqrmdist = (mark.apRAa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRAa = i;
                        }
                    }
                }

                sqrmdist_min = float.PositiveInfinity;
                glo.apRAv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apRAv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRAv = i;
                        }
                    }
                }

                glo.apA = glo.apRAa;
                glo.apV = glo.apRAv;

                break;

            // PATH 6: RLN
            case 6:

                // Same two searches, using the RL targets and fields.
                sqrmdist_min = float.PositiveInfinity;
                glo.apRLa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        sqrmdist = (mark.apRLa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRLa = i;
                        }
                    }
                }

                sqrmdist_min = float.PositiveInfinity;
                glo.apRLv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apRLv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRLv = i;
                        }
                    }
                }

                glo.apA = glo.apRLa;
                glo.apV = glo.apRLv;

                break;

            // PATH 7: RPN
            case 7:

                // Same two searches, using the RP targets and fields.
                sqrmdist_min = float.PositiveInfinity;
                glo.apRPa = -1;
                for (int i = 0; i < lfA.nC; i++)
                {
                    if (lfA.on[i] && !lfA.abe[i] && !lfA.aba[i])
                    {
                        sqrmdist = (mark.apRPa.transform.position - lfA.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRPa = i;
                        }
                    }
                }

                sqrmdist_min = float.PositiveInfinity;
                glo.apRPv = -1;
                for (int i = 0; i < lfV.nC; i++)
                {
                    if (lfV.on[i] && !lfV.abe[i] && !lfV.aba[i])
                    {
                        sqrmdist = (mark.apRPv.transform.position - lfV.cPos[i]).sqrMagnitude;
                        if (sqrmdist < sqrmdist_min)
                        {
                            sqrmdist_min = sqrmdist;
                            glo.apRPv = i;
                        }
                    }
                }

                glo.apA = glo.apRPa;
                glo.apV = glo.apRPv;

                break;
        }

        // Marking needs both indices because setRegionA and setRegionV use apA and apV directly as
        // array indices.
        if (setF && (glo.apA > -1) && (glo.apV > -1))
        {
            setPathway();
        }
    }

    /// <summary>
    /// Restores every A cell currently flagged AccPath. Its region code comes back from Rprev, and
    /// the boolean for that code (0 to 11) is set again. A code outside 0 to 11 restores R only.
    /// APDModA then signals that A regions changed.
    /// </summary>
    void clearRegionA()
    {
        for (int iC = 0; iC < lfA.nC; iC++)
        {
            if (lfA.AccPath[iC])
            {

                lfA.AccPath[iC] = false;
                // Only flagged cells reach this line, so Rprev holds the code that was saved when
                // the cell was marked.
                lfA.R[iC] = lfA.Rprev[iC];

                switch (lfA.R[iC])
                {
                    case 0: lfA.RA[iC] = true; break;
                    case 1: lfA.LA[iC] = true; break;
                    case 2: lfA.SA[iC] = true; break;
                    case 3: lfA.AV[iC] = true; break;
                    case 4: lfA.CT[iC] = true; break;
                    case 5: lfA.SP[iC] = true; break;
                    case 6: lfA.FP[iC] = true; break;
                    case 7: lfA.IS[iC] = true; break;
                    case 8: lfA.SE[iC] = true; break;
                    case 9: lfA.FO[iC] = true; break;
                    case 10: lfA.AA[iC] = true; break;
                    case 11: lfA.CS[iC] = true; break;
                }
            }
        }

        glo.APDModA = true;
    }

    /// <summary>
    /// Moves the A pathway mark to glo.apA. It first repeats the restore from clearRegionA so that
    /// only one pathway is marked at a time. The chosen cell and its neighbours up to two steps
    /// away then get all twelve region booleans cleared, their old code saved in Rprev, and R set
    /// to PathwayOG_A. glo.apA must be a valid index.
    /// </summary>
    void setRegionA()
    {
        for (int iC = 0; iC < lfA.nC; iC++)
        {
            if (lfA.AccPath[iC])
            {

                lfA.AccPath[iC] = false;
                lfA.R[iC] = lfA.Rprev[iC];

                switch (lfA.R[iC])
                {
                    case 0: lfA.RA[iC] = true; break;
                    case 1: lfA.LA[iC] = true; break;
                    case 2: lfA.SA[iC] = true; break;
                    case 3: lfA.AV[iC] = true; break;
                    case 4: lfA.CT[iC] = true; break;
                    case 5: lfA.SP[iC] = true; break;
                    case 6: lfA.FP[iC] = true; break;
                    case 7: lfA.IS[iC] = true; break;
                    case 8: lfA.SE[iC] = true; break;
                    case 9: lfA.FO[iC] = true; break;
                    case 10: lfA.AA[iC] = true; break;
                    case 11: lfA.CS[iC] = true; break;
                }
            }
        }

        // CELLS OF INTEREST

        // connection point
        lfA.AccPath[glo.apA] = true;
        // Clearing all twelve booleans leaves the cell counted only as pathway.
        lfA.RA[glo.apA] = false;
        lfA.SA[glo.apA] = false;
        lfA.AV[glo.apA] = false;
        lfA.CT[glo.apA] = false;
        lfA.SP[glo.apA] = false;
        lfA.FP[glo.apA] = false;
        lfA.IS[glo.apA] = false;
        lfA.SE[glo.apA] = false;
        lfA.FO[glo.apA] = false;
        lfA.LA[glo.apA] = false;
        lfA.AA[glo.apA] = false;
        lfA.CS[glo.apA] = false;
        // Saved without the guard used below, because the restore loop above has just returned any
        // marked cell to its saved code.
        lfA.Rprev[glo.apA] = lfA.R[glo.apA];
        lfA.R[glo.apA] = (int)Global.eRA.PathwayOG_A;

        // neighbors
        int[] arrJ;
        // Each iA entry is cast to an int array of neighbour indices.
        arrJ = (int[])lfA.iA[glo.apA];
        // The count comes from nHood at the cell's new code, so nHood[PathwayOG_A] entries of its
        // iA row are read; the row must be at least that long.
        for (int iN = 0; iN < glo.nHood[lfA.R[glo.apA]]; iN++)
        {

            int iAPD = arrJ[iN];

            // A -1 entry is an empty neighbour slot. Cells that are not on are skipped, and their
            // own neighbours are not visited.
            if (iAPD > -1)
            {
                if (lfA.on[iAPD])
                {
                    lfA.AccPath[iAPD] = true;
                    lfA.RA[iAPD] = false;
                    lfA.SA[iAPD] = false;
                    lfA.AV[iAPD] = false;
                    lfA.CT[iAPD] = false;
                    lfA.SP[iAPD] = false;
                    lfA.FP[iAPD] = false;
                    lfA.IS[iAPD] = false;
                    lfA.SE[iAPD] = false;
                    lfA.FO[iAPD] = false;
                    lfA.LA[iAPD] = false;
                    lfA.AA[iAPD] = false;
                    lfA.CS[iAPD] = false;
                    // A cell reached twice (a neighbour of two ring cells, or apA itself) keeps
                    // the region saved the first time, so clearing restores its own region.
                    if (lfA.R[iAPD] != (int)Global.eRA.PathwayOG_A) lfA.Rprev[iAPD] = lfA.R[iAPD];
                    lfA.R[iAPD] = (int)Global.eRA.PathwayOG_A;

                    // second neighbors
                    int[] arrJ2;
                    arrJ2 = (int[])lfA.iA[iAPD];
                    // Second ring: the neighbours of each first-ring cell, again limited by nHood
                    // of the pathway code. The search goes no deeper, so the mark reaches at most
                    // two steps from apA.
                    for (int iN2 = 0; iN2 < glo.nHood[lfA.R[iAPD]]; iN2++)
                    {

                        int iAPD2 = arrJ2[iN2];

                        if (iAPD2 > -1)
                        {
                            if (lfA.on[iAPD2])
                            {
                                lfA.AccPath[iAPD2] = true;
                                lfA.RA[iAPD2] = false;
                                lfA.SA[iAPD2] = false;
                                lfA.AV[iAPD2] = false;
                                lfA.CT[iAPD2] = false;
                                lfA.SP[iAPD2] = false;
                                lfA.FP[iAPD2] = false;
                                lfA.IS[iAPD2] = false;
                                lfA.SE[iAPD2] = false;
                                lfA.FO[iAPD2] = false;
                                lfA.LA[iAPD2] = false;
                                lfA.AA[iAPD2] = false;
                                lfA.CS[iAPD2] = false;
                                // Same guard as the first ring: a cell reached again in this pass
                                // keeps the code saved the first time.
                                if (lfA.R[iAPD2] != (int)Global.eRA.PathwayOG_A) lfA.Rprev[iAPD2] = lfA.R[iAPD2];
                                lfA.R[iAPD2] = (int)Global.eRA.PathwayOG_A;
                            }
                        }
                    }
                }
            }
        }

        // Signals that A regions changed.
        glo.APDModA = true;
    }

    /// <summary>
    /// Restores every marked V cell from Rprev. Codes 12, 13, 14, 18 and 22 set their boolean
    /// again; 15, 16, 17 and any other code restore R only.
    /// </summary>
    void clearRegionV()
    {
        for (int iC = 0; iC < lfV.nC; iC++)
        {
            if (lfV.AccPath[iC])
            {

                lfV.AccPath[iC] = false;
                lfV.R[iC] = lfV.Rprev[iC];

                switch (lfV.R[iC])
                {
                    case 12: lfV.RV[iC] = true; break;
                    case 13: lfV.LV[iC] = true; break;
                    case 14: lfV.SE[iC] = true; break;
                    case 15: break;
                    case 16: break;
                    case 17: break;
                    case 18: lfV.RP[iC] = true; break;
                    case 22: lfV.LP[iC] = true; break;
                }
            }
        }

        // Signals that V regions changed.
        glo.APDModV = true;
    }

    /// <summary>
    /// V counterpart of setRegionA. It restores any earlier mark, then labels glo.apV and cells up
    /// to two neighbour steps away with PathwayOG_V. Only the five booleans RV, SE, RP, LV and LP
    /// are cleared here.
    /// </summary>
    void setRegionV()
    {
        for (int iC = 0; iC < lfV.nC; iC++)
        {
            if (lfV.AccPath[iC])
            {

                lfV.AccPath[iC] = false;
                lfV.R[iC] = lfV.Rprev[iC];

                switch (lfV.R[iC])
                {
                    case 12: lfV.RV[iC] = true; break;
                    case 13: lfV.LV[iC] = true; break;
                    case 14: lfV.SE[iC] = true; break;
                    case 15: break;
                    case 16: break;
                    case 17: break;
                    case 18: lfV.RP[iC] = true; break;
                    case 22: lfV.LP[iC] = true; break;
                }
            }
        }

        // CELLS OF INTEREST

        // connection point
        lfV.AccPath[glo.apV] = true;
        lfV.RV[glo.apV] = false;
        lfV.SE[glo.apV] = false;
        lfV.RP[glo.apV] = false;
        lfV.LV[glo.apV] = false;
        lfV.LP[glo.apV] = false;
        // Saved without a guard for the same reason as in grid A: the restore loop has just run.
        lfV.Rprev[glo.apV] = lfV.R[glo.apV];
        lfV.R[glo.apV] = (int)Global.eRV.PathwayOG_V;

        // neighbors
        int[] arrJ;
        arrJ = (int[])lfV.iA[glo.apV];
        // As in grid A, nHood is read at the pathway code, so the iA row must have at least that
        // many entries.
        for (int iN = 0; iN < glo.nHood[lfV.R[glo.apV]]; iN++)
        {

            int iAPD = arrJ[iN];

            if (iAPD > -1)
            {
                if (lfV.on[iAPD])
                {
                    lfV.AccPath[iAPD] = true;
                    lfV.RV[iAPD] = false;
                    lfV.SE[iAPD] = false;
                    lfV.RP[iAPD] = false;
                    lfV.LV[iAPD] = false;
                    lfV.LP[iAPD] = false;
                    // A cell reached twice keeps the code saved the first time, so clearing
                    // returns it to its own region.
                    if (lfV.R[iAPD] != (int)Global.eRV.PathwayOG_V) lfV.Rprev[iAPD] = lfV.R[iAPD];
                    lfV.R[iAPD] = (int)Global.eRV.PathwayOG_V;

                    // second neighbors
                    int[] arrJ2;
                    arrJ2 = (int[])lfV.iA[iAPD];
                    // Second ring of V cells, limited in the same way as the first.
                    for (int iN2 = 0; iN2 < glo.nHood[lfV.R[iAPD]]; iN2++)
                    {

                        int iAPD2 = arrJ2[iN2];

                        if (iAPD2 > -1)
                        {
                            if (lfV.on[iAPD2])
                            {
                                lfV.AccPath[iAPD2] = true;
                                lfV.RV[iAPD2] = false;
                                lfV.SE[iAPD2] = false;
                                lfV.RP[iAPD2] = false;
                                lfV.LV[iAPD2] = false;
                                lfV.LP[iAPD2] = false;
                                if (lfV.R[iAPD2] != (int)Global.eRV.PathwayOG_V) lfV.Rprev[iAPD2] = lfV.R[iAPD2];
                                lfV.R[iAPD2] = (int)Global.eRV.PathwayOG_V;
                            }
                        }
                    }
                }
            }
        }

        // Signals that V regions changed.
        glo.APDModV = true;
    }

    /// <summary>
    /// Puts the apA and apV markers on the two chosen cells, lays the two arrows between them, and
    /// then requests arrow visibility according to glo.accessoryFlowType.
    /// </summary>
    void setAccPathMarkers()
    {
        // The ante arrow sits at +offset and the retro arrow at -offset, so the two opposite
        // arrows lie side by side instead of on top of each other. Example: cells at (0,0,0) and
        // (10,0,0) give ante from (5,5,5) facing (15,5,5) and retro from (5,-5,-5) facing
        // (-5,-5,-5).
        Vector3 offset = new Vector3(5, 5, 5);

        mark.apA.transform.position = lfA.cPos[glo.apA];
        mark.apV.transform.position = lfV.cPos[glo.apV];

        mark.arrowAPante.transform.position = lfA.cPos[glo.apA] + offset;
        // LookAt turns the arrow's forward axis toward the shifted V cell, so ante points from A
        // to V.
        mark.arrowAPante.transform.LookAt(lfV.cPos[glo.apV] + offset);

        // Retro starts at the V cell and faces the A cell.
        mark.arrowAPretro.transform.position = lfV.cPos[glo.apV] - offset;
        mark.arrowAPretro.transform.LookAt(lfA.cPos[glo.apA] - offset);

        // Only sets show or hide request flags on Global: 0 both, 1 retro only, 2 ante only, any
        // other value neither.
        switch (glo.accessoryFlowType)
        {
            // both
            case 0:
                glo.showArrowAPante = true;
                glo.showArrowAPretro = true;
                break;

            // retr
            case 1:
                glo.hideArrowAPante = true;
                glo.showArrowAPretro = true;
                break;

            // ante
            case 2:
                glo.showArrowAPante = true;
                glo.hideArrowAPretro = true;
                break;

            // neither
            default:
                glo.hideArrowAPante = true;
                glo.hideArrowAPretro = true;
                break;
        }
    }

    /// <summary>
    /// Relabels both grids, then places markers when neither quizF nor guiEPp is set, or when
    /// guiEPp and apArrowShowF are both set. Otherwise the cells are relabelled without moving any
    /// markers.
    /// </summary>
    void setPathway()
    {
        // Grid A is relabelled first; the two grids do not depend on each other's result.
        setRegionA();
        setRegionV();

        // show markers etc above our pathway
        // depending upon state of various flags
        if (!glo.quizF && !glo.guiEPp)
            setAccPathMarkers();
        else if (glo.guiEPp && glo.apArrowShowF)
            setAccPathMarkers();
    }

    /// <summary>
    /// Public reset: restores both grids from Rprev and requests both arrows hidden. glo.apA and
    /// glo.apV keep their values.
    /// </summary>
    public void clearAccPath()
    {
        clearRegionA();
        clearRegionV();

        glo.hideArrowAPante = true;
        glo.hideArrowAPretro = true;

        // With this cleared, a later setPathway in guiEPp mode places no markers until the flag is
        // set again.
        glo.apArrowShowF = false;
    }

}
