// Stand-in for the Unity engine's GUILayoutOption (written from the callers and Unity's public docs).
namespace UnityEngine
{
	public sealed class GUILayoutOption
	{
		internal readonly string pKind;
		internal readonly float pValue;

		internal GUILayoutOption(string aKind, float aValue)
		{
			pKind = aKind;
			pValue = aValue;
		}
	}
}
