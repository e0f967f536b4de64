// Stand-in for the Unity engine: UnityEngine.RaycastHit (what Physics.Raycast found; settable here for the physics stand-in).
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}
}
