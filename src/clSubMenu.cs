using UnityEngine;

public class clSubMenu : MonoBehaviour {

    protected const float SUBMENU_INTERVAL_MULT = 0.1f;    // stagger step of spring delays
    // menu name
    public string pMenuName;

    // shadow instance
    public clFadeShadow pShadowInstance;

    // attach a shadow to the camera
    public void AttachShadow()
    {
        GameObject shadowInstance = Instantiate(clMenuManager.GetInstance().SubMenuShadowPrefab.gameObject);
        shadowInstance.transform.position += new Vector3(0f, 0f, 10f);
        pShadowInstance = shadowInstance.GetComponent<clFadeShadow>();
    }
    
    // remove the shadow
    public void RemoveShadow()
    {
        if (pShadowInstance != null)
            pShadowInstance.RequestfadeOut();
    }

    // spring in components
    public virtual void SpringInComponents()
    { }
    
    // spring out components
    public virtual void SpringOutComponents()
    { }

    public virtual void RegisterObservers()
    { }

    public virtual void UnRegisterObservers()
    { }
}
