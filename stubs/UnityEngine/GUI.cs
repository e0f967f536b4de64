// Stand-in for the Unity engine: UnityEngine.GUI (immediate-mode GUI: nothing is drawn, no button is ever pressed).
namespace UnityEngine
{
	public class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}
}
