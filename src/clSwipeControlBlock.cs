using UnityEngine;

// Base of the blocks a clSwipeControl lays out (clSWBMission, clSWBStoreProduct, clSWBThemesTower).
public class clSwipeControlBlock : MonoBehaviour
{
	//--
	public int index;		// position in the swipe control's blocks, set by AppendCustomBlock
	//--
}
