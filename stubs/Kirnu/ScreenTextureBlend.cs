// Stand-in for the Kirnu image effects' ScreenTextureBlend (written from the callers): keeps the values set, draws nothing.
using UnityEngine;

namespace Kirnu
{
	public class ScreenTextureBlend : MonoBehaviour
	{
		public enum BlendMode
		{
			Normal,
			Multiply,
			Screen,
			Overlay
		}

		public BlendMode blendMode;
		public float blendIntensity;
		public float vignetteIntensity;
		public float vignetteMaxValue;
		public Texture2D gradientTexture;
	}
}
