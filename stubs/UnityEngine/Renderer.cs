// Stand-in for the Unity engine: UnityEngine.Renderer (nothing is drawn; keeps enabled and its materials).
// As in Unity, material/materials give this renderer its own copies the first time they are read.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		internal bool m_Enabled = true;
		internal Material[] m_Materials;
		[NonSerialized] bool m_Instanced;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public bool isVisible { get { return m_Enabled && m_GameObject.activeInHierarchy; } }

		void EnsureMaterials()
		{
			if (m_Materials == null || m_Materials.Length == 0)
			{
				Material material = new Material(Shader.Find("Diffuse"));
				material.name = "Default-Material";
				m_Materials = new[] { material };
			}
		}

		void Instance()
		{
			EnsureMaterials();
			if (m_Instanced)
				return;
			for (int i = 0; i < m_Materials.Length; i++)
			{
				if (m_Materials[i] != null)
				{
					Material copy = new Material(m_Materials[i]);
					copy.name = m_Materials[i].name + " (Instance)";
					m_Materials[i] = copy;
				}
			}
			m_Instanced = true;
		}

		public Material material
		{
			get
			{
				Instance();
				return m_Materials[0];
			}
			set
			{
				EnsureMaterials();
				m_Materials[0] = value;
			}
		}

		public Material[] materials
		{
			get
			{
				Instance();
				return (Material[])m_Materials.Clone();
			}
			set
			{
				m_Materials = value != null ? (Material[])value.Clone() : null;
				m_Instanced = true;
			}
		}
	}
}
