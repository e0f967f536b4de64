using UnityEngine;

/// <summary>
/// Prefab loader used by the crack-of-time spawner: PNGResourceLoader.GetPrefab (the path is
/// relative to Resources/Prefabs; a missing prefab is logged and null is returned).
/// </summary>
public static class SOLDEVIOResourceLoader
{
	public static Object GetPrefab( string _Path )
	{
		return PNGResourceLoader.GetPrefab( _Path );
	}
}
