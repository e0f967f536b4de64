// Stand-in for the Unity engine: UnityEngine.MeshRenderer (a Renderer; nothing is drawn).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
