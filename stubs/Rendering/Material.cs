// Stand-in for the Unity engine's Material (written from the callers and Unity's public docs).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		// The renderer whose own instance this is (Renderer.material); null for a shared material.
		internal Renderer pOwner;

		Shader pShader;
		readonly Dictionary<string, Color> pColors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> pFloats = new Dictionary<string, float>();

		public Material(Shader shader)
		{
			pShader = shader;
			name = string.Empty;
		}

		public Material(Material source)
		{
			name = source.name;
			pShader = source.pShader;
			pColors = new Dictionary<string, Color>(source.pColors);
			pFloats = new Dictionary<string, float>(source.pFloats);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string name, Color value)
		{
			pColors[name] = value;
		}

		public Color GetColor(string name)
		{
			Color lColor;
			return pColors.TryGetValue(name, out lColor) ? lColor : new Color(0f, 0f, 0f, 0f);
		}

		public void SetFloat(string name, float value)
		{
			pFloats[name] = value;
		}
	}
}
