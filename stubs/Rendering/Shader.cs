// Stand-in for the Unity engine's Shader (written from Unity's public docs), so that a host can make a Material.
namespace UnityEngine
{
	public class Shader : Object
	{
		Shader()
		{
		}

		// No shader is compiled: every name is found.
		public static Shader Find(string name)
		{
			Shader lShader = new Shader();
			lShader.name = name;
			return lShader;
		}
	}
}
