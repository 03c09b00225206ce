/*
 * Item variant whose mesh child spins about its vertical axis while the game runs unpaused, and
 * which plays a sound and deactivates its object when hit. mDefaults resets position, rotation and
 * spin angle, so each setup starts from the same pose.
 */
using UnityEngine;

public class clItem_B : clItem {
    private const float cROTATION_SPEED = 180.0f;
    private float pAngle;
    public Transform pMesh;

    public clItem_B() {

    }

    public override void mDefaults(int aType, int aID, Vector3 aPosition) {
        pType = aType;
        pID = aID;
        pPosition = aPosition;
        pAngle = 0.0f;
        pTransform.position = pPosition;
        pTransform.rotation = Quaternion.identity;
        pMesh.localRotation = Quaternion.identity;
        pEnabled = true;
    }

    public override void mHit() {
        clGameRefs.pSoundManager.mPlaySound(clGameDefs.cSOUND_RUBY);

        pTransform.gameObject.SetActive(false);
    }

    private void mRotate() {
        // The angle drops by 180 degrees per second whatever the frame rate; for example, a 0.02
        // second frame subtracts 3.6 degrees.
        pAngle -= cROTATION_SPEED * Time.deltaTime;
        pMesh.localRotation = Quaternion.identity;
        pMesh.localRotation = Quaternion.Euler(0.0f, pAngle, 0.0f);
    }

    private void Update() {
        if (pEnabled && !clGameData.pPaused && clGameData.pGame.pRunning) {
            mRotate();
        }
    }
}
