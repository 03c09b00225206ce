// Stand-in for the Unity engine's LayerMask with the built-in layers and the game's own (written from the callers and Unity's public docs).

namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] sNames = new string[32];

		static LayerMask()
		{
			sNames[0] = "Default";
			sNames[1] = "TransparentFX";
			sNames[2] = "Ignore Raycast";
			sNames[4] = "Water";
			sNames[5] = "UI";
			sNames[8] = "Ground";
			sNames[9] = "Solid";
			sNames[10] = "Trigger";
			sNames[11] = "MenuCamera";
		}

		// -1 for an unknown name.
		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < sNames.Length; i++)
			{
				if (sNames[i] != null && sNames[i] == layerName) return i;
			}
			return -1;
		}
	}
}
