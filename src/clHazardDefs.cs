/*
 * Constants for the seven hazard variants, plus a table that builds one clGameDefs.stElementDef
 * per variant. cTYPE_COUNT matches the table length.
 */
using UnityEngine;

public class clHazardDefs
{
    public const int cTYPE_COUNT = 7;


    public const int cHAZARD_A = 0;
    public const int cHAZARD_B = 1;
    public const int cHAZARD_C = 2;
    public const int cHAZARD_D = 3;
    public const int cHAZARD_E = 4;
    public const int cHAZARD_F = 5;
    public const int cHAZARD_G = 6;

    public static readonly string cASSET_PATH = "Game/Hazards/" + "Hazard_";
    /// <summary>
    /// Entries follow the constant order, so cTYPES_DEF[cHAZARD_C] is the C entry. Adding a variant
    /// means updating the constants, the table and cTYPE_COUNT together.
    /// </summary>
    public static clGameDefs.stElementDef[] cTYPES_DEF =
    {
        new clGameDefs.stElementDef(cHAZARD_A, "Hazard_A", "A"),
        new clGameDefs.stElementDef(cHAZARD_B, "Hazard_B", "B"),
        new clGameDefs.stElementDef(cHAZARD_C, "Hazard_C", "C"),
        new clGameDefs.stElementDef(cHAZARD_D, "Hazard_D", "D"),
        new clGameDefs.stElementDef(cHAZARD_E, "Hazard_E", "E"),
        new clGameDefs.stElementDef(cHAZARD_F, "Hazard_F", "F"),
        new clGameDefs.stElementDef(cHAZARD_G, "Hazard_G", "G")
    };
}
