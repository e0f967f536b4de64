/*
 * Builds the dungeon's player characters and shared objects through the DHPoolBase pool.
 * ResourceLoad creates an "@Character" root with a projector child, a NavMeshAgent and the Player
 * tag, places it, then calls OnIPlayerSetting before pooling the shadow, main camera and effect
 * prefabs. OnIPlayerSetting loads CSV data, takes slot 0 as the current player id and ensures a
 * DHPlayerManager on the root. Then, for each of MAX slots, it instantiates the player prefab
 * under the root, names, positions and animates it, and appends it to the dungeon manager's player
 * list.
 */
using UnityEngine;
public class DHDungeonPoolManager : DHPoolBase, IPlayer 
{
	public override void Start()
	{
		base.Start();
	}
	public void OnIPlayerSetting()
	{
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		// Slot 0 becomes the current player id whatever MAX is.
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer	= SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ 0 ];		
		// Added only when missing, so repeated setup does not stack managers.
		if ( InParent.GetComponent<DHPlayerManager>() == null )	InParent.gameObject.AddComponent<DHPlayerManager>();
		for ( int i = 0; i < MAX; i++ )
		{
			// Every id, WARRIOR or not, takes this one branch and the same prefab.
			switch ( SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ] )
			{
			case eID.WARRIOR:
			default:
				AddObjectList( SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ], ( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "Players/Player" ), Vector3.zero, Quaternion.identity ), InParent );
				break;
			}
			// Named as slot index, underscore and id; for example, slot 0 holding WARRIOR becomes
			// "0_WARRIOR".
			GetObjectList( SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ] ).name				= string.Empty + i + "_" + SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ];
			SetPosition( SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ], new Vector3( 0.0f, 0.0f, 0.0f ), new Vector3( 0.0f, 0.0f, 0.0f ), false );
			GetObjectList( SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ] ).AddComponent<DHPlayerAnimation>().m_eid = 
																													 SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ];
			// DHUIScene.DungeonManager must already be set when this runs.
			DHUIScene.DungeonManager.m_PlayerList.Add( GetObjectList( SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[ i ] ) );
		}
	}
	public override void ResourceLoad() 
	{
		InParent							= new GameObject( "@Character" );

		//Projector
		GameObject ProjectorObject			= new GameObject( "Projector" );
		ProjectorObject.AddComponent< FZProjector >();
		ProjectorObject.transform.parent	= InParent.transform;
		InParent.AddComponent< NavMeshAgent >();
		InParent.tag						= "Player";

		InParent.transform.position			= new Vector3( 0.7f, 8.0f, 0.34f );
		// Must follow the creation of InParent, since every player is added under it.
		OnIPlayerSetting();

		// The shadow goes under the projector child rather than the root.
		AddObjectList( eID.SHADOW_PROJECTOR,			( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "Blob/shadow" ), Vector3.zero, Quaternion.identity ),							ProjectorObject );

		//MainCamera
		AddObjectList( eID.MAIN_CAMERA,					( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "MainCamera" ), Vector3.zero, Quaternion.identity ),							null );

		// Effects are parented to this pool object, while the main camera above is given no
		// parent.
		AddObjectList( eID.FX_STUN,						( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "FX/Stun" ), Vector3.zero, Quaternion.identity ),								gameObject );
		AddObjectList( eID.FX_SD_DASH_CROSS,			( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "FX/ShieldFX-Cross" ), Vector3.zero, Quaternion.identity ),						gameObject );
		AddObjectList( eID.FX_SD_DASH,					( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "FX/ShieldDash" ), Vector3.zero, Quaternion.identity ),							gameObject );
		AddObjectList( eID.EFFECT_GROUND_BOUNCE,		( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "FX/Explosion_07" ), Vector3.zero, Quaternion.identity ),						gameObject );
		AddObjectList( eID.EFFECT_MONSTER_RED_BLOOD,	( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "Effect/3.BloodSplatEffect" ), Vector3.zero, Quaternion.identity ),				gameObject );
		AddObjectList( eID.EFFECT_MONSTER_RED_BLOOD_DIE,( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "Effect/BurnGround_small" ), Vector3.zero, Quaternion.identity ),				gameObject );
		AddObjectList( eID.FX_BLOOD_GROUND_SPLATTER,	( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "FX/FX_splatter03_Blood" ), Vector3.zero, Quaternion.identity ),				gameObject );
		AddObjectList( eID.EFFECT_LEVELUP,				( GameObject )Instantiate( PNGResourceLoader.GetPrefab( "Effect/LevelUp" ), Vector3.zero, Quaternion.identity ),						gameObject );
	}
}
