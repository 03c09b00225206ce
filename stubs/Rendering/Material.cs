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
		readonly Dictionary<string, Texture> pTextures = new Dictionary<string, Texture>();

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
			pTextures = new Dictionary<string, Texture>(source.pTextures);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { Texture lTexture; return pTextures.TryGetValue("_MainTex", out lTexture) ? lTexture : null; }
			set { SetTexture("_MainTex", value); }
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

		public float GetFloat(string name)
		{
			float lValue;
			return pFloats.TryGetValue(name, out lValue) ? lValue : 0f;
		}

		public void SetTexture(string name, Texture value)
		{
			pTextures[name] = value;
		}
	}
}
