/*
 * Builds the dungeon's player party and a fixed set of camera and effect objects when resources
 * load. ResourceLoad creates a "@Character" parent that carries a NavMeshAgent and has a projector
 * child, then calls OnIPlayerSetting, which reads the party slots from the DHGlobal singleton and
 * instantiates one character prefab per slot under that parent. Each object is added with
 * AddObjectList under an eID and fetched again right away with GetObjectList by the same ID to
 * name it, place it, attach DHPlayerAnimation and add it to DHUIScene.DungeonManager.m_PlayerList.
 * The camera and effect prefabs are added after the players.
 */
using UnityEngine;
using DungeonDLL;
public class DungeonA01PoolManager : DHPoolBase, IPlayer
{
    public override void Start()
	{
		base.Start();
	}
   
    public void OnIPlayerSetting()
    {


		// The CSV data is loaded before the slot array is read, because the reads below depend on
		// DHGlobal being filled in.
		SingltonBase<DHGlobal>.Instance.LoadCSVData();

		// The first slot's ID becomes the current player, so the slot array needs at least one
		// entry.
		SingltonBase<DHGlobal>.Instance.g_eIdCurrentPlayer 
			= SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[0];


		// The check stops a second DHPlayerManager from being added if this method runs again on
		// the same parent.
		if(InParent.GetComponent<DHPlayerManager>() == null)
		{
            InParent.gameObject.AddComponent<DHPlayerManager>();
			
		}

        // The loop indexes m_eIDArr up to MAX - 1, so the slot array must hold at least MAX
        // entries.
        for (int i = 0; i < MAX; i++ )
        {

			// WARRIOR and any unlisted ID both get the "Players/Player" prefab, while ARCHER and
			// WARLOCK get their own prefabs. Every instance is spawned at the origin and handed
			// InParent as its parent.
			switch(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i])
			{

			case eID.WARRIOR:
          
				{
                    AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i],

						(GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"),
						Vector3.zero, Quaternion.identity), InParent);


				}
				break;
			case eID.ARCHER:
				{
					
					AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i],

						(GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Archer"),
						Vector3.zero, Quaternion.identity), InParent);


				}
				break;
		   case eID.WARLOCK:
				{	
					AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i],

						(GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Warlock"),
						Vector3.zero, Quaternion.identity), InParent);
				}
				break;

			default:
				{
					AddObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i],

						(GameObject)Instantiate(PNGResourceLoader.GetPrefab("Players/Player"),
						Vector3.zero, Quaternion.identity), InParent);
				}
				break;


			}


            // The name is the slot index, an underscore and the enum name. For example, slot 0
            // holding WARRIOR becomes "0_WARRIOR".
            GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i]).name =
				string.Empty + i +"_"+ SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i].ToString();

			SetPosition(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i], new Vector3(0.0f, 0.0f, 0.0f),
				new Vector3(0.0f, 0.0f, 0.0f), true);

			// The animation component is told which eID it belongs to.
			GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i])
				.AddComponent<DHPlayerAnimation>().m_eid = SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i];

			
			// The dungeon manager's list gets the character objects in slot order.
			DHUIScene.DungeonManager.m_PlayerList.Add(GetObjectList(SingltonBase<DHGlobal>.Instance.m_PlayerSlotInfo.m_eIDArr[i]));


        }



    }


   public override void ResourceLoad()
    {


		// InParent has to exist before OnIPlayerSetting runs, because every character is added
		// under it.
		InParent = new GameObject("@Character");
		GameObject _projector = new GameObject("Projector");
		_projector.AddComponent<FZProjector>();
		InParent.AddComponent<NavMeshAgent>();

		InParent.tag = "Player";
		_projector.transform.parent = InParent.transform;
		InParent.transform.position = new Vector3(0.7f, 8.0f, 0.34f);
		OnIPlayerSetting();

		// The camera is added with a null parent, while each effect below is placed under this
		// pool's own gameObject.
		AddObjectList(eID.MAIN_CAMERA, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("MainCamera"), Vector3.zero, Quaternion.identity), null);
		AddObjectList(eID.FX_STUN, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Stun"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_SD_DASH_CROSS, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldFX-Cross"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_SD_DASH, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/ShieldDash"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.EFFECT_GROUND_BOUNCE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/Explosion_07"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/3.BloodSplatEffect"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_BLOOD_GROUND_SPLATTER, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/FX_splatter03_Blood"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.EFFECT_MONSTER_RED_BLOOD_DIE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BurnGround_small"), Vector3.zero, Quaternion.identity), gameObject);

        AddObjectList(eID.EFFECT_LEVELUP, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/LevelUp"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_WHIRLWIND_SKILL, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/whirlwindNoPrefabs"), Vector3.zero, Quaternion.identity), gameObject);

		AddObjectList(eID.FX_CURE, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/Cure"), Vector3.zero, Quaternion.identity), gameObject);
		AddObjectList(eID.FX_TOUCH_GROUND, (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/OnGroundTouch"), Vector3.zero, Quaternion.identity), gameObject);

    }
}
