/*
 * Builds the in-game scene for chapter 2 levels and fills the object pool inherited from
 * DHPoolBase with what a level needs. Awake instantiates the UI root, the light, an optional touch
 * camera and the level prefab itself, registering the level under eID.CHAPTER. ResourceLoad first
 * runs OnIPlayerSetting, which loads CSV data, spawns the player, registers its model under the
 * first slot's eID and adds it to DHUIScene.DungeonManager. ResourceLoad then registers one
 * instance of each effect, item and camera prefab under its own eID. Four enemy-equipment entries
 * are added only when DHGlobal's m_bHardMode is set.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every prefab below is instantiated at Vector3.zero with identity rotation, and any other
/// placement is applied afterwards by setting the transform directly.
/// </summary>
public class DHChapter2PoolManager : DHPoolBase, IPlayer
{
		static Dictionary<string,int> ctx;         
	
	void Awake()
	{
	    // The scene name drives two choices below: whether a touch camera is created, and which
	    // level prefab is loaded. It must therefore match an asset name known to
	    // PNGResourceLoader.GetPrefabAsset.
	    string levelName = Application.loadedLevelName;
	
		GameObject uiRoot = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIRoot_2d_InGame"),Vector3.zero,Quaternion.identity);
		// The UI root is shifted along X, away from the origin where the level prefab and the
		// player are placed.
		uiRoot.transform.position = new Vector3(350.0f,0,0);
	
		GameObject gameLight = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Game_Light"),Vector3.zero,Quaternion.identity);
		gameLight.transform.position = Vector3.zero;
		
		// Every level except DHChapter2_9 gets a TouchScreenCamera, moved to its own X offset; in
		// DHChapter2_9 none is created here.
		if(!levelName.Equals("DHChapter2_9"))
		{
		   	GameObject touchCamera = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("TouchScreenCamera"),Vector3.zero,Quaternion.identity);
			touchCamera.transform.position = new Vector3(100.0f,0,0);				
		}		

		// The level geometry is the prefab whose asset name equals the scene name. It is
		// registered under eID.CHAPTER with null as the third argument, as the shadow projector
		// and main camera are in ResourceLoad.
		AddObjectList(eID.CHAPTER,(GameObject)Instantiate(
		                                                  PNGResourceLoader.GetPrefabAsset(levelName),Vector3.zero,Quaternion.identity),null);
	}
	
	/// <summary>
	/// Only forwards to DHPoolBase.Start. Unity runs Awake first, so the UI root, light and level
	/// prefab already exist when this runs.
	/// </summary>
	public override void Start()
	{
		base.Start();
	}
	
	/// <summary>
	/// ResourceLoad calls this before registering any effects. The current player and the pool key
	/// for the player model both come from m_PlayerSlotInfo.m_eIDArr[0], the first player slot.
	/// </summary>
	public void OnIPlayerSetting()
	{
		
		#region Load Data from CSV 
		// The CSV load runs before any read of m_PlayerSlotInfo in this method; the first slot's
		// eID then becomes DHGlobal's current player.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer
							= SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];    
		#endregion
		
		#region Player_Setting (position, rotation)                          
		GameObject player = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"),
		                                        	Vector3.zero,Quaternion.identity);
		
		player.tag = "Player";
		// Placed one unit above the origin; the start yaw comes from DHPlayerStartRotation, looked
		// up by the scene name.
		player.transform.position = new Vector3(0.0f,1.0f,0.0f);
		player.transform.rotation = Quaternion.Euler(0,DHPlayerStartRotation.GetY(Application.loadedLevelName),0); 
		
		// Passes a fixed position to SetSubCharacerPos ahead of the SetSubChracter call at the end
		// of this method.
		SetSubCharacerPos(new Vector3(-7.12f,2.5f,4.0f)); 
		
		string levelName = Application.loadedLevelName;

	  	// Levels DHChapter2_6 and DHChapter2_8 override the looked-up yaw with fixed angles. The
	  	// freshly instantiated player has no parent, so setting localRotation replaces the world
	  	// rotation set above. Every other level keeps the lookup result.
	  	switch(levelName)
		{
		    case "DHChapter2_6":
		      	player.transform.localRotation = Quaternion.Euler(0,-153.34f,0); 
		      break;
		    case "DHChapter2_8":
		      	player.transform.localRotation = Quaternion.Euler(0,-109.4f,0); 
		      break;
  		}


		// DHPlayerManager is added only when the prefab lacks one, so a prefab that already
		// carries it does not get a second copy.
		if(player.GetComponent<DHPlayerManager>() == null)
		{
			player.AddComponent<DHPlayerManager>();
		}
		
		#endregion
		
		#region Player_component_attach
		
		// GetComponentsInChildren includes the root itself, but Instantiate names the root
		// "Player(Clone)". The name test therefore matches only descendants named exactly
		// "Player".
		Transform[] childs = player.GetComponentsInChildren<Transform>();
		foreach(Transform child in childs)
		{
		    if(child.name == "Player")
			{		
	      		// Each matching child is registered under the first slot's eID and then renamed to
	      		// "0_" followed by that eID's enum name. It also gets a DHPlayerAnimation whose
	      		// m_eid is the same eID. Renaming does not affect the loop, which walks the array
	      		// collected before it started.
	      		AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0],child.gameObject,null);
		  	  	child.gameObject.name = ""+0+"_"+SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0].ToString();
		   	  	child.gameObject.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];
				
			}
		}		

		
		// Reads back the entry registered in the loop above, so this line must come after it. That
		// pooled entry is what joins DungeonManager's player list.
		DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0]));

		// Called last, after the sub-character position has been passed in and the main player has
		// been registered and listed.
		SetSubChracter();
		#endregion
	}

	/// <summary>
	/// Player setup runs first, so the player, its pool entry and the CSV data exist before any
	/// effects are created. Each shared prefab is then instantiated once and registered under its
	/// eID.
	/// </summary>
	public override void ResourceLoad()
	{
		OnIPlayerSetting();
		
		#region Load Resources_FX 
	
		// The shadow projector and main camera pass null as the third AddObjectList argument, as
		// the level prefab does in Awake.
		AddObjectList(eID.SHADOW_PROJECTOR,(GameObject)Instantiate(
		                                    PNGResourceLoader.GetPrefab("Blob/shadow"),Vector3.zero,Quaternion.identity),null);

		AddObjectList(eID.MAIN_CAMERA,(GameObject)Instantiate(
                                            PNGResourceLoader.GetPrefab("MainCamera"),Vector3.zero,Quaternion.identity),null);

		// From this entry on, each registration passes gameObject, this pool manager's own object,
		// as the third argument.
		AddObjectList(eID.FX_STUN,(GameObject)Instantiate(
                                                          PNGResourceLoader.GetPrefab("FX/Stun"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_SD_DASH_CROSS,(GameObject)Instantiate(
                                                                    PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_SD_DASH,(GameObject)Instantiate(
                                                              PNGResourceLoader.GetPrefab("FX/ShieldDash"),Vector3.zero,Quaternion.identity),gameObject);
		

		AddObjectList(eID.EFFECT_GROUND_BOUNCE,(GameObject)Instantiate(
                                                                        PNGResourceLoader.GetPrefab("FX/Explosion_07"),Vector3.zero,Quaternion.identity),gameObject);
		
		
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD,(GameObject)Instantiate(
                                                                            PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"),Vector3.zero,Quaternion.identity),gameObject);
		
		
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER,(GameObject)Instantiate(
                                                                            PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"),Vector3.zero,Quaternion.identity),gameObject);
		
		
		AddObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE,(GameObject)Instantiate(
                                                                                PNGResourceLoader.GetPrefab("FX/FX_Playersplatter_Blood"),Vector3.zero,Quaternion.identity),gameObject);
		
		
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE,(GameObject)Instantiate(
                                                                                PNGResourceLoader.GetPrefab("Effect/BurnGround_small"),Vector3.zero,Quaternion.identity),gameObject);
		

		AddObjectList(eID.FX_PLAYER_SWING_DUST,(GameObject)Instantiate(
                                                                        PNGResourceLoader.GetPrefab("FX/FX_SwingGourndDust"),Vector3.zero,Quaternion.identity),gameObject);
				
		
        AddObjectList(eID.EFFECT_LEVELUP,(GameObject)Instantiate(
                                                                    PNGResourceLoader.GetPrefab("Effect/LevelUp"),Vector3.zero,Quaternion.identity),gameObject);
				
		AddObjectList(eID.FX_ARROW_ENEMY,(GameObject)Instantiate(
                                                                    PNGResourceLoader.GetPrefab("FX/Arrow_Enemy"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_FIRE_HIT,(GameObject)Instantiate(
                                                                PNGResourceLoader.GetPrefab("FX/FX_EnemyArrow"),Vector3.zero,Quaternion.identity),gameObject);

		AddObjectList(eID.SKELETON_DESTROY,(GameObject)Instantiate(
		                                                           PNGResourceLoader.GetPrefab("FX/skeleton_destroy"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_ATK_ACID,(GameObject)Instantiate(
                                                                PNGResourceLoader.GetPrefab("FX/FX_AtkAcid"),Vector3.zero,Quaternion.identity),gameObject);

		AddObjectList(eID.FX_READY_ACID_EXPLODE,(GameObject)Instantiate(
                                                                        PNGResourceLoader.GetPrefab("FX/fx_ready_acid_explode"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_GROUND_SHOCK,(GameObject)Instantiate(
                                                                  PNGResourceLoader.GetPrefab("FX/GroundCircle"),Vector3.zero,Quaternion.identity),gameObject);

		// The coin object and its effect are registered separately under OBJ_COIN and FX_COIN.
		// DHChapter2SoundManager plays its coin sound for FX_COIN.
		AddObjectList(eID.OBJ_COIN,(GameObject)Instantiate(
                                            PNGResourceLoader.GetPrefab("FX/Obj_Coin"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_COIN,(GameObject)Instantiate(
                                        PNGResourceLoader.GetPrefab("FX/FX_Coin"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.OBJ_GHOST,(GameObject)Instantiate(
                                            PNGResourceLoader.GetPrefab("FX/Obj_GhostSpirit"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.OBJ_PURSE_GHOST,(GameObject)Instantiate(
                                            PNGResourceLoader.GetPrefab("FX/FX_Purse"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_FOLLOW_BLOOD,(GameObject)Instantiate(
                                            PNGResourceLoader.GetPrefab("FX/FX_FollowBlood"),Vector3.zero,Quaternion.identity),gameObject);
		
		
		AddObjectList(eID.FX_ENEMY_RED_BLOOD_HIT,(GameObject)Instantiate(
                                                                    PNGResourceLoader.GetPrefab("FX/BloodSprite"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_ENEMY_HIT_LIGHT,(GameObject)Instantiate(
                                                                    PNGResourceLoader.GetPrefab("FX/FX_holyRing"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_PLAYER_HIT_LIGHT,(GameObject)Instantiate(
                                                                   PNGResourceLoader.GetPrefab("FX/FX_holyRing_Player"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_BLOOD_GROUND_ANIM,(GameObject)Instantiate(
                                        PNGResourceLoader.GetPrefab("FX/FX_Blood01"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_BONE_01,(GameObject)Instantiate(
                                        PNGResourceLoader.GetPrefab("FX/FX_Bones01"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_BONE_03,(GameObject)Instantiate(
                                        PNGResourceLoader.GetPrefab("FX/FX_Bones03"),Vector3.zero,Quaternion.identity),gameObject);
		
		
		AddObjectList(eID.FX_TOUCH_GROUND,(GameObject)Instantiate(
                                                PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"),Vector3.zero,Quaternion.identity),gameObject);
		

		AddObjectList(eID.SHOUT_WAVE,(GameObject)Instantiate(
                                        PNGResourceLoader.GetPrefab("FX/FX_Shouting"),Vector3.zero,Quaternion.identity),gameObject);

		
		// GET_ITEM_INGAME keys the Item/Purse prefab here. It is also the eID on which
		// DHChapter2SoundManager plays its pickup sound.
		AddObjectList(eID.GET_ITEM_INGAME,(GameObject)Instantiate(
                                            PNGResourceLoader.GetPrefab("Item/Purse"),Vector3.zero,Quaternion.identity),gameObject);

		AddObjectList(eID.GET_CRACK_OF_DIAMOND,(GameObject)Instantiate(
                                             PNGResourceLoader.GetPrefab("Item/CrackOfDiamond"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_ROTATE_GROUND,(GameObject)Instantiate(
                                             PNGResourceLoader.GetPrefab("FX/RotateOnGround"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.FX_BAT_SHOT,(GameObject)Instantiate(
                                     PNGResourceLoader.GetPrefab("FX/LongShot"),Vector3.zero,Quaternion.identity),gameObject);
		
		AddObjectList(eID.DEADMAN_HAND_ATK,(GameObject)Instantiate(
                                     PNGResourceLoader.GetPrefab("FX/DeadMan_Hand"),Vector3.zero,Quaternion.identity),gameObject);

		AddObjectList(eID.FX_ROLL_ATTACK_SKILL,(GameObject)Instantiate(
                                     PNGResourceLoader.GetPrefab("FX/RollAttack"),Vector3.zero,Quaternion.identity),gameObject);

		AddObjectList(eID.FX_EXPLORE_SHOT,(GameObject)Instantiate(
                                     PNGResourceLoader.GetPrefab("FX/ShotExplor"),Vector3.zero,Quaternion.identity),gameObject);

		AddObjectList(eID.FX_BOSS_SMESH,(GameObject)Instantiate(
                                     PNGResourceLoader.GetPrefab("FX/FX_Boss_PowerDown"),Vector3.zero,Quaternion.identity),gameObject);
		
		// The four enemy-equipment prefabs are registered only in hard mode; outside it, this
		// method adds no entry for their eIDs.
		if(SingltonBase<DHGlobal>.Instance.m_bHardMode)
		{
			#region thorn_equip
			
			// Each hard-mode entry pairs one eID with one Enemy prefab and passes gameObject as
			// the third argument, like the effects above.
			AddObjectList(eID.HARD_EQUIP_THORN,(GameObject)Instantiate(
			                                             		 PNGResourceLoader.GetPrefab("Enemy/Thorn"),
			                                             		 Vector3.zero,Quaternion.identity),gameObject);
			
			#endregion

			#region movefire_equip
			
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE,(GameObject)Instantiate(
			                                             		 PNGResourceLoader.GetPrefab("Enemy/MoveFireAI"),
			                                                     Vector3.zero,Quaternion.identity),gameObject);	
			
			#endregion
			
			#region movefire_blue_equip
			
			AddObjectList(eID.HARD_EQUIP_MOVE_FIRE_BLUE,(GameObject)Instantiate(
			                                             		 PNGResourceLoader.GetPrefab("Enemy/MoveFireAI2"),
			                                                     Vector3.zero,Quaternion.identity),gameObject);	
			
			#endregion
			
			#region arrow_bow_equip
			
			AddObjectList(eID.HARD_EQUIP_ARROW_BOW,(GameObject)Instantiate(
			                                             		 PNGResourceLoader.GetPrefab("Enemy/DemonBowlAI"),
			                                                     Vector3.zero,Quaternion.identity),gameObject);	
			
			#endregion			
		}
		
		
		#endregion

	} 	 	 	
}
