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
            case 0: return pFolder.pPlayers;
            case 1: return pFolder.pPlatforms;
            case 2: return pFolder.pItems;
            case 3: return pFolder.pBarriers;
            case 4: return pFolder.pHazards;
            case 5: return pFolder.pEnemies;
            case 6: return pFolder.pProps;
            // Projectiles & Particles
            case 100: return pFolder.pProjectiles;
            case 101: return pFolder.pParticles;
            default: return null;
        }
    }
    void Awake()
    {
        pTransform = transform;
    }
}
