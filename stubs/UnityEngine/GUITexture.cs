// Stand-in for the Unity engine: UnityEngine.GUITexture (nothing is drawn).
namespace UnityEngine
{
	public sealed class GUITexture : GUIElement
	{
	}
}
