/*
 * Drives how the player character looks and reacts to hits. It caches the body, equipment and wing
 * renderers and swaps their shaders for blink, invincible-mode, outline and restore effects. It
 * also spawns hit, blood, heat-wave, stun and afterimage effects. Awake does scene setup and
 * starts a fall-recovery loop, but the transform cache, renderer arrays and heat-wave observer
 * come only from AddRender, which must run before any shader, blink or position code. Enemy damage
 * enters through GetMessageFromEnemy, which lowers the shared HP in DHGlobal, updates the UI and
 * runs one OnHited reaction at a time. Flags such as m_bOnHited, m_blinkWorking, m_bStunWorking
 * and m_bRevivalDelayTime stop overlapping coroutines from stacking.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using DungeonDLL;

public class DHPlayerManager : MonoBehaviour
{	
	#region Public param
	
	/// <summary>
	/// Prefab cloned by OnHeatWave; it must carry a DHWave component, because OnHeatWave writes the
	/// event id into it right after activation.
	/// </summary>
	public GameObject m_objWave;			// Attack lick extension fx
	/// <summary>
	/// Shown only while IEOnConeMotion runs; Initialize hides it at startup when it is assigned.
	/// </summary>
	public GameObject m_RunAttackFX;		// Run attack effect
	public DHPlaneFXManager m_PlaneFxManager; // repeat fx
	
	public bool bThisisTown;				// Whether the player is in town.

	public GameObject AnimPlayer;			// character animation

	public delegate void eIDDelegate(  GameObject go, float fDemage  );
	/// <summary>
	/// Not invoked in this class; GetMessageFromEnemy reports damage through
	/// m_bwUIManagerBase.OnEventHPUI instead.
	/// </summary>
	public eIDDelegate OnEventHPUI;

	/// <summary>
	/// True from the start of OnHited until its reaction ends; while it is set, further hits still
	/// cost HP but start no new reaction.
	/// </summary>
	public bool			m_bOnHited;
	
	#endregion
	#region Protected param
		
	/// <summary>
	/// Held true for the whole IEReVivalBlink run; GetMessageFromEnemy returns before applying any
	/// damage while it is set.
	/// </summary>
	public bool	m_bRevivalDelayTime;		// if revival, you can't get demage.

	/// <summary>
	/// Prefab IEOnConeMotion clones; it needs a legacy Animation with an "atk01" clip and a
	/// DHPlayerEquiptmentClone component, and its child named "Bip01" gets hidden.
	/// </summary>
	public GameObject m_PlayerClone;		// Character copy clay

	/// <summary>
	/// One row per player index, DHGlobal.MAX rows, each filled by AddRender; the shader routines
	/// pick a row with DHGlobal.g_CurrentPlayerIndex.
	/// </summary>
	protected SkinnedMeshRenderer[][] skinmeshRender;		// -   Animation ²  related components 
	/// <summary>
	/// Fixed slots from AddRender: 0 helmet, 1 right shoulder, 2 left shoulder, 3 right weapon
	/// group, 4 shield; a slot stays null when that part has no MeshRenderer.
	/// </summary>
	protected MeshRenderer[]	meshrenderPlayer;			// -   Animation ²  related components 

	/// <summary>
	/// Slot 0 is the left wing, slot 1 the right; a slot is null when that wing has no
	/// SkinnedMeshRenderer.
	/// </summary>
	protected SkinnedMeshRenderer[] m_skinnedMeshWing;		// Wing related components
	
	protected DHPlayerAnimation		m_AnimationPlay;		// Get the character's Animation components

	/// <summary>
	/// Shaders recorded in AddRender for body material slots 0 to 2, used to put the body back
	/// after blink or invincible-mode effects.
	/// </summary>
	protected Shader[] originalBody = null;
	/// <summary>
	/// Starting shader per equipment slot, parallel to meshrenderPlayer, used by the restore
	/// branches.
	/// </summary>
	protected Shader[] originEquipShader = null;

	protected Shader Blinkshader;		// blink shader
	protected Shader UnlimitModeShader; // Infinite mode shader
	protected Shader OutLineshader;
	#endregion

	#region Private param
	private BWUIManagerBase		m_bwUIManagerBase = null;	// BW user interface base

	private DHPlayerEquiptment	m_DHPlayerEquiptment;		// Character information

	/// <summary>
	/// Guards OnStunStart so a second stun cannot start before EIStunStart clears it 4.5 seconds
	/// later.
	/// </summary>
	private bool				m_bStunWorking;				// Stun state

	/// <summary>
	/// True while GetAllMaterials runs; OnBlink drops any request made in that window.
	/// </summary>
	private bool				m_blinkWorking;				// blink coroutine check 

	#endregion
	#region Protect param
	/// <summary>
	/// Assigned only in AddRender; IEGroundUp and every effect spawn read it, so they depend on
	/// that call.
	/// </summary>
	protected Transform m_cashedTrans = null;				// transform cashing
	public	Transform	m_TransfomBody;

	/// <summary>
	/// Sizes of the wing and equipment arrays, and the bounds of every loop over m_skinnedMeshWing
	/// and meshrenderPlayer.
	/// </summary>
	private int MAX_PARTS_WING = 2;
	private int MAX_PARTS = 5;

	/// <summary>
	/// Shader names read from the materials in AddRender and passed to Shader.Find to fill the
	/// matching original-shader arrays.
	/// </summary>
	private string[] m_BodyMatName;
	private string[] m_EquipmentMatName;
	private string[] m_WingMatName;

	private Shader[] originWingShader;

	#endregion
	#region Public param
	/// <summary>
	/// Last attacker passed to GetMessageFromEnemy, stored only for hits that get past the roll,
	/// revival and whirlwind checks.
	/// </summary>
	public	Transform m_EnemeyAttackMe;

	#endregion
	//================================================Functions
	/// <summary>
	/// Releases the scane's buffer
	/// </summary>
	private void Destroy () 
	{
		// Called from OnDestroy; drops the cached arrays and unregisters the "OnStartHeat"
		// observer that AddRender added. Because this overload takes no arguments, calls such as
		// Destroy(playerClone) elsewhere still resolve to UnityEngine.Object.Destroy.
		skinmeshRender = null;
		meshrenderPlayer = null;
		m_BodyMatName  = null;
		m_EquipmentMatName = null;
		originalBody = null;
		originEquipShader = null;
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnStartHeat");
	}
	private void OnDestroy ()
	{
		Destroy();
	}
	/// <summary>
	/// Runs Initialize first, then DHGlobal setup, then starts the fall check; renderer caching is
	/// left to AddRender.
	/// </summary>
	private void Awake () 
	{
		Initialize();

		DHGlobal.Instance.Initialize();
		// Started by name; its first position check comes a frame plus one second later, so
		// AddRender must have set m_cashedTrans by then.
		StartCoroutine("IEGroundUp");
	}
	private IEnumerator IEGroundUp()
	{//If you fall in the ground to all uses
		yield return new WaitForEndOfFrame();
	
		bool m_bworking = true;

		while(m_bworking)
		{
			yield return new WaitForSeconds(1.0f);

			// Checked once per second: a player below y = -2 is lifted to y = 1.5 with x and z
			// kept, so (4, -3, 7) becomes (4, 1.5, 7).
			if( m_cashedTrans.position.y < -2.0f )
			{
				m_cashedTrans.position = new Vector3 (m_cashedTrans.position.x, 1.5f, m_cashedTrans.position.z);
			}

			// The loop ends after the first check that finds the object inactive in the hierarchy.
			if(gameObject == null || gameObject.activeInHierarchy == false   )
			{
				m_bworking = false;
			}
		}
	}
	/// <summary>
	/// Caches the transform, looks up the three effect shaders and gathers the body, equipment and
	/// wing renderers from DHPlayerEquiptment. It records each renderer's starting shader so later
	/// effects can restore it, then schedules OnBlinkDelay to apply the resting shader set.
	/// </summary>
	public void AddRender()
	{
		//cashed
		m_cashedTrans = transform;
		//Array initialization
		meshrenderPlayer = new MeshRenderer[MAX_PARTS];

		//heat wave when killed
		DungeonDLL.DHNotificationCenter.instance.AddObserver( this, new DungeonDLL.DHNotificationCenter.NTCFunction( OnStartHeat ),"OnStartHeat");


		// The outline and infinite-mode fields load the same shader name; they differ only in the
		// rim color and power each caller sets.
		Blinkshader		  = Shader.Find ("Character/Ghost Shader");
		OutLineshader     = Shader.Find ("DungenHunter/RimLighting/Bumped");
		UnlimitModeShader = Shader.Find ("DungenHunter/RimLighting/Bumped");
		//Character information classification

		skinmeshRender  = new SkinnedMeshRenderer[DHGlobal.MAX][];
		AnimPlayer.SetActive(true);

		// Animation Pulp ²  related components 
		m_DHPlayerEquiptment = AnimPlayer.GetComponent<DHPlayerEquiptment>();

		// Each row gets its own array from the same m_TransfomBody search, so every player index
		// refers to the same renderers.
		for(int i = 0; i < DHGlobal.MAX; ++i )
		{
			skinmeshRender[i] = m_TransfomBody.GetComponentsInChildren<SkinnedMeshRenderer>();
		}
		m_BodyMatName = new string[3];
		m_EquipmentMatName = new string[MAX_PARTS];
		originalBody = new Shader[3];
		originEquipShader = new Shader[MAX_PARTS];

		m_WingMatName = new string [MAX_PARTS_WING];
		originWingShader = new Shader[MAX_PARTS_WING];
		//material string and Shader Insert
		m_skinnedMeshWing = new SkinnedMeshRenderer[MAX_PARTS_WING];
		// DHPlayerEquiptment must be on AnimPlayer with all five part transforms assigned; a
		// missing transform throws here, while a part without a MeshRenderer only leaves its slot
		// null.
		meshrenderPlayer[0] = m_DHPlayerEquiptment.m_Helmet.GetComponentInChildren<MeshRenderer>();
		meshrenderPlayer[1] = m_DHPlayerEquiptment.m_Shoulder_Right.GetComponentInChildren<MeshRenderer>();
		meshrenderPlayer[2] = m_DHPlayerEquiptment.m_Shoulder_Left.GetComponentInChildren<MeshRenderer>();
		meshrenderPlayer[3] = m_DHPlayerEquiptment.m_WPGroup_Right.GetComponentInChildren<MeshRenderer>();
		meshrenderPlayer[4] = m_DHPlayerEquiptment.m_Shield.GetComponentInChildren<MeshRenderer>();

		m_skinnedMeshWing[0] = m_DHPlayerEquiptment.m_Wing_Left.GetComponentInChildren<SkinnedMeshRenderer>();
		m_skinnedMeshWing[1] = m_DHPlayerEquiptment.m_Wing_Right.GetComponentInChildren<SkinnedMeshRenderer>();
		// Animation Pulp ²  related components 
		m_AnimationPlay = AnimPlayer.GetComponent<DHPlayerAnimation>();
		for( int i = 0; i < MAX_PARTS; ++i )
		{
			if(meshrenderPlayer[i] != null)
			{
				// The name is kept and the shader is looked up again by that name; for a null slot
				// both entries stay null, and later loops skip null renderers.
				m_EquipmentMatName[i] = meshrenderPlayer[i].material.shader.name;

				originEquipShader[i] = Shader.Find(m_EquipmentMatName[i]);
			}
			
		}
		for( int i = 0; i < MAX_PARTS_WING; ++i )
		{
			if(m_skinnedMeshWing[i] != null)
			{
				m_WingMatName[i] = m_skinnedMeshWing[i].material.shader.name;
			
				originWingShader[i] = Shader.Find(m_WingMatName[i]);
			}
		}
		//character body material string and Shader Insert
		foreach(SkinnedMeshRenderer _render in skinmeshRender[0])
		{
			// Every skinned renderer needs at least three materials. Each renderer overwrites
			// slots 0 to 2, so the last one wins: renderers with shaders A, B, C and then D, E, F
			// leave originalBody as D, E, F.
			for(int i=0; i<3; i++)
			{
				m_BodyMatName[i] = _render.materials[i].shader.name;

				originalBody[i] = Shader.Find(m_BodyMatName[i]);
			}
		}
		//Delayed UnLimit brightness work
		StartCoroutine("OnBlinkDelay");
	}
	/// <summary>
	/// Raises the start heat event.
	/// </summary>
	/// <param name="obj">object value, Read to disassemble</param>
	private void OnStartHeat(object obj)
	{
		// The notification payload is unboxed as an int before the cast to eID, so whoever posts
		// "OnStartHeat" must send a value that unboxes as int.
		eID id = (eID)(int)obj;		
		OnIEStartHalfHeat( id );		
	}

	private void OnIEStartHalfHeat( eID IneId )
	{
		// Both branches call OnHeatWave, so any id, HEAT_WAVE or not, spawns a wave carrying that
		// id.
		switch( IneId )
		{
		case eID.HEAT_WAVE:
			OnHeatWave( IneId );
			break;

		default:
			OnHeatWave( IneId );
			break;
		}
	}


	private void OnHeatWave( eID IneId )
	{
		//Attack lick extension and crash
		GameObject heatWaveObj = (GameObject)Instantiate(m_objWave , Vector3.zero , Quaternion.identity);
		// The wave is parented to the player only to place it one unit above the pivot and pitched
		// -90 degrees about X. It is then moved under the player's parent, so it keeps that world
		// pose without following the player.
		heatWaveObj.transform.parent = m_cashedTrans;
		heatWaveObj.transform.localPosition = new Vector3(0,1.0f,0);
		heatWaveObj.transform.localRotation = Quaternion.Euler(-90.0f,0,0);
		heatWaveObj.transform.parent = m_cashedTrans.parent;
		heatWaveObj.SetActive(true);
		// The id from the notification is handed to the wave's DHWave component.
		heatWaveObj.GetComponent<DHWave>().m_eid = IneId;
	}
	//Delay has ended reaching the 
	private IEnumerator OnBlinkDelay()
	{
		// One frame after AddRender, OnBlink(false) sets the resting shaders: the infinite-mode
		// shader if DHGlobal reports the invincible state, otherwise the recorded originals.
		yield return new WaitForEndOfFrame();
		OnBlink(false);
	}
	// Use this for initialization
	void Start () 
	{
	}
	//Initialize whether you are in the city investigates
	private void Initialize()
	{
		// Only ever set to true here; another scene leaves the flag as it was.
		if( Application.loadedLevelName == "DHTown")
		{
			bThisisTown = true;
		}

		// Found once; GetMessageFromEnemy calls it on every counted hit, so a BWUIManagerBase must
		// exist in the scene.
		m_bwUIManagerBase = FindObjectOfType(typeof(BWUIManagerBase)) as BWUIManagerBase;

		if(m_RunAttackFX != null)
			m_RunAttackFX.SetActive(false);
	}
	//spawn a fading copy of the character
	public void MakePlayer()
	{
		// The copy of AnimPlayer is placed at the player's current position and rotation, and
		// DHPlayerFadeOut receives the ghost shader to fade it.
		GameObject Instantiate_Clone = (GameObject)Instantiate(AnimPlayer, m_cashedTrans.position, m_cashedTrans.rotation);
		Instantiate_Clone.AddComponent<DHPlayerFadeOut>().StartFadeInOut(Blinkshader);
	}
	//get the person who is hit the character? (attacking attack patterns & revolving attack trace)
	public Transform GetHitedByThisEnemey()
	{
		// Returns the transform stored by the last counted hit, or null before any.
		return m_EnemeyAttackMe;
	}

	//get the person who is hit the character?(attacking attack patterns & revolving attack trace)	
	public void GetMessageFromEnemy( Transform InEnemyTransform	, float InHitedDamage  )
	{
		//Roll and the return was no damage.
		if(m_AnimationPlay.IsPlayAnimation(AnimationID.ROLL) || m_bRevivalDelayTime )
		{
			// Rolling or the revival window discards the hit entirely: no HP loss, no UI update
			// and no attacker record.
			return;
		}
		//UI updated by the dispositional character with Damage 
		if(DHGlobal.Instance.m_bWhileWind)
		{
			// During whirlwind, a stored act_skill_2 value of 3 or more also discards the hit;
			// values 0 to 2 let it through.
			ObscuredInt iNum = ObscuredPrefs.GetInt("act_skill_2");
			
			if(iNum >= 3)
			{
				return;
			}
		}

		m_EnemeyAttackMe = InEnemyTransform;
		
		//Character health update
		OnHealthCheck(InHitedDamage);
		// HP is lowered first, then the UI receives the raw incoming damage, not the reduced
		// amount.
		m_bwUIManagerBase.OnEventHPUI(this.gameObject , InHitedDamage);
		
		//You have fainted by the previous attack
		if(m_bOnHited)
		{
			// A reaction that is already running absorbs this hit's animation and effects, but the
			// HP loss above has already been applied.
			return;
		}
		
		//the same attack ignored
		StartCoroutine(OnHited( DHGlobal.Instance.g_eGameMode, m_EnemeyAttackMe));
	}
	//check the health of character
	private void OnHealthCheck(float fDamageFormEnemy)
	{
		// In the invincible state damage is cut to a tenth before defense, so 50 becomes 5 and
		// then goes through PlayerDef.
		if( DHGlobal.Instance.m_bInvincibleState )
		{
			//Demage reduction 10% invincibility mode
			fDamageFormEnemy = fDamageFormEnemy * 0.1f;
		}

		float fDemage = DHCharacterInfo.PlayerDef(fDamageFormEnemy, false);

		// The current player's HP is reduced in place; no lower bound is applied here.
		DHGlobal.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP = DHGlobal.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP - fDemage;
	}
	//reset information char, reset HP, MP
	public void ResetPlayer()
	{
		// Level key per player slot, for example "p_lv_2" for index 2.
		string strKey = "p_lv_"+((int)(DHGlobal.g_CurrentPlayerIndex));
		int iCharLevel = ObscuredPrefs.GetInt(strKey);

		// A missing or non-positive stored level is treated as 1 and written back.
		if( iCharLevel <= 0 )
		{
			iCharLevel = 1;
			ObscuredPrefs.SetInt(strKey, 1);
		}

		DHGlobal.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].iLevel = iCharLevel;
		// HP is refilled from DHCharacterInfo.g_fGetHealth after the level has been written.
		DHGlobal.Instance.g_CharactorInfo[(int)DHGlobal.g_CurrentPlayerIndex].fHP = DHCharacterInfo.g_fGetHealth();

		// Including some sort of reset MP
		DHMP.ResetMP();
		// Listeners of "OnResetGauge" receive 0.0f as the payload.
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnResetGauge", 0.0f);
	}
	//apply the outline shader to the character, its equipment and wings
	public void OnChangeOutLine()
	{
		// Puts a yellow rim outline on the current player's body, equipment and wings; only a
		// later shader pass undoes it.
		ChangeComboSwing(AnimPlayer.transform);
	}
	/// <summary>
	/// on apply blink event at all meterial
	/// </summary>
	/// <param name="Inbool">If set to <c>true</c> Turn shader ON, off or not.</param>
	/// <param name="fAlpha">F alpha.</param>
	public void m_OnBlink( bool Inbool , float fAlpha)
	{
		// Public wrapper around OnBlink, so the same in-progress rule applies.
		OnBlink(Inbool , fAlpha);
	}
	public void OnRevivalBlink()
	{
		StartCoroutine(IEReVivalBlink() );
	}

	private IEnumerator IEReVivalBlink( )
	{
		
		// Setting the flag before the loop blocks damage for the whole run.
		m_bRevivalDelayTime = true;
		
		int Index = (int)DHGlobal.g_CurrentPlayerIndex;
		
		// Lasts about three seconds. Each pass toggles the body renderers, waits a frame, toggles
		// the equipment and then waits 0.2 seconds, so there are at most 15 passes. Wings are not
		// toggled inside the loop.
		float fTime = Time.time +3.0f;
		
		while( fTime - Time.time > 0 )
		{
			//render sentence
			foreach(SkinnedMeshRenderer _render in skinmeshRender[Index])
			{
				// Body and equipment toggle a frame apart, so they flicker slightly out of step.
				_render.enabled = !_render.enabled;
			}
			
			yield return new WaitForEndOfFrame();
			
			
			//shadering keep
			for(int i = 0; i < MAX_PARTS; ++i )
			{	
				if(meshrenderPlayer[i] != null)
				{
					meshrenderPlayer[i].enabled = !meshrenderPlayer[i].enabled;						
				}
			}
			
			m_bRevivalDelayTime = true;
			
			yield return new WaitForSeconds(0.2f);
			
			
		}
		//Renderer display if all
		foreach(SkinnedMeshRenderer _render in skinmeshRender[Index])
		{
			// After the window every body, equipment and wing renderer is forced on, whatever its
			// state before. Damage is accepted again only after the wings are back on.
			_render.enabled = true;
		}
		
		
		yield return new WaitForEndOfFrame();
		
		for(int i = 0; i < MAX_PARTS; ++i )
		{
			if(meshrenderPlayer[i] != null)
			{
				meshrenderPlayer[i].enabled = true;						
			}
		}
		
		yield return new WaitForEndOfFrame();
		
		for(int i = 0; i < MAX_PARTS_WING; ++i )
		{
			if(m_skinnedMeshWing[i] != null)		
				m_skinnedMeshWing[i].enabled = true;	
		}
		
		//waiting time none
		m_bRevivalDelayTime = false;
	}
	//outline shader on body, equipment and wings
	private void ChangeComboSwing( Transform parent )
	{
		// Every material gets the outline shader with a yellow rim at power 5; GetAllMaterials or
		// ChangeSpeedUpMotion puts the shaders back later.
		int Index = (int)DHGlobal.g_CurrentPlayerIndex;
		foreach(Renderer _render in skinmeshRender[Index])
		{
			foreach(Material _material in _render.materials)
			{
				_material.shader = OutLineshader;
				
				_material.SetColor("_RimColor",new Color(1.0f, 1.0f, 0.0f,0.0f));
				_material.SetFloat("_RimPower",5);
			}
		}
		
		//Equipment shader change
		for(int i = 0; i < MAX_PARTS; ++i )
		{
			if(meshrenderPlayer[i] == null)
			{
				continue;
			}
			foreach(Material _material in meshrenderPlayer[i].materials)
			{
				if(_material == null)
				{
					// A null equipment material ends the whole method, so the remaining equipment
					// and all wings keep their current shaders.
					return;
				}
				_material.shader = OutLineshader;
				_material.SetColor("_RimColor",new Color(1.0f, 1.0f, 0.0f,0.0f));
				_material.SetFloat("_RimPower",5);
			}
		}
		//Equipment shader change
		for(int i = 0; i < MAX_PARTS_WING; ++i )
		{
			if(m_skinnedMeshWing[i] == null)
			{
				continue;
			}
			foreach(Material _material in m_skinnedMeshWing[i].materials)
			{
				if(_material == null)
				{
					// A null wing material likewise ends the method, leaving any later wing
					// unchanged.
					return;
				}
				
				_material.shader = OutLineshader;
				_material.SetColor("_RimColor",new Color(1.0f, 1.0f, 0.0f,0.0f));
				_material.SetFloat("_RimPower",5);
			}
		}

	}
	/// <summary>
	/// on speed motion up.
	/// </summary>
	/// <param name="InBlink">If set to <c>true</c> equipment setting Blink shader</param>
	public void OnSpeedMotionUp(bool InBlink)
	{
		// Started by name; unlike OnBlink there is no in-progress check, so calls can overlap.
		StartCoroutine ("ChangeSpeedUpMotion",InBlink );
	}

	/// <summary>
	/// character model shader set.
	/// </summary>
	/// <returns>The speed motion up.</returns>
	/// <param name="isBlink">If set to <c>true</c> [is blink].</param>
	private IEnumerator ChangeSpeedUpMotion(bool isBlink)
	{
		// Same three-way choice as GetAllMaterials (blink first, then invincible, then restore),
		// but with a softer blink of brightness 1.0, rim power 0.3 and alpha 0, and without
		// touching m_blinkWorking.
		int Index = (int)DHGlobal.g_CurrentPlayerIndex;
		foreach(Renderer _render in skinmeshRender[Index])
		{
			for( int i = 0; i < 3; ++i )
			{
				if(isBlink)
				{
					_render.materials[i].shader = Blinkshader;
					
					_render.materials[i].SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f,0.0f));
					_render.materials[i].SetFloat("_Brightness",1.0f);
					_render.materials[i].SetFloat("_RimPower", 0.3f);
				}
				else if( DHGlobal.Instance.m_bInvincibleState )
				{
					_render.materials[i].shader = UnlimitModeShader;
					_render.materials[i].SetColor("_RimColor",new Color(0.85f, 0.92f, 1.0f,0.0f));
					_render.materials[i].SetFloat("_RimPower", 3);
				}
				else
				{
					// On restore, materials whose name contains "Body" also get a fixed color,
					// specular color and shininess; the others only get back the shader recorded
					// for that slot index.
					if(_render.materials[i].name.Contains("Body"))
					{
						_render.materials[i].shader = originalBody[i];
						_render.materials[i].SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, 1.0f));
						_render.materials[i].SetColor("_SpecColor", new Color(0.15f, 0.06f, 0.06f, 1));
						_render.materials[i].SetFloat("_Shininess",1.0f);
					}
					else
					{
						_render.materials[i].shader = originalBody[i];
					}
				}
			}
		}

		yield return new WaitForEndOfFrame();

		for(int i = 0; i < MAX_PARTS; ++i )
		{
			if(meshrenderPlayer[i] != null)
			
			{
				foreach(Material _material in meshrenderPlayer[i].materials)
				{
					if(_material != null)
					{
						if(isBlink)
						{
							_material.shader = Blinkshader;
							
							_material.SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f,0.0f));
							_material.SetFloat("_Brightness",1.0f);
							_material.SetFloat("_RimPower", 0.3f);
							
						}
						else if( DHGlobal.Instance.m_bInvincibleState )
						{
							_material.shader = UnlimitModeShader;
							_material.SetColor("_RimColor",new Color(0.85f, 0.92f, 1.0f,0.0f));
							_material.SetFloat("_RimPower", 3);
						}
						else
						{
							_material.shader = originEquipShader[i];
						}
						
						
					}
				}
			}
		}
		for(int i = 0; i < MAX_PARTS_WING; ++i )
		{
			if(m_skinnedMeshWing[i] != null)
			{
				foreach(Material _material in m_skinnedMeshWing[i].materials)
				{
					if(_material != null)
					{
						if(isBlink)
						{
							_material.shader = Blinkshader;
							
							_material.SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f,0.0f));
							_material.SetFloat("_Brightness",1.0f);
							_material.SetFloat("_RimPower", 0.3f);
						}
						else if( DHGlobal.Instance.m_bInvincibleState )
						{
							_material.shader = UnlimitModeShader;
							_material.SetColor("_RimColor",new Color(0.85f, 0.92f, 1.0f,0.0f));
							_material.SetFloat("_RimPower", 3);
						}
						else
						{
							_material.shader = originWingShader[i];
						}
						
						
					}
				}
			}
		}
		if(isBlink)
		{
			// The trailing wait only delays the end of the coroutine; nothing follows it.
			yield return new WaitForSeconds(0.15f);
		}
		else
		{
			yield return new WaitForEndOfFrame();
		}
		
	}
	//Infinite mode on / off Fx
	public void OnStartUnlimodeShader(bool istrue)
	{
		// Runs the non-blink path directly, bypassing OnBlink's in-progress check, so the result
		// depends only on DHGlobal's invincible flag at call time.
		StartCoroutine( GetAllMaterials(AnimPlayer.transform, false, 0f));
	}

	/// <summary>
	/// Gets all materials.
	/// </summary>
	/// <returns>The all materials.</returns>
	/// <param name="parent">Parent.</param>
	/// <param name="isBlink">If set to <c>true</c> is blink.</param>
	/// <param name="fAlpha">F alpha.</param>
	private IEnumerator GetAllMaterials(Transform parent = null , bool isBlink= true , float fAlpha = 0) 
	{
		// Set at the start and cleared only after the final wait, so OnBlink ignores requests for
		// a frame plus 0.15 seconds during a blink, or about two frames otherwise.
		m_blinkWorking = true;
		int Index = (int)DHGlobal.g_CurrentPlayerIndex;
		foreach(Renderer _render in skinmeshRender[Index])
		{
			for( int i = 0; i < 3; ++i )
			{
				if(isBlink)
				{
					_render.materials[i].shader = Blinkshader;
					
					// fAlpha reaches only the body rim color; equipment and wings always use alpha
					// 0.
					_render.materials[i].SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f,fAlpha));
					_render.materials[i].SetFloat("_Brightness",3.0f);
					_render.materials[i].SetFloat("_RimPower", 0.2f);
				}
				else if( DHGlobal.Instance.m_bInvincibleState )
				{
					_render.materials[i].shader = UnlimitModeShader;
					_render.materials[i].SetColor("_RimColor",new Color(0.85f, 0.92f, 1.0f,0.0f));
					_render.materials[i].SetFloat("_RimPower", 3);
				}
				else
				{
					if(_render.materials[i].name.Contains("Body"))
					{
						_render.materials[i].shader = originalBody[i];
						_render.materials[i].SetColor("_Color", new Color(0.9f, 0.9f, 0.9f, 1.0f));
						_render.materials[i].SetColor("_SpecColor", new Color(0.15f, 0.06f, 0.06f, 1));
						_render.materials[i].SetFloat("_Shininess",1.0f);
					}
					else
					{
						_render.materials[i].shader = originalBody[i];
					}
				}
			}
		}

		yield return new WaitForEndOfFrame();
		m_blinkWorking = true;

		for(int i = 0; i < MAX_PARTS; ++i )
		{
			if(meshrenderPlayer[i] != null)
			{
				foreach(Material _material in meshrenderPlayer[i].materials)
				{
					if(_material != null)
					{
						if(isBlink)
						{
							_material.shader = Blinkshader;
							
							_material.SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f,0.0f));
							_material.SetFloat("_Brightness",3.0f);
							_material.SetFloat("_RimPower", 0.2f);
						}
						else if( DHGlobal.Instance.m_bInvincibleState )
						{
							_material.shader = UnlimitModeShader;
							_material.SetColor("_RimColor",new Color(0.85f, 0.92f, 1.0f,0.0f));
							_material.SetFloat("_RimPower", 3);
						}
						else
						{
							_material.shader = originEquipShader[i];
						}
						
						
					}
				}
			}
		}
		for(int i = 0; i < MAX_PARTS_WING; ++i )
		{
			if(m_skinnedMeshWing[i] != null)
			{
				foreach(Material _material in m_skinnedMeshWing[i].materials)
				{
					if(_material != null)
					{
						if(isBlink)
						{
							_material.shader = Blinkshader;
							
							_material.SetColor("_RimColor",new Color(1.0f, 1.0f, 1.0f,0.0f));
							_material.SetFloat("_Brightness",3.0f);
						
							_material.SetFloat("_RimPower", 0.2f);
						}

						else if( DHGlobal.Instance.m_bInvincibleState )
						{
							_material.shader = UnlimitModeShader;
							// In the invincible state wings get a black rim, unlike the pale blue
							// on the body and equipment.
							_material.SetColor("_RimColor",new Color(0.0f, 0.0f, 0.0f,0.0f));
							_material.SetFloat("_RimPower", 3);
						}
						else
						{
							_material.shader = originWingShader[i];
						}
					}
				}
			}
		}
		if(isBlink)
		{
			yield return new WaitForSeconds(0.15f);
		}
		else
		{
			yield return new WaitForEndOfFrame();
		}
		m_blinkWorking = false;

	}
	
	/// <summary>
	/// on blink all meterial.
	/// </summary>
	/// <param name="Blink">If set to <c>true</c> [blink].</param>
	private void OnBlink( bool Blink = true , float InAlpha = 0) 
	{	
		// A request that arrives while GetAllMaterials runs is dropped, not queued. OnHited waits
		// at least 0.25 seconds before OnBlink(false), which is longer than a blink pass takes.
		if(!m_blinkWorking)
			StartCoroutine( GetAllMaterials(AnimPlayer.transform, Blink, InAlpha));
	}
	
	/// <summary>
	/// Raises the hited event.
	/// </summary>
	/// <param name="IneGameMode">Properties for Ine game mode</param>
	/// <param name="InEnemTransform">Properties for in enem transform</param>
	private IEnumerator OnHited( eGameMode IneGameMode, Transform InEnemTransform)
	{
		// Repeats the caller's guard, so only one reaction runs at a time.
		if( m_bOnHited == false )
		{
			m_bOnHited = true;
			
			// A hit flash from the pool's prefab appears one unit above the player.
			if(m_cashedTrans != null)
			((GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_PLAYER_HIT_LIGHT), m_cashedTrans.position + new Vector3(0,1.0f,0), Quaternion.identity)).SetActive(true);
			else
				Debug.LogError("m_PlayerTransform:" + m_cashedTrans);
			//This will production
			OnBlink();
			
			//production produce blood drops
			OnBloodSplate(InEnemTransform);
			
			// From idle, the hit animation plays and for half a second the controller's state and
			// position are reset every frame, holding the player in place; from any other
			// animation the reaction simply waits 0.25 seconds.
			if(m_AnimationPlay.IsPlayAnimation( AnimationID.IDLE ) )
			{
				m_AnimationPlay.SetNextStateAnimation(StateAnim.HITED, AnimationID.HITED);				
				
				float ftime = Time.time + 0.5f;
				while(Time.time - ftime < 0)
				{
					DHUIScene.DungeonManager.m_PlayerController.ResetBool();
					DHUIScene.DungeonManager.m_PlayerController.ResetPos();
					yield return new WaitForEndOfFrame();
				}
			}
			else
			{
				yield return new WaitForSeconds(0.25f);
			}
			
			yield return new WaitForEndOfFrame();
			
			OnBlink(false);
			
			// Cleared only after the restore blink has been requested.
			m_bOnHited = false;
		}
	}
	private void DamageShockSlip( Vector3 InDirection )
	{
		// Passes the push direction to the player controller.
		DHUIScene.DungeonManager.m_PlayerController.DamageShockSlip(InDirection);		
	}
	/// <summary>
	/// production blood shower
	/// </summary>
	/// <param name="InEnemyTransform">enemy infomation</param>
	private void OnBloodSplate( Transform InEnemyTransform )
	{
		// Values 51 to 99 pick a positive turn with normal scale, and 0 to 50 pick a negative turn
		// with X mirrored, so the mirrored side comes up 51 times in 100.
		int iRandom = UnityEngine.Random.Range(0,100);
		
		// The splat starts one unit behind the player and 0.01 above the player's pivot height.
		GameObject playerHitGroundEffect = (GameObject)Instantiate( DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_BLOOD_GROUND_PLAYER_SPLATE), m_cashedTrans.position - m_cashedTrans.forward + new Vector3(0,0.01f,0), Quaternion.identity);
		
		if(InEnemyTransform != null)
		{
			// Vector from enemy to player, not normalized. An enemy at (0,0,0) and the player at
			// (2,0,0) give (2,0,0), which moves the splat 2.5 units further out and faces it away
			// from the enemy.
			Vector3 playerToEnemyDirection = m_cashedTrans.position - InEnemyTransform.position ;
			
			playerHitGroundEffect.transform.position = playerHitGroundEffect.transform.position + playerToEnemyDirection *1.25f;
			playerHitGroundEffect.transform.parent = this.transform.parent;
			playerHitGroundEffect.transform.forward = playerToEnemyDirection;

			EnemyAIBase InEnemyBase = InEnemyTransform.GetComponent<EnemyAIBase>();

			if( InEnemyBase != null )
			{
				// Only a boss or a GORDO pushes the player back, along the normalized direction.
				if(InEnemyBase.m_bBossMonster || InEnemyBase.m_EnemyType == EnemyType.GORDO)
				{
					DamageShockSlip(playerToEnemyDirection.normalized);
				}
			}
		}
		
		if( iRandom > 50)
		{
			// Integer Range(0, 45) yields 0 to 44 degrees.
			playerHitGroundEffect.transform.Rotate( new Vector3(0, UnityEngine.Random.Range( 0, 45), 0));
			playerHitGroundEffect.transform.localScale = new Vector3(1, 1, 1);
		}
		else
		{
			playerHitGroundEffect.transform.Rotate( new Vector3(0, -UnityEngine.Random.Range( 0, 45), 0));
			playerHitGroundEffect.transform.localScale = new Vector3(-1, 1, 1);
		}
		
		playerHitGroundEffect.SetActive(true);
	}		
	
	/// <summary>
	/// character motion
	/// </summary>
	/// <returns>The IE on cone motion.</returns>
	private IEnumerator IEOnConeMotion()
	{
		// The first clone is frozen 0.3 seconds into atk01 with speed 0, its Bip01 child is hidden
		// and its DHPlayerEquiptmentClone is disabled.
		m_RunAttackFX.SetActive(true);
		
		GameObject playerClone = (GameObject)Instantiate(m_PlayerClone, m_cashedTrans.position,m_cashedTrans.rotation);
		playerClone.transform.parent = m_cashedTrans.parent; //Instantiate Place the move to succumb to a universal storage 
		playerClone.transform.localScale = m_cashedTrans.localScale;
		
		foreach(Transform tra in playerClone.transform)
		{
			if(tra.name == "Bip01")
			{
				tra.gameObject.SetActive(false);
				break;
			}
		}
		
		playerClone.animation.Play("atk01");
		
		playerClone.animation["atk01"].time = 0.3f;
		playerClone.animation["atk01"].speed = 0.0f;	
		
		playerClone.GetComponent<DHPlayerEquiptmentClone>().enabled = false;
		
		yield return new WaitForSeconds(0.25f);
		
		
		// The second clone is copied from the first clone, not from the prefab, then replays atk01
		// from the start at double speed.
		GameObject playerClone1 = (GameObject)Instantiate(playerClone, m_cashedTrans.position,m_cashedTrans.rotation);
		
		playerClone1.transform.parent = m_cashedTrans.parent; //Instantiate Place the move to succumb to a universal storage 
		playerClone1.transform.localScale = m_cashedTrans.localScale;
		
		playerClone1.animation.Play("atk01");
		
		
		playerClone1.animation["atk01"].speed = 2.0f;	
		
		yield return new WaitForSeconds(0.25f);
		
		m_RunAttackFX.SetActive(false);
		
		// Both clones and the run effect last about half a second in all; these calls go to
		// UnityEngine.Object.Destroy.
		Destroy(playerClone);
		Destroy(playerClone1);
	}
	
	/// <summary>
	/// character motion test
	/// </summary>
	public void OnCloneMotion()
	{	
		StartCoroutine("IEOnConeMotion");
	}
	
	/// <summary>
	/// on stun start.
	/// </summary>
	public void OnStunStart()
	{
		// A stun during an active one is ignored; the flag is set here, before the coroutine
		// starts, so a repeat call in the same frame is refused too.
		if( m_bStunWorking)
		{
			return;
		}
		if(!m_bStunWorking)
		{
			m_bStunWorking = true;
		}
	
		StartCoroutine("EIStunStart");
	}
	
	/// <summary>
	/// on stun start.
	/// </summary>
	private IEnumerator EIStunStart()
	{
		// The stun effect sits two units above the player and follows it as a child; its deadTime
		// is set to 3.
		GameObject obj = (GameObject)Instantiate(DHUIScene.DungeonManager.m_PoolManager.GetObjectList(eID.FX_STUN) , m_cashedTrans.position , Quaternion.identity);			
		obj.transform.parent = m_cashedTrans;
		obj.transform.localRotation = Quaternion.identity;
		obj.transform.localPosition = new Vector3(0,2.0f,0);
		
		obj.GetComponent<DeadTime>().deadTime = 3;
		obj.SetActive(true);
		
		yield return new WaitForEndOfFrame();
		
		// Other systems learn of the stun one frame after the effect appears.
		DungeonDLL.DHNotificationCenter.instance.PostNotification("OnMessageToPlayer", (object)eID.PLAYER_STUN_START );		
		
		//Animation setting
		m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.RUN);
		// Seven movement and attack animations run at half speed for 4.5 seconds, then return to
		// 1.0.
		m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_LAND_TREMOR_SKILL);
		m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_WHIRLWIND_START);
		m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_WHIRLWINDING);
		m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATTACK_SD_DASH);
		m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ROLL);
		m_AnimationPlay.SetAnimSpeed(0.5f, AnimationID.ATK01);
		
		//4.5 time stun
		yield return new WaitForSeconds(4.5f);
		
		
		//Animation setting
		m_AnimationPlay.SetAnimSpeed(1.0f, AnimationID.RUN);
		m_AnimationPlay.SetAnimSpeed(1.0f, AnimationID.ATTACK_LAND_TREMOR_SKILL);
		m_AnimationPlay.SetAnimSpeed(1.0f, AnimationID.ATTACK_WHIRLWIND_START);
		m_AnimationPlay.SetAnimSpeed(1.0f, AnimationID.ATTACK_WHIRLWINDING);
		m_AnimationPlay.SetAnimSpeed(1.0f, AnimationID.ATTACK_SD_DASH);
		m_AnimationPlay.SetAnimSpeed(1.0f, AnimationID.ROLL);
		m_AnimationPlay.SetAnimSpeed(1.0f, AnimationID.ATK01);
		
		// Clearing the flag lets OnStunStart accept the next stun.
		m_bStunWorking = false;
	}
}
