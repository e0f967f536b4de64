// Stand-in for the Unity engine: UnityEngine.Gizmos (editor drawing: nothing is drawn).
namespace UnityEngine
{
	public sealed class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawCube(Vector3 center, Vector3 size)
		{
		}
	}
}
