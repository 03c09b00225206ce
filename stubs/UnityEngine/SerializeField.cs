// Stand-in for the Unity engine's SerializeField attribute: Instantiate copies such non-public fields (written from Unity's public docs).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
