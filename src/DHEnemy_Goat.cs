/*
 * Drives the goat enemy: it reads its stats from balance tables and player prefs, sets up shaders,
 * a trigger capsule, a NavMeshAgent and a health gauge, and then runs one coroutine per
 * EnemyState. Each state coroutine loops once per frame while eCurrentState still matches and then
 * calls NextState. IDLE_STATE and FOLLOWING_STATE compare squared distances to the focus target
 * against the range fields to pick ATTACKING, FOLLOWING or IDLE. SetInArea and m_bHitBlinkWoking
 * decide which shader OnBlink applies, and SetDestroy, guarded by isPassAleady, ends in
 * DIE_STAND_STATE, which destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHEnemy_Goat : EnemyAIBase
{
	public Transform m_DisSolvPosition;

    private float distToGround;
	/// <summary>
	/// Squared distance beyond which a following goat goes back to idle. SetLevel sets it to 500
	/// (about 22.4 units) and SetOption's boss zone case sets it to 40 (about 6.3 units).
	/// </summary>
	private float _moveDistanceSquared = 20f;
	/// <summary>
	/// Squared distance inside which an idle goat starts following; SetLevel's 80 is about 8.9
	/// units.
	/// </summary>
	private float _idleDistanceSquared = 20f;
	public float firingAngle = 45.0f;
	public float gravity = 8.0f;
    private int nCountHit=0;
    /// <summary>
    /// Backing field of m_bFinishWork.
    /// </summary>
    private bool bFinish = false;

	public override void SetLevel()
	{
		this.m_bPlayerDie = false;
		this._moveDistanceSquared = 500f;
		this._idleDistanceSquared = 80f;
		// A squared attack range of 3 means the target must be within about 1.73 units.
		this._minAttackEffectRangeSquared = 3f;
		
		// The shaders are looked up before the OnBlink call below, because OnBlink assigns them to
		// the materials.
		this.originshader = Shader.Find("Mobile/Bumped Diffuse");
		this.Blinkshader = Shader.Find("Character/Ghost Shader");
		this.OutLineshader = Shader.Find("DungenHunter/RimLighting/Bumped");
		this.DisolveShader = Shader.Find("LansaDex/DisSolve");
		if (null == this.objSkinMeshRender)
		{
			// Falls back to the child named "Base HumanPelvis", whose renderer materials OnBlink
			// and OnChangeMount change.
			this.objSkinMeshRender = this.transform.Find("Base HumanPelvis");
		}
		this.OnBlink(false, 0);
		this.enemydLayer = LayerMask.NameToLayer("Enemy");
		this.PlayerdLayer = LayerMask.NameToLayer("Player");
		this.m_bHIted = false;
		this.isEnemyDie = false;
	}

	/// <summary>
	/// While m_bHitBlinkWoking is true every call returns at once, so a blink stays until something
	/// clears the flag. The flag is set only inside the material loop, so a renderer with no
	/// materials never sets it.
	/// </summary>
	protected override void OnBlink(bool Blink, int id)
	{
		if (null == this.objSkinMeshRender)
		{
			return;
		}
		if (this.m_bHitBlinkWoking)
		{
			return;
		}
		if (Blink)
		{
			foreach (Material material in this.objSkinMeshRender.renderer.materials)
			{
				material.shader = this.Blinkshader;
				material.SetColor("_RimColor", new Color(1f, 1f, 1f, 0f));
				material.SetFloat("_Brightness", 3f);
				material.SetFloat("_RimPower", 0.2f);
				this.m_bHitBlinkWoking = true;
			}
		}
		else
		{
			foreach (Material material2 in this.objSkinMeshRender.renderer.materials)
			{
				// When not blinking, the outline shader goes only on enemies inside the attack
				// area. Other enemies get the original shader back with specular values.
				if (this.m_isInArea)
				{
					material2.shader = this.OutLineshader;
					material2.SetColor("_RimColor", new Color(1f, 0f, 0f, 1f));
					material2.SetFloat("_RimPower", 1.5f);
				}
				else
				{
					material2.shader = this.originshader;
					material2.SetFloat("Shininess", 0.6f);
					material2.SetColor("_SpecColor", new Color(0f, 0f, 0f, 1f));
				}
			}
		}
	}

	public override void AddAnimation()
	{
		// Must run before any state coroutine, since they all play animations through
		// m_Enmeynimation.
		this.m_Enmeynimation = base.GetComponent<DHEnemyAnimation>();
		this.m_EnemyType = this.m_Enmeynimation.m_EnemyType;
	}

	public override void Initialize()
	{
		this.m_bHitBlinkWoking = false;
	}

	protected override void SetCSV()
	{
		if (DHGlobal.Instance.g_eGameMode == eGameMode.SINGLE_BOSS_RAID)
		{
			// In boss raid mode the game level is replaced before the balance lookups below.
			DHGlobal.Instance.m_iGameLevel = DHUtility.GetBossLevel();
		}
		int Atk = DHGameBalance.GetAtkLv();
		int Def = DHGameBalance.GetDefLv();
		int HP = DHGameBalance.GetHpLevel();
		int EXP = DHGameBalance.GetEXP();
		// Chapter defaults to 0 when the key is missing; Crack of Time uses the highest chapter
		// instead of the current one.
		int cur_chapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		
		if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			cur_chapter = TPlayerPrefs.GetInt("max_chap_lv", 0);
		}
		// HP is the chapter bonus plus the level HP plus the slider bonus. Crack of Time then adds
		// 30%, so 1000 becomes 1300.
		this.enemy_hp = (float)DHGameBalance.GetAddHPByChapter_Monster(cur_chapter, MONSTER.GOAT) + (float)HP + this.AddHP_By_Slider;
		if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			this.enemy_hp = this.enemy_hp + this.enemy_hp * 0.3f;
		}
		this.fOrinAtkDmgByEnemy = (float)DHGameBalance.GetAddAtkByChapter_Monster(cur_chapter, MONSTER.GOAT) + (float)Atk + this.AddATK_By_Slider;
		this.fEnemyDef = (float)DHGameBalance.GetAddDefByChapter_Monster(cur_chapter, MONSTER.GOAT) + (float)Def + this.AddDef_By_Slider;
		// Coin and experience rewards come from row 6 of the monster table, with hard or normal
		// experience chosen by m_bHardMode.
		this.nCoin_Bunus = DHGlobal.s_ScriptCSVPool.MonsterTable[6].rewardcoin;
		if (DHGlobal.Instance.m_bHardMode)
		{
			this.iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[6].hard_exp + EXP;
		}
		else
		{
			this.iEnemyExpToPlayer = DHGlobal.s_ScriptCSVPool.MonsterTable[6].normal_exp + EXP;
		}
		this.fAttackDemageByEnemy = DHCharacterInfo.fEnemyAtk((float)this.fOrinAtkDmgByEnemy);
		this.fAtkDemagePetByEnemy = DHPetInfo.fEnemyAtkPet((float)this.fOrinAtkDmgByEnemy);
		// Crack of Time gives no experience, whatever the mode branch above chose.
		if (DHGlobal.Instance.g_eGameMode == eGameMode.CRACK_OF_TIME)
		{
			this.iEnemyExpToPlayer = 0;
		}
		this.ForTest();
	}

	public override void InitialFindScript()
	{
		this.isPassAleady = false;
		// Reuses an existing agent or adds one, then sets its avoidance priority, speed and
		// stopping distance.
		this.agent = (NavMeshAgent)base.GetComponent("NavMeshAgent");
		if (this.agent == null)
		{
			base.gameObject.AddComponent<NavMeshAgent>();
			this.agent = (NavMeshAgent)base.GetComponent("NavMeshAgent");
		}
		this.agent.avoidancePriority = 70;
		this.agent.speed = 2.1f;
		this.agent.stoppingDistance = 0.5f;
	}

	public override void AddEvent()
	{
		if (this.m_DHDungeonPoolManager == null)
		{
			this.m_DHDungeonPoolManager = DHUIScene.DungeonManager.m_PoolManager;
		}
		// These subscriptions are removed in OnDestroy with the same handlers, so both lists must
		// be changed together.
		base.OnEventSound += new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy += new DHControlBase.eIDDelegate(OnEventEnemy);
	}

	public override void SetOption(EnemyOption InEnemyOption)
	{
		if (InEnemyOption == EnemyOption.BOSS_ZONE)
		{
			// If SetLevel runs after this, it puts the value back to 500.
			this._moveDistanceSquared = 40f;
		}
	}

	private void OnDestroy()
	{
		UnityEngine.Object.Destroy(this.m_Gauge);
		this.m_Gauge = null;
		this.m_DHDungeonPoolManager = null;
		base.OnEventSound -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_SoundManager.OnEventSound);
		DHUIScene.DungeonManager.m_PlayerController.OnEventEnemy -= new DHControlBase.eIDDelegate(OnEventEnemy);
		this.GetHitedMessage -= new EnemyAIBase.eIDDelegate(DHUIScene.DungeonManager.m_PlayerController.GetHitedMessage);
	}

	public override void AddCollider()
	{
		base.gameObject.AddComponent<CapsuleCollider>().center = new Vector3(0f, 1.25f, 0f);
		base.gameObject.GetComponent<CapsuleCollider>().radius = 0.5f;
		base.gameObject.GetComponent<CapsuleCollider>().height = 3.8f;
		base.gameObject.GetComponent<CapsuleCollider>().isTrigger = true;
		// Half the collider's world-space height, taken right after the capsule is configured.
		this.distToGround = base.collider.bounds.extents.y;
	}

	public override void AddGaugeBar()
	{
		this.m_Gauge = (GameObject)UnityEngine.Object.Instantiate(PNGResourceLoader.GetPrefab("Enemy/enemygauge"), Vector3.zero, Quaternion.identity);
		this.scriptEnemyGauge = this.m_Gauge.GetComponent<EnemyGauge>();
		this.m_Gauge.GetComponent<EnemyGauge>().SetAddPosition(base.transform);
		this.m_Gauge.transform.localScale = Vector3.one;
		// The gauge starts hidden; OnDestroy destroys it.
		this.m_Gauge.gameObject.SetActive(false);
	}

	private IEnumerator APPEAR_STATE()
	{
		this.SetInArea(false);
		float fDelayTime = 1.25f;
		while (this.eCurrentState == EnemyState.APPEAR)
		{
			this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.APPEAR);
			// The loop repeats every 1.25 s only while the state is still APPEAR.
			this.SetNextState(EnemyState.IDLE, 3);
			yield return new WaitForSeconds(fDelayTime);
		}
		this.NextState();
		yield break;
	}

	private IEnumerator IDLE_STATE()
	{
		this.SetInArea(false);
		if (base.rigidbody != null)
		{
			// Physics is switched off while idle and switched back on in FOLLOWING_STATE.
			base.rigidbody.useGravity = false;
			base.rigidbody.Sleep();
		}
		yield return new WaitForEndOfFrame();

        int irnd = Random.Range(0, 100);
        // Values 0 to 49 of 0 to 99 play the idle sound, a 50% chance.
        if (irnd < 50)
        {
			base.OnEventSound(base.gameObject, eID.GOAT_IDLE_B);
        }

		while (this.eCurrentState == EnemyState.IDLE)
		{
			this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			if (!this.m_bPlayerDie)
			{
				float sqrMagnitude = (this.OnFocusTransform(SubWarriorFocusState.IDLE_STATE).position - this.m_Transform.position).sqrMagnitude;
				// Attack range is tested first, so a squared distance of 2 attacks, 50 follows and
				// 100 stays idle.
				if (sqrMagnitude < this._minAttackEffectRangeSquared)
				{
					this.SetNextState(EnemyState.ATTACKING, 12);
				}
				else if (sqrMagnitude < this._idleDistanceSquared)
				{
					this.SetNextState(EnemyState.FOLLOWING, 4);
				}
			}
			yield return new WaitForEndOfFrame();
		}
		this.NextState();
		yield break;
	}
	protected override IEnumerator BOSS_SHOW_STATE()
	{
		while (this.eCurrentState == EnemyState.BOSS_SHOW)
		{
			if (this.agent != null)
			{
				// The agent is stopped every frame, and this state never calls NextState itself.
				this.agent.Stop(true);
			}
			this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.IDLE);
			yield return new WaitForEndOfFrame();
		}
		yield break;
	}

	private IEnumerator FOLLOWING_STATE()
	{
		this.SetInArea(false);
		if (base.rigidbody != null)
		{
			base.rigidbody.WakeUp();
			base.rigidbody.useGravity = true;
			base.rigidbody.isKinematic = false;
			// While following, the capsule stops being a trigger so the body collides with the
			// world.
			base.GetComponent<CapsuleCollider>().isTrigger = false;
		}
		// The attack and the boss show stop the agent, and only Resume lets it move again.
		if (!this.m_bCurrentDie() && this.agent.enabled)
		{
			this.agent.Resume();
		}
		yield return new WaitForEndOfFrame();
		while (this.eCurrentState == EnemyState.FOLLOWING)
		{
			this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.MOVE);
			Vector3 vector = this.OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position - this.m_Transform.position;
			float sqrMagnitude = vector.sqrMagnitude;
			if (this.agent.enabled && this.agent.enabled)
			{
				this.agent.SetDestination(this.OnFocusTransform(SubWarriorFocusState.FOLLOW_STATE).position);
			}
			// With the default 500, a squared distance of 600 returns to idle and 2 starts an
			// attack.
			if (sqrMagnitude > this._moveDistanceSquared)
			{
				this.SetNextState(EnemyState.IDLE, 5);
			}
			else if (sqrMagnitude < this._minAttackEffectRangeSquared)
			{
				this.SetNextState(EnemyState.ATTACKING, 6);
			}
			yield return new WaitForEndOfFrame();
		}
		this.NextState();
		yield break;
	}

	private IEnumerator OnBlinkTime()
	{
		this.OnBlink(true, 60);
		yield return new WaitForSeconds(0.25f);
		// The flag is cleared first, because otherwise OnBlink's guard would ignore the restore
		// call.
		this.m_bHitBlinkWoking = false;
		this.OnBlink(false, 60);
		yield break;
	}

	private IEnumerator DIE_STAND_STATE()
	{
		if (!base.collider.enabled)
		{
			// With the collider disabled it waits one frame, then carries on with the death
			// sequence.
			yield return null;
		}

		this.OnBlink(true, 3);
		this.isEnemyDie = true;
		this.agent.enabled = false;
		base.GetComponent<CapsuleCollider>().enabled = false;
		// The agent and capsule are disabled first so the dying goat no longer moves or collides.
		base.OnEventSound(base.gameObject, eID.MONSTER_DIE);

		this.OnBlink(false, 4);
		this.OnDieGroundFX();
		this.OnDieSkeleton_Explde();

		this.GetHitedMessage(base.gameObject, eID.MONSTER_DIE);
		this.OnGoundOff();
		this.OnBonus();

		// Destroying the object runs OnDestroy, which removes the gauge and the event handlers.
		UnityEngine.Object.Destroy(base.gameObject);

		yield break;
	}

	private IEnumerator ATTACKING_STATE()
	{
		// The body runs only when m_bHIted is false. The loop sets it true each frame and clears
		// it on exit, so an entry made while an attack is running does nothing.
		if (!this.m_bHIted)
		{
			this.SetInArea(true);
			if (this.agent.enabled)
			{
				this.agent.Stop();
			}
			if (base.rigidbody != null)
			{
				base.rigidbody.useGravity = false;
				base.rigidbody.Sleep();
			}
			if (base.collider != null)
			{
				base.collider.isTrigger = true;
			}
			while (this.eCurrentState == EnemyState.ATTACKING)
			{
				if (this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) && (this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE).position - this.m_Transform.position).sqrMagnitude < this._minAttackEffectRangeSquared)
				{
					// In range, ATTACK01 is restarted each time it ends.
					if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
					{
						this.m_Enmeynimation.EnemyAnimation(EnemeyAnimtionID.ATTACK01);
					}
				}
				else if (!this.m_Enmeynimation.isPlayingNow(EnemeyAnimtionID.ATTACK01))
				{
					// Out of range, the state changes only once ATTACK01 has finished: to
					// FOLLOWING if there is a focus target, otherwise to IDLE.
					this.eCurrentState = (this.OnFocusTransform(SubWarriorFocusState.ATTACKING_STATE) ? EnemyState.FOLLOWING : EnemyState.IDLE);
					this.m_Enmeynimation.SetFullCurrentAnimatoin(0f);
				}
				this.m_bHIted = true;
				yield return new WaitForEndOfFrame();
			}
			this.m_bHIted = false;
			this.NextState();
		}
		yield break;
	}

	public void OnEnemyHitPlayerSkill()
	{
        // 사운드
        int irnd = Random.Range(0, 100);
        // Values 51 to 99 pass each test, so each gate has a 49% chance. ATK_A plays about 24% of
        // the time, ATK_B about 25%, and otherwise no sound plays.
        if (irnd > 50)
        {
            irnd = Random.Range(0, 100);
            if (irnd > 50)
            {
                base.OnEventSound(base.gameObject, eID.GOAT_ATK_A);
            }
            else
            {
                base.OnEventSound(base.gameObject, eID.GOAT_ATK_B);
            }
        }

		this.OnEnemyHitUs(eID.PLAYER_HITED_BY_ENEMY, false);
	}

	protected override void OnInsideHited_FX()
	{
		base.OnEventSound(base.gameObject, eID.PLAYER_HITED_BY_ENEMY);
	}

	private bool OnChangeMount(float fValue)
	{
		foreach (Material material in this.objSkinMeshRender.renderer.materials)
		{
			material.SetFloat("_Amount", fValue);
		}
		// Returns true while the dissolve amount is below 1.
		return 1.0 > (double)fValue;
	}

	private void OnRidbody()
	{
	}

	private void Update()
	{
	}

	private void LateUpdate()
	{
		// Turning toward the target happens after Update, once per frame.
		base.LookAtTarget();
	}

	public void SetDestroy(Transform Inplayer, GameObject InBlood)
	{
		// isPassAleady makes repeated calls do nothing; InitialFindScript resets it.
		if (this.isPassAleady)
		{
			return;
		}
		
		this.isPassAleady = true;
		GameObject blood = (GameObject)UnityEngine.Object.Instantiate(InBlood, base.transform.position + new Vector3(0f, 0.5f, 0f), Quaternion.identity);
		// The blood object goes under this enemy's parent, so destroying the goat does not destroy
		// it.
		blood.transform.parent = this.m_Transform.parent;
		this.SetNextState(EnemyState.DIE_STAND, 13);
		this.NextState();
	}

	protected override IEnumerator SimulateProjectile()
	{
		yield return null;
	}

	public void SetDestroyFinish()
	{
		
	}

	private IEnumerator OnDieAnimation(Transform Inplayer, GameObject InBlood)
	{
		yield return new WaitForEndOfFrame();
		yield break;
	}

    public bool m_bFinishWork
    {
		get
		{
        	return bFinish;
		}
		set
		{
			this.bFinish = value;
		}
        
    }

    public int GetCount()
    {
        // Returns the hit count kept by the base class.
        return this.HitedCount;
    }
}
