// Stand-in for the Unity engine: UnityEngine.Terrain (no terrain data; activeTerrain is the first live one).
namespace UnityEngine
{
	public sealed class Terrain : Behaviour
	{
		public static Terrain activeTerrain { get { return (Terrain)Object.FindObjectOfType(typeof(Terrain)); } }

		public Vector3 GetPosition()
		{
			return transform.position;
		}
	}
}
