/*
 * Computes AI combat damage from static state that every caller shares. AtkEnemy takes a randomly
 * scaled share of the enemy's defence away from the attack. When nothing is left, it draws again
 * from a narrower band given by getMidDefenceRatio, whose top the static fMinus lowers on each
 * retry. AtkEnemyBySkill scales player damage by a per-skill percentage, looked up at the skill
 * levels stored by SetSkill. Both public methods raise a result of zero or less to 1.
 */
using UnityEngine;

public class DHAICharacterInfo
{
    /// <summary>
    /// Amount taken off DEFENCE_RATIO_MID to lower the top of the middle ratio band. AtkEnemy
    /// resets it to 0.01 and adds 0.01 after each retry, and it keeps its last value between calls.
    /// </summary>
    private static float fMinus = 0.0f;
    private static bool m_bFinish = false;


    static float DEFENCE_RATIO_MIN = 0.06f;
    static float DEFENCE_RATIO_MID = 0.13f;
    static float DEFENCE_RATIO_MAX = 0.25f;

    /// <summary>
    /// Skill levels passed to DHSkill.GetDamage in AtkEnemyBySkill. They start at 1 and change only
    /// through SetSkill.
    /// </summary>
    private static int m_AISkill_Tremor = 1;
    private static int m_AISkill_Wind   = 1;
    private static int m_AISkill_Stun   = 1;
    private static int m_AISkil_Roll    = 1;
   

    /// <summary>
    /// 1 = Min
    /// 2 = Max
    /// 3 = Mid
    /// 4 = HARD
    /// 5 = VERYHARD
    /// 6 = HELL
    /// </summary>
    public static void SetSkill(int InTremor, int InWind, int InStun, int InRoll)
    {
        m_AISkill_Tremor = InTremor;
        m_AISkill_Wind = InWind;
        m_AISkill_Stun = InStun;
        m_AISkil_Roll = InRoll;
    }

    private static float getMidDefenceRatio()
    {
        float fdefenceRatio = 0.0f;
        // Once fMinus pushes the band top below DEFENCE_RATIO_MIN, the range collapses to the
        // minimum itself and m_bFinish is set.
        if (DEFENCE_RATIO_MIN > (DEFENCE_RATIO_MID - fMinus))
        {
            fdefenceRatio = DEFENCE_RATIO_MIN;
            m_bFinish = true;
        }
        else 
        {
            fdefenceRatio = DEFENCE_RATIO_MID - fMinus;
        }

        float fIndefenceRatio = Random.Range(DEFENCE_RATIO_MIN, fdefenceRatio);
        // Formatting with F3 and parsing back rounds the ratio to three decimal places, so 0.12345
        // becomes 0.123.
        string str = string.Format("{0:F3}", fIndefenceRatio);
        fIndefenceRatio = float.Parse(str);
        return fIndefenceRatio;
    }

    private static float getDefenceRatio()
    {
        float fdefenceRatio = Random.Range(DEFENCE_RATIO_MIN, DEFENCE_RATIO_MAX);
        string str = string.Format("{0:F3}", fdefenceRatio);
        fdefenceRatio = float.Parse(str);
        return fdefenceRatio;
    }
    

    /// <summary>
    /// 적의 방어력 에서 범위 지정한것을 곱한다 단순히 수치게산
    /// </summary>
    /// <param name="InEnemyDefAbility"> enemy defence </param>
    /// <param name="InAI_AttakAblilty"> AI attack</param>
    /// <returns> attack </returns>
    public static float AtkEnemy(float InEnemyDefAbility, float InAI_AttakAblilty)
    {
        float fReturnValue = 1.0f;

        // With an enemy defence of 100, the amount taken off lies between 6 and 25.
        float DEFENCE_RATIO = getDefenceRatio() * InEnemyDefAbility;

        fReturnValue = InAI_AttakAblilty - (DEFENCE_RATIO);

        // Example: attack 10 against defence 100 with a drawn ratio of 0.2 gives 10 - 20 = -10, so
        // the narrower fallback runs.
        if (fReturnValue <= 0)
        {
            fReturnValue = 1.0f;

            float DEFENCE_RATIO2 = 0;
            fMinus = 0.01f;
            // Each pass overwrites the result, so only the sixth counts. It is drawn with fMinus
            // near 0.06, from about 0.06 to 0.07, which in the example leaves roughly 3 to 4.
            for (int i = 0; i < 6; ++i)
            {   
                DEFENCE_RATIO2 = getMidDefenceRatio() * InEnemyDefAbility;
                fReturnValue = InAI_AttakAblilty - (DEFENCE_RATIO2);
                fMinus += 0.01f;
            }
            if (fReturnValue <= 0)
            {
                fReturnValue = 1.0f;
            }
        }
        return fReturnValue;
    }



    /// <summary>
    /// 2013/09/09 보스전 서버 데미지 계산식
    /// </summary>
    /// <param name="InPlayerDemage">유저가 사용한 스킬 (Tremor,Whirl wind 등) 에 따른 데미지</param>
    public static float AtkEnemyBySkill(float InPlayerDemage, HIT_TYPE Inhit_type = HIT_TYPE.eUSE_TREMOR_SKILL)
    {
        float ReturnValue = 1.0f;
        float SkillDamageRatio = 1.0f;

        switch (Inhit_type)
        {
            case HIT_TYPE.eUSE_TREMOR_SKILL:
                SkillDamageRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_1_LAND_TREMOR, m_AISkill_Tremor);
                break;
            case HIT_TYPE.eUSING_WHIRL_WIND_SKILL:
                SkillDamageRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_2_WHIRLWIND, m_AISkill_Wind);
                break;
            case HIT_TYPE.eUSE_SHIED_STUN_SKILL:
                SkillDamageRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_3_SD_STUN, m_AISkill_Stun);
                break;
            case HIT_TYPE.eUSING_ROLL_SKILL_ATTAK:
                SkillDamageRatio = DHSkill.GetDamage(eSKILL.ACTIVE_SKILL_4_FORWARD_ROLL, m_AISkil_Roll);
                break;
        }

        //보스 방어력에 따른 피격데미지 적용은 디파인 클래스 과 OnCheckGetScoret 에서 처리합니다.
        ReturnValue = InPlayerDemage * SkillDamageRatio * 0.01f ;

        if (ReturnValue <= 0)
        {
            ReturnValue = 1.0f;
        }
        return ReturnValue;
    }

}
