// Stand-in for the Kirnu image effects' MarvelousBloom (written from the callers): keeps the values set, draws nothing.
using UnityEngine;

namespace Kirnu
{
	public class MarvelousBloom : MonoBehaviour
	{
		public Color bloomColor;
		public float threshold;
		public float intensity;
	}
}
