/*
 * Holds the scene folders that spawned objects are parented under, turns the whole playfield on or
 * off, and removes leftover projectiles and particles. Awake caches the transform that mEnabled
 * uses.
 */
using System;
using UnityEngine;

public class clPlayfield : MonoBehaviour
{
    [Serializable]
    public class clTransform
    {
        public Transform pPlayers;
        public Transform pPlatforms;
        public Transform pItems;
        public Transform pBarriers;
        public Transform pHazards;
        public Transform pEnemies;
        public Transform pProps;
        public Transform pProjectiles;
        public Transform pParticles;
    }
    private Transform pTransform;
    public clTransform pFolder;
    public void mEnabled(bool aEnabled)
    {
        pTransform.gameObject.SetActive(aEnabled);
    }
    public void mReset()
    {
        // Unity defers Destroy to the end of the frame, so destroying children while iterating
        // over them skips none.
        foreach (Transform aTransform in pFolder.pProjectiles) { Destroy(aTransform.gameObject); }
        foreach (Transform aTransform in pFolder.pParticles) { Destroy(aTransform.gameObject); }
    }
    public Transform mGetParentFolder(int aType)
    {
        // Codes 0 to 6 select the object folders and 100 and 101 the effect folders; any other
        // code returns null.
        switch (aType)
        {
            case clGameDefs.cGAME_ELEMENT_PLAYER: return pFolder.pPlayers;
            case clGameDefs.cGAME_ELEMENT_PLATFORM: return pFolder.pPlatforms;
            case clGameDefs.cGAME_ELEMENT_ITEM: return pFolder.pItems;
            case clGameDefs.cGAME_ELEMENT_BARRIER: return pFolder.pBarriers;
            case clGameDefs.cGAME_ELEMENT_HAZARD: return pFolder.pHazards;
            case clGameDefs.cGAME_ELEMENT_ENEMY: return pFolder.pEnemies;
            case clGameDefs.cGAME_ELEMENT_PROP: return pFolder.pProps;
            // Projectiles & Particles
            case clGameDefs.cGAME_ELEMENT_PROJECTILE: return pFolder.pProjectiles;
            case clGameDefs.cGAME_ELEMENT_PARTICLE: return pFolder.pParticles;
            default: return null;
        }
    }
    void Awake()
    {
        pTransform = transform;
    }
}
