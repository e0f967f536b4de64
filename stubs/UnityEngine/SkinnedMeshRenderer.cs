// Stand-in for the Unity engine: UnityEngine.SkinnedMeshRenderer (a Renderer; nothing is drawn).
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
	}
}
