/*
 * Computes the player's combat stats and per-hit damage, all held as static state. UpdateAbility
 * builds the public fields from several sources: per-slot equipment values from TPlayerPrefs, the
 * level row of the CSV warrior table, and passive-skill ratios from ObscuredPrefs. It then writes
 * the main totals back under "W_Total" keys and caches the four active-skill levels. PlayerDef and
 * AtkEnemy turn fDef, fAtk and fAtkSpeed_100 into damage using a random defence ratio, and each
 * calls UpdateAbility first when its stat is not positive; both share fMinus with
 * getMidDefenceRatio for their retry loops. The g_ getters reread the stored totals and add the
 * current pet's percentage bonus, so they reflect the last UpdateAbility call.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;

public class DHCharacterInfo
{
	/// <summary>
	/// Hold the last results returned by AtkEnemy and PlayerDef respectively.
	/// </summary>
	public static float fWorkingAtk = 0.0f;
	public static float fWorkingDef = 0.0f;

	/// <summary>
	/// Cache written by g_fGetHealth before its int truncation.
	/// </summary>
	static float fTotalHealth = 0f;

	//===============================Player Ability Value==================================
	//플레이어 최종 능력치 
	public static float fAtk = 0.0f;
	public static float fDef = 0.0f;
	public static float fHealth = 0.0f;
	public static float fGetBackHp = 0.0f;
	public static float fCriticalDamage = 0.0f;
	public static float fCriticalRatio = 0.0f;
	public static float fGetBackMP = 0.0f;

	public static float fIce = 0.0f;
	public static float fPoison = 0.0f;
	public static float fFire = 0.0f;
	/// <summary>
	/// Table, equipment and passive move speed added together, capped at 8 by UpdateAbility.
	/// </summary>
	public static float fPlayerMoveSpeed =0f;
	//============================
	
	//액티브 스킬 엘이블
	static ObscuredInt skill1_LandTremorLv 		= 0;
	/// <summary>
	/// All four levels are loaded at the end of UpdateAbility and read by AtkEnemyBySkill; they
	/// stay 0 until UpdateAbility has run.
	/// </summary>
	static ObscuredInt skill2_WhirlWindLv 		= 0;
	static ObscuredInt skill3_SD_StunLv 		= 0;
	static ObscuredInt skill4_Roll 				= 0;

	//패시브 추가 능력치 계산용
	public static float fCalculatePsv = 0;
	/// <summary>
	/// Set in UpdateAbility: fCalculatePsv is the weapon-slot attack times the attack passive
	/// percent, fCalculateCrtiDmgPsv the floored critical-damage bonus, and fCalculateCrtiMpPsv the
	/// flat MP passive value.
	/// </summary>
	public static float fCalculateDefPsv = 0;
	public static float fCalculateHpPsv = 0;
	public static float fCalculateSpeedPsv = 0;
	public static float fCalculateCrtiRatioPsv = 0;
	public static float fCalculateCrtiDmgPsv = 0;
	public static float fCalculateCrtiMpPsv = 0;

	
	//방어력 계산 랜덤 퍼센트
	public static float DEFENCE_RATIO_MIN = 0.06f;
	/// <summary>
	/// UpdateAbility overwrites MIN and MAX according to the last cleared chapter; MID only serves
	/// as the starting upper bound in getMidDefenceRatio.
	/// </summary>
	public static float DEFENCE_RATIO_MID = 0.13f;
	public static float DEFENCE_RATIO_MAX = 0.25f;

	public static float fAtkSpeedByParts = 0.0f;
	public static float fMoveSpeed= 0.0f; //일바 이동 
	/// <summary>
	/// Attack-speed multiplier used by AtkEnemy; it is 1.0 until UpdateAbility sets it to 1.0 plus
	/// equipment attack speed, capped at 1.5.
	/// </summary>
	public static float fAtkSpeed_100 = 1.0f;
	public static float fMoveSpeedByParts = 0f;
	public static float fMoveSpeedByPassive = 0;
	
	
	//맞은 상대방의 공격력을 반환함
	public static float fEnemyAtk(float InEnemyAtkAbility)
	{
		// Only negative input is replaced, so -3 returns 0.25 while 0 returns 0.
		if(InEnemyAtkAbility < 0)
		{
			InEnemyAtkAbility = 0.25f;
		}
		return InEnemyAtkAbility;
	}
	
	/// <summary>
	/// Set when getMidDefenceRatio's range collapses to DEFENCE_RATIO_MIN; it is reset together
	/// with fMinus at the start of PlayerDef and AtkEnemy.
	/// </summary>
	private static bool m_bFinish = false;
	private static float getDefenceRatio()
	{
		// Unity's float Random.Range includes both ends, so the ratio lies in [MIN, MAX]; the
		// format and parse pair rounds it to three decimals, e.g. 0.1837 becomes 0.184.
		float fValue = Random.Range(DEFENCE_RATIO_MIN, DEFENCE_RATIO_MAX);
		string strValue = string.Format("{0:F3}", fValue);
		fValue = float.Parse(strValue);
		return fValue;
		
	}
	private static float getMidDefenceRatio()
	{
		//해당 수치 이상 넘지 않도록
		float fValue = DEFENCE_RATIO_MID - fMinus;
		// If the bound falls below MIN the range collapses. With chapter 1 settings MIN is 0.21,
		// so 0.12 is replaced and the result is always 0.21; with MIN 0.06 the draw comes from
		// [0.06, 0.12].
		if(DEFENCE_RATIO_MIN > fValue)
		{
			fValue = DEFENCE_RATIO_MIN;
			m_bFinish = true;
		}
		
		float fRandValue = Random.Range(DEFENCE_RATIO_MIN, fValue);
		string strValue = string.Format("{0:F3}", fRandValue);
		fRandValue = float.Parse(strValue);
		
		
		return fRandValue;
	}
	
	
	/// <summary>
	/// Returns the damage the player takes: the enemy attack minus fDef times a random ratio, with
	/// that defence raised by 10% when g_bCheckDef10Up is set. Example: attack 100, fDef 200 and
	/// ratio 0.2 give 100 - 40 = 60, or 56 with the flag.
	/// </summary>
	public static float PlayerDef(float InenemyAtakAblity =1, bool InThisis_AI=false)
	{
		m_bFinish = false;
		fMinus=0.0f;
		// 최종 계산된 1차 방어력계산값이 0보다 &= 이하일경우, 최소한의 데미지는 받아야함. 방어율이 낮아지면서 최소치의 데미지는 1 이상이여야 한다.
		float fResult = 0;
		float fEnAtk = InenemyAtakAblity;
		
		// Builds the stats lazily when fDef is not positive; if fDef is still 0 afterwards, this
		// recomputation repeats on every hit.
		if(fDef <= 0)
			UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
		
		float fBase_DEf = 0;
		fBase_DEf  = fDef * getDefenceRatio();
		if(SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up)
		{
			fResult = fEnAtk - (fBase_DEf + fBase_DEf*0.1f);		
		}
		else
		{
			fResult = fEnAtk - (fBase_DEf);		
		}
		
		//1차 0보다 이하일경우
		if(fResult <=0)
		{
			// Retries up to six times with the mid ratio, whose range tops out below MID; fMinus
			// is set back to 0.01 rather than raised, so every try draws from the same range.
			fMinus = 0.01f;
			for(int InCount =0; InCount<6; InCount++)
			{
				fBase_DEf  = fDef * getMidDefenceRatio();
				if(SingltonBase<DHGlobal>.Instance.g_bCheckDef10Up)
				{
					fResult = fEnAtk - (fBase_DEf + fBase_DEf*0.1f);
				}
				else
				{
					fResult = fEnAtk - (fBase_DEf);
				}
				if(fResult > 0)
				{
					break;
				}
				fMinus = 0.01f;
			}
			// The 10% is added whatever the sign: 5 becomes 5.5, while -10 becomes -11 and still
			// reaches the fallback below.
			fResult +=  (fResult*0.1f);
			
			//방어율도 안되는경우
			if(fResult <= 0)
			{
				// Fallback damage lies between 1.5 and 3.5.
				float fMinDef=Random.Range(1.0f, 3.0f);
				fResult =0.5f + fMinDef;
			}
		}
		
		
		//펫 버프 처리
		if(SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			// The pet's DefUpToPlayer is a percentage cut applied after every other step,
			// including the fallback: 60 with 20 becomes 48.
			fResult -=fResult*0.01f*SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].DefUpToPlayer;
		}
		
		fWorkingDef = fResult;
		
		return fResult;
	}
	
	
	//fdef를 변수로 상대에게 줌
	public static float AtkEnemy(float InEnemyDefAbility = 1)
	{
		// Returns damage dealt to an enemy with the given defence: (fAtk - ratio × defence) ×
		// fAtkSpeed_100. Example: fAtk 100, defence 50, ratio 0.2 and speed 1.2 give (100 - 10) ×
		// 1.2 = 108. Both values are reset so that an earlier call's narrowed range does not carry
		// over.
		fMinus = 0.0f;
		m_bFinish = false;
		
		//default 사이즈로 하는것은 맞고 안맞고 구분을 위해서
		// 최종 계산된 1차 방어력계산값이 0보다 &= 이하일경우, 최소한의 데미지는 받아야함. 방어율이 낮아지면서 최소치의 데미지는 1 이상이여야 한다.
		float fResult = 1.0f;
		
		if(fAtk <= 0)
			UpdateAbility(DHGlobal.g_CurrentPlayerIndex, true);
		
		float fEnDf = getDefenceRatio() * InEnemyDefAbility;
		fResult = fAtk - (fEnDf);
		fResult = fAtkSpeed_100*(fResult);
		
		
		//1차 0보다 이하일경우
		if(fResult <=0)
		{
			// Placeholder only; the loop overwrites it.
			fResult =1.0f;
			float fEnDf_Mid = 0;
			fMinus = 0.01f;
			for(int InCount =0; InCount<6; InCount++)
			{
				fEnDf_Mid = getMidDefenceRatio() * InEnemyDefAbility;
				fResult = fAtk - (fEnDf_Mid);
				fResult = fAtkSpeed_100*(fResult);
				if(fResult > 0)
					break;
				// fMinus grows after each failed try, so the top of the mid range falls 0.12, 0.11
				// … 0.07 over six tries, or until it meets MIN.
				fMinus+=0.01f;
				Debug.Log("fMinus>>>>" + fMinus);
			}
			
			//방어율도 안되는경우
			if(fResult <= 0)
			{
				// Fallback damage is 1.0 before the bonuses below.
				fResult = 1.0f;
			}
		}
		if(SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up)
		{
			// This bonus comes after the fallback, so the minimum becomes 1.1 when the flag is
			// set.
			fResult +=  fResult*0.1f;
			Debug.Log("공격력 증가 :" + fResult);
		}
		
		
		
		
		//펫 버프 처리
		if(SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			// The pet's AtkUpToPlayer is a percentage increase: 108 with 10 becomes 118.8.
			fResult +=fResult*0.01f*SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].AtkUpToPlayer;
		}
		
		
		
		fWorkingAtk = fResult;
		
		return fResult;
	}
	
	
	
	
	/// <summary>
	/// PlayerPrefs Get테이블에서 값을 가져왔다가 펫 관련 수치 변경 범위 때문에 다시 가져옴
	/// </summary>
	/// <returns>The get health.</returns>

	public static int g_fGetHealth()
	{
		// Reads the total saved by UpdateAbility, so the value only changes after that method runs
		// again.
		fTotalHealth = TPlayerPrefs.GetFloat("W_TotalHealth");
		
		//펫 정보 가져와서 처리함
		if(SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			// The pet's HPUpToPlayer adds a percentage: 500 with 10 gives 550, and the cast then
			// truncates any fraction.
			fTotalHealth = TPlayerPrefs.GetFloat("W_TotalHealth") + TPlayerPrefs.GetFloat("W_TotalHealth") * (0.01f*SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].HPUpToPlayer);
			
		}
		return (int)fTotalHealth;

	}
	
	
	
	
	/// <summary>
	/// PlayerPrefs Get테이블에서 값을 가져왔다가 펫 관련 수치 변경 범위 때문에 다시 가져옴
	/// </summary>
	/// <returns>The get atk.</returns>
	public static float g_gfGetAtk()
	{
		float fResult = 0;
		fResult = TPlayerPrefs.GetFloat("W_TotalAtk");
		
		//펫 정보 가져와서 처리함
		if(SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			// Same percentage scheme as health, using AtkUpToPlayer, but with no truncation.
			fResult = TPlayerPrefs.GetFloat("W_TotalAtk") + TPlayerPrefs.GetFloat("W_TotalAtk") * (0.01f*SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].AtkUpToPlayer);
		}
		return fResult;
	}
	
	
	
	
	
	/// <summary>
	/// PlayerPrefs Get테이블에서 값을 가져왔다가 펫 관련 수치 변경 범위 때문에 다시 가져옴
	/// </summary>
	/// <returns>The get def.</returns>
	public static float g_gfGetDef()
	{
		float fResult = 0;
		fResult = TPlayerPrefs.GetFloat("W_TotalDef");
		
		//펫 정보 가져와서 처리함
		if(SingltonBase<DHGlobal>.Instance.g_bPetJoin)
		{
			// Same scheme using DefUpToPlayer, applied here as an increase to stored defence.
			fResult = TPlayerPrefs.GetFloat("W_TotalDef") + TPlayerPrefs.GetFloat("W_TotalDef") * (0.01f*SingltonBase<DHGlobal>.Instance.PetStoreSlot[SingltonBase<DHGlobal>.Instance.g_PetCurentIndex].DefUpToPlayer);
		}
		return fResult;
	}
	
	
	
	//===========Skill=====================================
	public static float AtkEnemyBySkill(float InPlayerDemage, HIT_TYPE Inhit_type= HIT_TYPE.eUSE_TREMOR_SKILL)
	{
		// Skill damage ignores enemy defence: the input times the GetDamage value divided by 100,
		// using the skill level cached by UpdateAbility. For example, 200 with a value of 150
		// gives 300. An unlisted hit type keeps fRatio at 1, which yields 1% of the input.
		float fResult = 1.0f;
		float fRatio = 1f;
		
		switch(Inhit_type)
		{
		case HIT_TYPE.eUSE_TREMOR_SKILL:
			fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, (int)skill1_LandTremorLv);
			break;
		case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:
			fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, (int)skill2_WhirlWindLv);
			break;
		case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
			fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, (int)skill3_SD_StunLv);
			break;
		case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
			fRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, (int)skill4_Roll );
			break;
		}
		fResult = InPlayerDemage*fRatio*0.01f;
		if(fResult <=0)
		{
			// Non-positive results become 1 before the 10% attack bonus; no pet bonus is applied
			// here.
			fResult = 1;
		}
		
		if(SingltonBase<DHGlobal>.Instance.g_bCheckAtk10Up)
		{
			fResult +=  fResult*0.1f;
		}
		
		return fResult;	
	}        
	
	
	
	
	
		
	/// <summary>
	/// Recomputes all stats from saved equipment, level and passive data and persists the totals;
	/// PlayerDef and AtkEnemy call it themselves when their stat is not positive.
	/// </summary>
	public static void UpdateAbility(PLAYER InPlayer = PLAYER.FIRST, bool bState = true)
	{
		//챕터별 방어율 세팅
		int nLastClearChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		//캠프 최초 설치 후 클리어 챕터 1일 때 방어율 세팅
		if(nLastClearChapter <= 1)
		{
			// Chapters 0 and 1 share this branch; higher chapters lower MIN toward 0.06 while MAX
			// stays 0.25, which widens the random defence range.
			DEFENCE_RATIO_MIN = 0.21f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if(nLastClearChapter == 2)
		{
			DEFENCE_RATIO_MIN = 0.16f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if(nLastClearChapter == 3)
		{
			DEFENCE_RATIO_MIN = 0.11f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		else if(nLastClearChapter >= 4)
		{
			DEFENCE_RATIO_MIN = 0.06f;
			DEFENCE_RATIO_MAX = 0.25f;
		}
		
		
		
		
		// The level key uses DHGlobal.g_CurrentPlayerIndex; a missing or non-positive level is
		// saved as 1 and then used as the WarriorInfoTable index.
		int nPlayerIndex = (int)DHGlobal.g_CurrentPlayerIndex; 
		ObscuredInt nPlayerLv	= ObscuredPrefs.GetInt("p_lv_"+nPlayerIndex);
		//최초 초기값 DB 가져오기 
		
		if(nPlayerLv <= 0)
		{
			nPlayerLv =1;
			ObscuredPrefs.SetInt("p_lv_"+nPlayerIndex, 1);
		}
		
		//패시브를 이용한 수치 계산
		float addRatio_atk 			= 0f;
		float addRatio_CrtiRatio 	= 0f;
		float addRatio_CrtiDmg 		= 0f;
		float addRatio_Mp 			= 0f;
		float addRatio_Speed 		= 0f; 
		float addRatio_Hp			= 0f;
		float addRatio_Armor		= 0f;
				
		
		if(ObscuredPrefs.GetInt("psv_atklv") > 0)
		{
			// Passive levels are stored 1-based: level 0 leaves the ratio at 0, otherwise
			// GetAddRatio receives level minus one.
			addRatio_atk = DHSkill.GetAddRatio(eSKILL.PASSIVE_ATK_UP, ObscuredPrefs.GetInt("psv_atklv")-1);
		}
		if(ObscuredPrefs.GetInt("psv_criti_ratio_lv") > 0)
		{
			addRatio_CrtiRatio = DHSkill.GetAddRatio(eSKILL.PASSIVE_CRITICAL_RATIO_UP, ObscuredPrefs.GetInt("psv_criti_ratio_lv")-1);
		}
		if(ObscuredPrefs.GetInt("psv_criti_dmg_lv") > 0)
		{
			addRatio_CrtiDmg = DHSkill.GetAddRatio(eSKILL.PASSIVE_CRITICAL_DMG_UP, ObscuredPrefs.GetInt("psv_criti_dmg_lv")-1);
		}
		if(ObscuredPrefs.GetInt("psv_mp_lv") > 0)
		{
			addRatio_Mp = DHSkill.GetAddRatio(eSKILL.PASSIVE_MP_UP, ObscuredPrefs.GetInt("psv_mp_lv")-1);
		}
		if(ObscuredPrefs.GetInt("psv_speed_lv") > 0)
		{
			addRatio_Speed = DHSkill.GetAddRatio(eSKILL.PASSIVE_MOVE_SPEED_UP, ObscuredPrefs.GetInt("psv_speed_lv")-1);
		}
		if(ObscuredPrefs.GetInt("psv_hpup_lv") > 0)
		{
			addRatio_Hp = DHSkill.GetAddRatio(eSKILL.PASSIVE_HP_UP, ObscuredPrefs.GetInt("psv_hpup_lv")-1);
		}
		
		if(ObscuredPrefs.GetInt("psv_armor_lv") >0)
		{
			addRatio_Armor = DHSkill.GetAddRatio(eSKILL.PASSIVE_ARMOR_UP, ObscuredPrefs.GetInt("psv_armor_lv")-1);
		}
		
		// The attack passive scales only the weapon slot's attack: weapon 100 with ratio 20 adds
		// 20.
		fCalculatePsv = TPlayerPrefs.GetFloat("W_WP_Atk") * (addRatio_atk/100);
		
		
		// Attack adds together all nine slots, both plain and _GY values, whether or not a slot is
		// equipped, plus the level row.
		fAtk = TPlayerPrefs.GetFloat("W_HM_Atk") +
			TPlayerPrefs.GetFloat("W_SH_Atk") +
				TPlayerPrefs.GetFloat("W_WP_Atk") + fCalculatePsv+
				TPlayerPrefs.GetFloat("W_PT_Atk") +
				TPlayerPrefs.GetFloat("W_NK_Atk") +
				TPlayerPrefs.GetFloat("W_RG_Atk") +
				TPlayerPrefs.GetFloat("W_SD_Atk") +
				TPlayerPrefs.GetFloat("W_FT_Atk")+
				TPlayerPrefs.GetFloat("W_WG_Atk")+ 
				TPlayerPrefs.GetFloat("W_HM_Atk_GY") +
				TPlayerPrefs.GetFloat("W_SH_Atk_GY") +
				TPlayerPrefs.GetFloat("W_WP_Atk_GY") +
				TPlayerPrefs.GetFloat("W_PT_Atk_GY") +
				TPlayerPrefs.GetFloat("W_NK_Atk_GY") +
				TPlayerPrefs.GetFloat("W_SD_Atk_GY") +
				TPlayerPrefs.GetFloat("W_RG_Atk_GY") +
				TPlayerPrefs.GetFloat("W_FT_Atk_GY")+
				TPlayerPrefs.GetFloat("W_WG_Atk_GY")+
				DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fAtk;
		
		
		
		float fHelmetDef = 0;
		float fLeftShoulderDef = 0;
		float fArmorDef = 0;
		float fRingDef = 0;
		float fNeclaceDef = 0;
		float fRightShoulderDef = 0;
		float fWeaponDef = 0;
		float fFootDef = 0;
		float fGlovesDef = 0;
		
		//투구
		if(TPlayerPrefs.GetInt("W_HM_Index",0) > 0)
		{
			// Unlike attack, defence counts a slot only when its stored index is above 0.
			fHelmetDef = TPlayerPrefs.GetFloat("W_HM_Def") + TPlayerPrefs.GetFloat("W_HM_Def_GY");
		}
		//왼쪽숄더
		if(TPlayerPrefs.GetInt("W_SH_Index",0) > 0)
		{
			fLeftShoulderDef = TPlayerPrefs.GetFloat("W_SH_Def") + TPlayerPrefs.GetFloat("W_SH_Def_GY");
		}
		//무기
		if(TPlayerPrefs.GetInt("W_WP_Index",0) > 0)
		{
			fWeaponDef = TPlayerPrefs.GetFloat("W_WP_Def") + TPlayerPrefs.GetFloat("W_WP_Def_GY");
		}
		//갑옷
		if(TPlayerPrefs.GetInt("W_PT_Index",0) > 0)
		{
			fArmorDef = TPlayerPrefs.GetFloat("W_PT_Def") + TPlayerPrefs.GetFloat("W_PT_Def_GY");
		}
		//아뮬렛
		if(TPlayerPrefs.GetInt("W_NK_Index",0) > 0)
		{
			fNeclaceDef = TPlayerPrefs.GetFloat("W_NK_Def") + TPlayerPrefs.GetFloat("W_NK_Def_GY");
		}
		//반지
		if(TPlayerPrefs.GetInt("W_RG_Index",0) > 0)
		{
			fRingDef = TPlayerPrefs.GetFloat("W_RG_Def") + TPlayerPrefs.GetFloat("W_RG_Def_GY");
		}
		//우숄다
		if(TPlayerPrefs.GetInt("W_SD_Index",0) > 0)
		{
			fRightShoulderDef = TPlayerPrefs.GetFloat("W_SD_Def") + TPlayerPrefs.GetFloat("W_SD_Def_GY");
		}
		//신발
		if(TPlayerPrefs.GetInt("W_FT_Index",0) > 0)
		{
			fFootDef = TPlayerPrefs.GetFloat("W_FT_Def") + TPlayerPrefs.GetFloat("W_FT_Def_GY");
		}
		//특수
		if(TPlayerPrefs.GetInt("W_WG_Index",0) > 0)
		{
			fGlovesDef = TPlayerPrefs.GetFloat("W_WG_Def") + TPlayerPrefs.GetFloat("W_WG_Def_GY");
		}
		fDef = fHelmetDef + fLeftShoulderDef + fWeaponDef + fArmorDef+ fNeclaceDef+ 
			fRingDef + fRightShoulderDef  + fFootDef+fGlovesDef +
				DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fDef;
		
		// The armor passive is a percentage of the summed defence, and the result is then floored:
		// 205 with 10 gives 225.5, which becomes 225.
		fDef += (fDef * (addRatio_Armor/100));
		fDef = GetDot2(fDef);
		
		
		//체력 = (승급 체력에 의한 추가 + 각 부위 승급에 의한 추가 + 생명 패시브) + 캐릭터 기본스
		fHealth = TPlayerPrefs.GetFloat("W_HM_HPAdd") + TPlayerPrefs.GetFloat("W_SH_HPAdd") + TPlayerPrefs.GetFloat("W_WP_HPAdd")
		+ TPlayerPrefs.GetFloat("W_PT_HPAdd") + TPlayerPrefs.GetFloat("W_NK_HPAdd")+ TPlayerPrefs.GetFloat("W_RG_HPAdd") + TPlayerPrefs.GetFloat("W_SD_HPAdd") 
		+ TPlayerPrefs.GetFloat("W_FT_HPAdd") + DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fHP;
		
		// Health adds eight slots (no WG) plus the level row, then applies the HP passive
		// percentage and floors the result.
		fHealth += (fHealth* (addRatio_Hp/100));
		fHealth = GetDot2(fHealth);
		
		//생명력 흡수
		fGetBackHp = TPlayerPrefs.GetFloat("W_HM_GetBackHp") + TPlayerPrefs.GetFloat("W_SH_GetBackHp") + TPlayerPrefs.GetFloat("W_WP_GetBackHp") 
		+ TPlayerPrefs.GetFloat("W_PT_GetBackHp")+ TPlayerPrefs.GetFloat("W_NK_GetBackHp") + TPlayerPrefs.GetFloat("W_RG_GetBackHp") 
		+ TPlayerPrefs.GetFloat("W_SD_GetBackHp") + TPlayerPrefs.GetFloat("W_FT_GetBackHp") 
		+ DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fGetBackHP;
		
		
		
		
		//치명타 피해
		fCriticalDamage = TPlayerPrefs.GetFloat("W_HM_cri_dmg") + TPlayerPrefs.GetFloat("W_SH_cri_dmg") + TPlayerPrefs.GetFloat("W_WP_cri_dmg")
		+ TPlayerPrefs.GetFloat("W_PT_cri_dmg")  + TPlayerPrefs.GetFloat("W_NK_cri_dmg") + TPlayerPrefs.GetFloat("W_RG_cri_dmg")
		+ TPlayerPrefs.GetFloat("W_SD_cri_dmg") + TPlayerPrefs.GetFloat("W_FT_cri_dmg")
		+ DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fCritiDmg;
		
		// The critical-damage passive is a percentage of the summed value, floored before it is
		// added: 150 with 10 adds 15.
		fCalculateCrtiDmgPsv = fCriticalDamage * (addRatio_CrtiDmg/100);
		fCalculateCrtiDmgPsv = GetDot2(fCalculateCrtiDmgPsv);
		fCriticalDamage += fCalculateCrtiDmgPsv;
		
		if(fCriticalDamage <= 0)
		{
			// Keeps critical damage positive when the sums come to zero or less.
			fCriticalDamage = 0.1f;
		}
		
		//치명타 확률
		fCriticalRatio =  TPlayerPrefs.GetFloat("W_HM_cri_ratio") + TPlayerPrefs.GetFloat("W_SH_cri_ratio") + TPlayerPrefs.GetFloat("W_WP_cri_ratio")
		+ TPlayerPrefs.GetFloat("W_PT_cri_ratio") + TPlayerPrefs.GetFloat("W_NK_cri_ratio") + TPlayerPrefs.GetFloat("W_RG_cri_ratio")
		+ TPlayerPrefs.GetFloat("W_SD_cri_ratio") + TPlayerPrefs.GetFloat("W_FT_cri_ratio")
		+ DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fCritiRatio;
		
		// The critical-ratio passive is added as a flat amount, not a percentage.
		fCriticalRatio += addRatio_CrtiRatio;

		//MP흡수
		fGetBackMP = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fGetBackMP;
		// MP gain comes only from the level row plus the flat passive value; equipment does not
		// contribute.
		fCalculateCrtiMpPsv = addRatio_Mp;
		fGetBackMP += fCalculateCrtiMpPsv;
		
		
		float fAtkHMIce = TPlayerPrefs.GetFloat("W_HM_Ice");
		float fAtkSHIce = TPlayerPrefs.GetFloat("W_SH_Ice");
		float fAtkWPIce = TPlayerPrefs.GetFloat("W_WP_Ice");
		float fAtkPTIce = TPlayerPrefs.GetFloat("W_PT_Ice");
		float fAtkNKIce = TPlayerPrefs.GetFloat("W_NK_Ice");
		float fAtkRGIce = TPlayerPrefs.GetFloat("W_RG_Ice");
		float fAtkSDIce = TPlayerPrefs.GetFloat("W_SD_Ice");
		float fAtkFTIce = TPlayerPrefs.GetFloat("W_FT_Ice");
		// Ice, poison and fire are plain equipment sums, with no table row or passive.
		fIce = fAtkHMIce+fAtkSHIce+fAtkWPIce+fAtkPTIce+fAtkNKIce+fAtkRGIce+fAtkSDIce+fAtkFTIce;
		
		
		
		
		//저주 체크
		float fAtkHMPoison = TPlayerPrefs.GetFloat("W_HM_Poison");
		float fAtkSHPoison = TPlayerPrefs.GetFloat("W_SH_Poison");
		float fAtkWPPoison = TPlayerPrefs.GetFloat("W_WP_Poison");
		float fAtkPTPoison = TPlayerPrefs.GetFloat("W_PT_Poison");
		float fAtkNKPoison = TPlayerPrefs.GetFloat("W_NK_Poison");
		float fAtkRGPoison = TPlayerPrefs.GetFloat("W_RG_Poison");
		float fAtkSDPoison = TPlayerPrefs.GetFloat("W_SD_Poison");
		float fAtkFTPoison = TPlayerPrefs.GetFloat("W_FT_Poison");
		fPoison = fAtkHMPoison+fAtkSHPoison+fAtkWPPoison+fAtkPTPoison+fAtkNKPoison+fAtkRGPoison+fAtkSDPoison+fAtkFTPoison;
		
		//화염 체크
		float fAtkHMFire = TPlayerPrefs.GetFloat("W_HM_Fire");
		float fAtkSHFire = TPlayerPrefs.GetFloat("W_SH_Fire");
		float fAtkWPFire = TPlayerPrefs.GetFloat("W_WP_Fire");
		float fAtkPTFire = TPlayerPrefs.GetFloat("W_PT_Fire");
		float fAtkNKFire = TPlayerPrefs.GetFloat("W_NK_Fire");
		float fAtkRGFire = TPlayerPrefs.GetFloat("W_RG_Fire");
		float fAtkSDFire = TPlayerPrefs.GetFloat("W_SD_Fire");
		float fAtkFTFire = TPlayerPrefs.GetFloat("W_FT_Fire");
		fFire = fAtkHMFire+fAtkSHFire+fAtkWPFire+fAtkPTFire+fAtkNKFire+fAtkRGFire+fAtkSDFire+fAtkFTFire;

		
		//이동속도 계산
		fMoveSpeedByParts = TPlayerPrefs.GetFloat("W_HM_Mv_spd") + 
				TPlayerPrefs.GetFloat("W_SH_Mv_spd") +
				TPlayerPrefs.GetFloat("W_WP_Mv_spd") +
				TPlayerPrefs.GetFloat("W_PT_Mv_spd") +
				TPlayerPrefs.GetFloat("W_NK_Mv_spd") +
				TPlayerPrefs.GetFloat("W_RG_Mv_spd") +
				TPlayerPrefs.GetFloat("W_SD_Mv_spd") +
				TPlayerPrefs.GetFloat("W_FT_Mv_spd");
		
		
		float fMoveSpeedByCharacterInit = DHGlobal.s_ScriptCSVPool.WarriorInfoTable[nPlayerLv].fMoveSpeed;
		fMoveSpeedByPassive = addRatio_Speed;
		
		fPlayerMoveSpeed = fMoveSpeedByCharacterInit + fMoveSpeedByParts + fMoveSpeedByPassive;
		
		// A flat sum capped at 8, so 5 + 2 + 2 becomes 8.
		if(fPlayerMoveSpeed > 8f)
		{
			fPlayerMoveSpeed = 8f;
		}
		
		
		
		//공격속도 계산
		
		float fAtkSpeed_HM = TPlayerPrefs.GetFloat("W_HM_Atk_spd");
		float fAtkSpeed_SH = TPlayerPrefs.GetFloat("W_SH_Atk_spd");
		float fAtkSpeed_WP = TPlayerPrefs.GetFloat("W_WP_Atk_spd");
		float fAtkSpeed_PT = TPlayerPrefs.GetFloat("W_PT_Atk_spd");
		float fAtkSpeed_NK = TPlayerPrefs.GetFloat("W_NK_Atk_spd");
		float fAtkSpeed_RG = TPlayerPrefs.GetFloat("W_RG_Atk_spd");
		float fAtkSpeed_SD = TPlayerPrefs.GetFloat("W_SD_Atk_spd");
		float fAtkSpeed_FT = TPlayerPrefs.GetFloat("W_FT_Atk_spd");
		
		fAtkSpeedByParts = fAtkSpeed_HM + fAtkSpeed_SH + fAtkSpeed_WP + fAtkSpeed_PT +
			fAtkSpeed_NK + fAtkSpeed_RG + fAtkSpeed_SD + fAtkSpeed_FT;
		
		float fBaseAtkSpeed = 0.9f;
		
		// The base works out to 1.0, with equipment attack speed added on top and capped at 1.5:
		// parts totalling 0.3 give 1.3, and 0.7 gives 1.5.
		fAtkSpeed_100 = fBaseAtkSpeed + 0.1f + fAtkSpeedByParts;
		//최대 50%
		if(fAtkSpeed_100 > 1.5f)
		{
			fAtkSpeed_100 = 1.5f;
		}
		
		
		// Attack, defence and health are truncated to whole numbers before saving.
		int nAtkInt = (int)fAtk;
		fAtk = nAtkInt;
		
		
		int nDefInt = (int)fDef;
		fDef = nDefInt;
		
		int nHealth = (int)fHealth;
		fHealth = nHealth;
		
		
		
		
		// The g_ getters read these keys; attack speed is not saved and exists only in
		// fAtkSpeed_100.
		TPlayerPrefs.SetFloat("W_TotalAtk", fAtk);
		TPlayerPrefs.SetFloat("W_TotalDef", fDef);
		TPlayerPrefs.SetFloat("W_TotalHealth", fHealth);
		TPlayerPrefs.SetFloat("W_TotalGetBack", fGetBackHp);
		TPlayerPrefs.SetFloat("W_TotalCritiDamage", fCriticalDamage);
		TPlayerPrefs.SetFloat("W_TotalCritiRatio", fCriticalRatio);
		TPlayerPrefs.SetFloat("W_TotalGetBackMP", fGetBackMP);
		TPlayerPrefs.SetFloat("W_TotalIce", fIce);
		TPlayerPrefs.SetFloat("W_TotalPoison", fPoison);
		TPlayerPrefs.SetFloat("W_TotalFire", fFire);
		TPlayerPrefs.SetFloat("W_TotalMVSpeed", fPlayerMoveSpeed);
		
		
		
		//스킬에 의한 능력치 
		skill1_LandTremorLv = ObscuredPrefs.GetInt("act_skill_1");
		skill2_WhirlWindLv = ObscuredPrefs.GetInt("act_skill_2");
		skill3_SD_StunLv = ObscuredPrefs.GetInt("act_skill_3");
		skill4_Roll = ObscuredPrefs.GetInt("act_skill_4");
	}
	
	//방패 갑옷 왼손 오른손 목걸이(amulet) 부츠 팔찌(wrist)

	public static void Calculate_Armor(int slotNumber, bool Attached)
	{
	}

	public static void Calculate_Helmet(int slotNumber, bool Attached)
	{
	}

	public static void Calculate_Neclare(int slotNumber, bool Attached)
	{
		
	}
	
	public static void Calculate_Ring(int slotNumber, bool Attached)
	{
		
	}
	
	public static void Calculate_Shoulder(int slotNumber, bool Attached)
	{
	}

	public static void Calculate_WP(int slotNumber, bool Attached)
	{
		
	}
	//=====================================================================
	
	static float fMinus = 0.0f;

	/// <summary>
	/// Mathf.Floor rounds toward negative infinity: 12.7 gives 12 and -0.5 gives -1.
	/// </summary>
	private static float GetDot2(float InValue)
	{
		float fValue = Mathf.Floor(InValue);
		return fValue;
		
	}
	
}
