// Stand-in for the Unity engine: UnityEngine.Graphics (rendering does nothing).
namespace UnityEngine
{
	public sealed class Graphics
	{
		/// <summary>
		/// Every Blit leaves dest as it was, while Unity renders source into it.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest)
		{
		}

		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
		}

		public static void Blit(Texture source, RenderTexture dest, Material mat, int pass)
		{
		}

		public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder)
		{
		}
	}
}
