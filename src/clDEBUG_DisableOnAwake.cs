/*
 * Deactivates its own game object as soon as Unity wakes the component.
 */
using UnityEngine;

public class clDEBUG_DisableOnAwake : MonoBehaviour {
    public clDEBUG_DisableOnAwake() {

    }

    private void Awake() {
        gameObject.SetActive(false);
    }
}
