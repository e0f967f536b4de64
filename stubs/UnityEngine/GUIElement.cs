// Stand-in for the Unity engine: UnityEngine.GUIElement (base of GUIText/GUITexture; nothing is drawn).
namespace UnityEngine
{
	public class GUIElement : Behaviour
	{
	}
}
