/*
 * A short text burst, the "GO" shown when a normal run starts. The main camera instantiates the
 * prefab and calls ActivateWithText; the text then grows and fades out over cDURATION seconds of
 * game time, after which the object destroys itself.
 */
using UnityEngine;

public class clTextParticle : MonoBehaviour
{
	private const float cDURATION = 1.0f;
	private const float cSCALE_START = 0.5f;
	private const float cSCALE_END = 1.5f;

	public TextMesh pText;

	private bool pEnabled;
	private float pTime;
	private Vector3 pScale;
	private Color pColor;

	//----------

	public void ActivateWithText(string aText)
	{
		pText.text = aText;
		pText.gameObject.SetActive(true);

		pScale = transform.localScale;
		pColor = pText.color;
		pTime = 0.0f;
		pEnabled = true;
	}

	//---------- Unity Methods ----------

	void Update()
	{
		if (pEnabled)
		{
			pTime += Time.deltaTime;
			float lFactor = pTime / cDURATION;

			transform.localScale = pScale * Mathf.Lerp(cSCALE_START, cSCALE_END, lFactor);
			pText.color = new Color(pColor.r, pColor.g, pColor.b, Mathf.Lerp(pColor.a, 0.0f, lFactor));

			if (lFactor >= 1.0f)
			{
				pEnabled = false;
				Destroy(gameObject);
			}
		}
	}
}
