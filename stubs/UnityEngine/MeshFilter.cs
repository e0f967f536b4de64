// Stand-in for the Unity engine: UnityEngine.MeshFilter (holds a mesh; a blank one when none was set).
namespace UnityEngine
{
	public sealed class MeshFilter : Component
	{
		internal Mesh m_Mesh;

		public Mesh mesh
		{
			get
			{
				if (Object.IsNull(m_Mesh))
				{
					m_Mesh = new Mesh();
					m_Mesh.name = name;
				}
				return m_Mesh;
			}
			set { m_Mesh = value; }
		}
	}
}
