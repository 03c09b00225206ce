// Stand-in for the Unity engine's HideInInspector attribute (editor-only; the field is still serialized) (written from Unity's public docs).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
