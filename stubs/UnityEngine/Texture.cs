// Stand-in for the Unity engine: UnityEngine.Texture (image data is not here; only the size is kept).
namespace UnityEngine
{
	public class Texture : Object
	{
		internal int m_Width = 64;
		internal int m_Height = 64;

		internal Texture()
		{
		}

		public virtual int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public virtual int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}
	}
}
