/*
 * Item type constants. The array holds one definition per type, and its order matches the cITEM_
 * index constants, so cTYPES_DEF[cITEM_C] is the "Item_C" entry.
 */
using UnityEngine;

public class clItemDefs {
    public static readonly string cASSET_PATH = "Game/Items/Item_";
    public const int cTYPE_COUNT = 4;
    public const int cITEM_A = 0;
    public const int cITEM_B = 1;
    public const int cITEM_C = 2;
    public const int cITEM_D = 3;

    public static clGameDefs.stElementDef[] cTYPES_DEF = {
    new clGameDefs.stElementDef(0, "Item_A", "A"),
    new clGameDefs.stElementDef(0, "Item_B", "B"),
    new clGameDefs.stElementDef(0, "Item_C", "C"),
    new clGameDefs.stElementDef(0, "Item_D", "D")
    };
}
