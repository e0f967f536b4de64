// Stand-in for the Unity engine: UnityEngine.Material (keeps its shader and the properties set on it;
// nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		internal Shader m_Shader;
		internal Dictionary<string, object> m_Properties = new Dictionary<string, object>();

		internal Material()
		{
		}

		public Material(Shader shader)
		{
			m_Shader = shader;
			m_Name = shader != null ? shader.name : string.Empty;
		}

		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			m_Properties = new Dictionary<string, object>(source.m_Properties);
			m_Name = source.name;
		}

		public Shader shader
		{
			get { return m_Shader; }
			set { m_Shader = value; }
		}

		public Texture mainTexture
		{
			get { return Get("_MainTex") as Texture; }
			set { m_Properties["_MainTex"] = value; }
		}

		object Get(string name)
		{
			object value;
			return m_Properties.TryGetValue(name, out value) ? value : null;
		}

		public void SetColor(string propertyName, Color color)
		{
			m_Properties[propertyName] = color;
		}

		public void SetFloat(string propertyName, float value)
		{
			m_Properties[propertyName] = value;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			m_Properties[propertyName] = texture;
		}

		/// <summary>
		/// The offset is stored under its own derived key, and nothing here reads it back, while
		/// Unity returns it from GetTextureOffset.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			m_Properties[propertyName + "_ST_offset"] = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			m_Properties[propertyName + "_ST_scale"] = scale;
		}

		public void SetVector(string propertyName, Vector4 vector)
		{
			m_Properties[propertyName] = vector;
		}
	}
}
