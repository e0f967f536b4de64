/*
 * Wraps Resources.Load with a fixed folder prefix for each asset kind: Prefabs, Path, Material,
 * Map, Texture and Texture/LoadingImg. Only the two generic prefab loaders log a failed load. The
 * others return null silently, whether the asset is missing or of the wrong type for the cast.
 */
using UnityEngine;

public class PNGResourceLoader : MonoBehaviour {

	/// <summary>
	/// Loads anything under Prefabs with no type filter, so the result may be any asset type at
	/// that path, and returns null after logging the path when nothing is found.
	/// </summary>
	public static Object GetPrefabAsset( string _Path )
	{
		Object pObject = Resources.Load( string.Format("Prefabs/{0}",_Path) );
		if( pObject == null )
		{
			Debug.Log( "===========RESOURCE LOAD ERROR=============================" + _Path );
			return null;			
		}
		return pObject;
	}
	
	
	/// <summary>
	/// Has the same body as GetPrefabAsset, so the two can be used interchangeably.
	/// </summary>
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

	/// <summary>
	/// Returns null without logging when no prefab is at the path.
	/// </summary>
	public static Transform GetTransform( string _Path )
	{
		// Returns the prefab asset's own Transform, not a scene instance, so changing it changes
		// the asset reference, not any spawned object.
		GameObject pPrefab = Resources.Load( string.Format( "Prefabs/{0}", _Path ), typeof(GameObject) ) as GameObject;
		Transform pObject = pPrefab != null ? pPrefab.transform : null;
		return pObject;
	}

	public static Object GetPath( string _Path )
	{
		Object pObject = Resources.Load( string.Format("Path/{0}",_Path) );
		return pObject;
	}
	
	public static Material GetMateral( string _Path )
	{
		// A non-Material asset at this path is turned into null by the cast without any log.
		Material pObject = Resources.Load( string.Format("Material/{0}",_Path) ) as Material;
		return pObject;
	}
	
	public static Object GetLoadMap( string _Path )
	{
		Object pObject = Resources.Load( string.Format("Map/{0}",_Path) );
		return pObject;
	}
	
	public static Texture GetLoadTexture( string _Path )
	{
		Texture pObject = Resources.Load( string.Format("Texture/{0}",_Path) ) as Texture;
		return pObject;
	}

	public static Texture GetLoadingBGTexture( string _Path )
	{
		Texture pObject = Resources.Load( string.Format("Texture/LoadingImg/{0}",_Path) ) as Texture;
		return pObject;
	}
}
