// Stand-in for the Unity engine: UnityEngine.Shader (Find gives a blank shader of that name; nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

		internal Shader()
		{
		}

		public bool isSupported { get { return true; } }

		public static Shader Find(string name)
		{
			Shader shader;
			if (!s_Shaders.TryGetValue(name ?? string.Empty, out shader) || shader == null)
			{
				shader = new Shader();
				shader.name = name;
				s_Shaders[name ?? string.Empty] = shader;
			}
			return shader;
		}
	}
}
