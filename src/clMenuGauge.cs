using UnityEngine;

// A progress bar: scales its own (left-pivoted) transform along x to the given fraction.
public class clMenuGauge : MonoBehaviour
{
	//--
	private float pFullScaleX;
	//--


	//--
	void Awake()
	{
		pFullScaleX = transform.localScale.x;
	}
	//--


	//--
	// aValue: 0..1 (done / target; may exceed 1)
	public void SetValue(float aValue)
	{
		Vector3 lScale = transform.localScale;
		lScale.x = pFullScaleX * Mathf.Clamp01(aValue);
		transform.localScale = lScale;
	}
	//--
}
