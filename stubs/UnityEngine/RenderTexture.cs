// Stand-in for the Unity engine: UnityEngine.RenderTexture (size only; nothing is rendered).
namespace UnityEngine
{
	public sealed class RenderTexture : Texture
	{
		internal RenderTexture()
		{
		}

		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
		{
			return new RenderTexture(width, height, depthBuffer);
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
		}
	}
}
