// Stand-in for the Unity engine's ExecuteInEditMode attribute (editor-only; no effect here) (written from Unity's public docs).
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
