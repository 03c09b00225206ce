/*
 * Base for item components: keeps a position and offers a hit handler that does nothing.
 */
using UnityEngine;

public class clItem : clMonoBase {
    protected Vector3 pPosition;
    public clItem() {

    }

    public virtual void mHit() {

    }

}
