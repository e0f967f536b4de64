using UnityEngine;

/// <summary>
/// Prefab loader used by the crack-of-time spawner. Same folder as PNGResourceLoader.GetPrefab:
/// the path is relative to Resources/Prefabs. A missing prefab is logged and null is returned.
/// </summary>
public static class SOLDEVIOResourceLoader
{
	public static Object GetPrefab( string _Path )
	{
		Object pObject = Resources.Load( string.Format("Prefabs/{0}",_Path) );
		if( pObject == null )
		{
			Debug.Log( "===========RESOURCE LOAD ERROR=============================" + _Path );
			return null;
		}
		return pObject;
	}
}
