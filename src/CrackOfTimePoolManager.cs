/*
 * Builds the contents of a chapter level: Awake spawns the in-game UI root and the level prefab.
 * ResourceLoad spawns the player and a fixed set of effect, camera and enemy prefabs, registering
 * each with the DHPoolBase list under an eID key. ResourceLoad calls OnIPlayerSetting first, so
 * the player object, its animation component and its DungeonManager entry exist before any effect
 * prefab is added. Player setup reads DHGlobal's CSV data, the first entry of
 * m_PlayerSlotInfo.m_eIDArr and the hard-mode flag. The loaded scene name picks both the level
 * prefab and the player's facing.
 */
using UnityEngine;
using System.Collections.Generic;

public class CrackOfTimePoolManager : DHPoolBase, IPlayer
{
	static Dictionary<string, int> m_dicParameter;
	
	public CrackOfTimePoolManager ()
	{
	}
	
	void Awake ()
	{
		// The level prefab is loaded under the same name as the running scene. The UI root is
		// moved to x = 350 right after spawning, while the level prefab stays at the origin.
		string _loaded_level = Application.loadedLevelName;
		
		GameObject _obj_inGame;
		_obj_inGame 	= (GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("UIRoot_2d_InGame"), Vector3.zero, Quaternion.identity );
		_obj_inGame.transform.position = new Vector3(350,0,0);
		
		// The level instance is registered as eID.CHAPTER with a null third argument, unlike the
		// effect prefabs in ResourceLoad, which pass this object.
		AddObjectList (eID.CHAPTER, (GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefabAsset(_loaded_level), Vector3.zero, Quaternion.identity ), null);
	}
	
	public override void Start () {			
		base.Start ();			
	}
	#region I Player Interface		
	public void OnIPlayerSetting ()
	{		
		// The CSV load comes before every other DHGlobal read in this method.
		SingltonBase < DHGlobal >.Instance.LoadCSVData ();
		
		// Only slot 0 of m_eIDArr is used. That one value becomes the current player, the pool
		// key, part of the child's new name and the animation component's m_eid.
		SingltonBase < DHGlobal >.Instance.g_eIdCurrentPlayer = SingltonBase < DHGlobal >.Instance.m_PlayerSlotInfo.m_eIDArr [0];				
		
		GameObject _ObjPC;		
		
		// The player is tagged "Player" and lifted to y = 2.5. The sub-character offset (0, 1,
		// -1.35) is handed over before SetSubChracter runs at the end of the method.
		_ObjPC = (GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("Players/Player"), Vector3.zero, Quaternion.identity); 
		_ObjPC.tag = "Player";
		
		_ObjPC.transform.position = new Vector3 (0, 2.5f, 0);
			
		SetSubCharacerPos ( new Vector3(0, 1, -1.35f) );

		// Only three chapter scenes get a fixed yaw; for example, DHChapter1_3 turns the player
		// -157.6 degrees about Y. Any other scene keeps the identity rotation from Instantiate.
		switch (Application.loadedLevelName) {
		case "DHChapter1_1" : 
			_ObjPC.transform.localRotation = Quaternion.Euler (0, 86.68f, 0);
			break;
		case "DHChapter1_3" : 
			_ObjPC.transform.localRotation = Quaternion.Euler (0, -157.6f, 0);
			break;	
		case "DHChapter1_4" : 		
			_ObjPC.transform.localRotation = Quaternion.Euler (0, 104.8575f, 0);
			break;				
		} 
		
		// DHPlayerManager is added only when the prefab lacks one, so a prefab that already
		// carries it does not get a second one.
		if (_ObjPC.GetComponent<DHPlayerManager>() == null) {
			_ObjPC.AddComponent<DHPlayerManager>();			
		}
		
		// GetComponentsInChildren includes the root, but Unity names the instantiated root
		// "Player(Clone)". The name test below therefore matches only descendants called exactly
		// "Player".
		Transform[] _transChildPC = _ObjPC.GetComponentsInChildren<Transform>();	
		
		foreach (Transform _transform in _transChildPC ) {						
			if (_transform.name == "Player") {
				AddObjectList ( SingltonBase < DHGlobal >.Instance.m_PlayerSlotInfo.m_eIDArr [0], _transform.gameObject, null);
				
				// The concatenation yields "0_" followed by the enum's name, so a slot value X
				// gives "0_X". The rename happens after the object has been passed to
				// AddObjectList.
				_transform.gameObject.name = string.Empty + 0 + "_" + SingltonBase < DHGlobal >.Instance.m_PlayerSlotInfo.m_eIDArr [0];
				
				// Each matched child gets its own DHPlayerAnimation, keyed to the slot-0 eID.
				DHPlayerAnimation _DHPlayerAnimation = _transform.gameObject.AddComponent<DHPlayerAnimation> ();
				_DHPlayerAnimation.m_eid = SingltonBase < DHGlobal >.Instance.m_PlayerSlotInfo.m_eIDArr [0];
			}
		}
		
		// player manager insert 
		DHUIScene.DungeonManager.m_PlayerList.Add( GetObjectList(SingltonBase < DHGlobal >.Instance.m_PlayerSlotInfo.m_eIDArr [0] ) );		
		
		// The DungeonManager entry added just above is fetched by the slot-0 key, so it depends on
		// the loop having registered a child named "Player". Sub-character setup runs last, after
		// its offset was set.
		SetSubChracter();
	}
	#endregion
	
	/// <summary>
	/// Player setup runs before anything else here. Each shared prefab is then spawned once at the
	/// origin and registered under its eID, in the order written.
	/// </summary>
	public override void ResourceLoad ()
	{
		OnIPlayerSetting ();
		
		// The shadow projector and main camera pass null as the third argument, like the chapter
		// prefab. Every effect and enemy prefab from FX_STUN on passes this component's GameObject
		// instead.
		AddObjectList ( eID.SHADOW_PROJECTOR, 	(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ("Blob/shadow"), Vector3.zero, Quaternion.identity), null );
		AddObjectList ( eID.MAIN_CAMERA,				(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ("MainCamera"), 		Vector3.zero, Quaternion.identity), null );					
		AddObjectList ( eID.FX_STUN, 					(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ("FX/Stun"), 			Vector3.zero, Quaternion.identity), base.gameObject );
		AddObjectList ( eID.FX_SD_DASH_CROSS, 	(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ("FX/ShieldFX-Cross"), 			Vector3.zero, Quaternion.identity), base.gameObject );
		AddObjectList ( eID.FX_SD_DASH, 				(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ("FX/ShieldDash"), 			Vector3.zero, Quaternion.identity), base.gameObject );
		AddObjectList ( eID.EFFECT_GROUND_BOUNCE, (GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ("FX/Explosion_07"), 			Vector3.zero, Quaternion.identity), base.gameObject );
		AddObjectList ( eID.EFFECT_MONSTER_RED_BLOOD,	(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ( "Effect/3.BloodSplatEffect"),		Vector3.zero, Quaternion.identity), base.gameObject );
		AddObjectList ( eID.FX_BLOOD_GROUND_SPLATTER, 	(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ( "FX/FX_splatter03_Blood"),		Vector3.zero, Quaternion.identity), base.gameObject );
		AddObjectList ( eID.FX_BLOOD_GROUND_PLAYER_SPLATE, 	(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ( "FX/FX_Playersplatter_Blood"),		Vector3.zero, Quaternion.identity), base.gameObject );
		AddObjectList ( eID.EFFECT_MONSTER_RED_BLOOD_DIE, 	(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ( "Effect/BurnGround_small"), 	Vector3.zero, Quaternion.identity), base.gameObject );		
		AddObjectList ( eID.FX_PLAYER_SWING_DUST, 	(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ( "FX/FX_SwingGourndDust"),	Vector3.zero, Quaternion.identity), base.gameObject );		
		AddObjectList ( eID.EFFECT_LEVELUP, 			(GameObject)GameObject.Instantiate	( PNGResourceLoader.GetPrefab ( "Effect/LevelUp"),	Vector3.zero, Quaternion.identity), base.gameObject );		
				
		AddObjectList ( eID.FX_ATK_ACID, 		(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_AtkAcid"),Vector3.zero, Quaternion.identity ), base.gameObject );					
		AddObjectList ( eID.FX_READY_ACID_EXPLODE	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/fx_ready_acid_explode"), 	Vector3.zero, Quaternion.identity ), base.gameObject );					
				
		AddObjectList ( eID.FX_GROUND_SHOCK	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/GroundCircle"), 	Vector3.zero, Quaternion.identity ), base.gameObject );	
		
		AddObjectList ( eID.DEADMAN_HAND_ATK	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/DeadMan_Hand"), 	Vector3.zero, Quaternion.identity ), base.gameObject );	
		AddObjectList ( eID.FX_FIRE_HIT	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_EnemyArrow"), 	Vector3.zero, Quaternion.identity ), base.gameObject );	
		AddObjectList ( eID.SKELETON_DESTROY	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/skeleton_destroy"), 	Vector3.zero, Quaternion.identity ), base.gameObject );		
				
		AddObjectList ( eID.OBJ_PURSE_GHOST	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_Purse"), 	Vector3.zero, Quaternion.identity ), base.gameObject );	
		AddObjectList ( eID.OBJ_COIN		, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/Obj_Coin"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		// FX_COIN is also an event ID that CrackOfTimeSoundManager.OnEventSound answers with the
		// coin sound, so one key names both this prefab and its sound.
		AddObjectList ( eID.FX_COIN		, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_Coin"), 	Vector3.zero, Quaternion.identity ), base.gameObject );		
		AddObjectList ( eID.OBJ_GHOST		, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/Obj_GhostSpirit"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		
		AddObjectList ( eID.FX_FOLLOW_BLOOD		, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_FollowBlood"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		AddObjectList ( eID.FX_ENEMY_RED_BLOOD_HIT		, 		(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/BloodSprite"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		AddObjectList ( eID.FX_ENEMY_HIT_LIGHT	                , 	(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_holyRing"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		AddObjectList ( eID.FX_PLAYER_HIT_LIGHT	                , 	(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_holyRing_Player"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		AddObjectList ( eID.FX_BLOOD_GROUND_ANIM	, 	(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_Blood01"), 	Vector3.zero, Quaternion.identity ), base.gameObject );		
		AddObjectList ( eID.FX_BONE_01		, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_Bones01"), 	Vector3.zero, Quaternion.identity ), base.gameObject );	
		AddObjectList ( eID.FX_BONE_03		, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_Bones03"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		
		AddObjectList ( eID.FX_TOUCH_GROUND	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("Effect/OnGroundTouch"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		AddObjectList ( eID.SHOUT_WAVE	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/FX_Shouting"), 	Vector3.zero, Quaternion.identity ), base.gameObject );		
		// GET_ITEM_INGAME likewise keys both the Purse item prefab here and the paper-bag sound
		// case in the sound manager.
		AddObjectList ( eID.GET_ITEM_INGAME	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("Item/Purse"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		AddObjectList ( eID.FX_ARROW_ENEMY	, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/Arrow_Enemy"), 	Vector3.zero, Quaternion.identity ), base.gameObject );		
		AddObjectList ( eID.FX_ROTATE_GROUND, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/RotateOnGround"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		AddObjectList ( eID.FX_BAT_SHOT, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/LongShot"), 	Vector3.zero, Quaternion.identity ), base.gameObject );	
		AddObjectList ( eID.FX_SHOUT_SPIDER_WP, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/Spider_Shout"), 	Vector3.zero, Quaternion.identity ), base.gameObject );		
		AddObjectList ( eID.FX_EXPLORE_SHOT, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("FX/ShotExplor"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		
		// These four enemy prefabs are added only when DHGlobal's m_bHardMode is set. In normal
		// mode this class never registers their eIDs.
		if ( SingltonBase < DHGlobal >.Instance.m_bHardMode ) {
			AddObjectList ( eID.HARD_EQUIP_THORN, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("Enemy/Thorn"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
			AddObjectList ( eID.HARD_EQUIP_MOVE_FIRE, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("Enemy/MoveFireAI"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
			AddObjectList ( eID.HARD_EQUIP_MOVE_FIRE_BLUE, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("Enemy/MoveFireAI2"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
			AddObjectList ( eID.HARD_EQUIP_ARROW_BOW, 				(GameObject)GameObject.Instantiate ( PNGResourceLoader.GetPrefab ("Enemy/DemonBowlAI"), 	Vector3.zero, Quaternion.identity ), base.gameObject );
		}
	}
}
