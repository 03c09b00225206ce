/*
 * Item variant that mDefaults places at a given position with no rotation and enables. When hit,
 * it spawns a particle effect, plays a sound and deactivates its object.
 */
using UnityEngine;

public class clItem_A : clItem {
    public clItem_A() {

    }

    public override void mDefaults(int aType, int aID, Vector3 aPosition) {
        pType = aType;
        pID = aID;
        pPosition = aPosition;
        pTransform.position = pPosition;
        pTransform.rotation = Quaternion.identity;
        pEnabled = true;
    }

    public override void mHit() {
        mFireParticle("Item_A_Explode", pTransform.position, false);
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_COIN);

        pTransform.gameObject.SetActive(false);
    }
}
