/*
 * Maps enemy animation IDs to clip names for five champion boss types and plays them on the legacy
 * Animation component. Initialize fills an eight-entry name table from rows 1 to 8 of the
 * animation CSV column for the boss type. The other methods index that table with an ID cast to
 * int. EnemyAnimation records the current ID, which GetAnimTime, isPlay, AnimationStop,
 * SetFullCurrentAnimatoin and GetnormalizedTime then read.
 */
using UnityEngine;

public class DHChampBossAnimation : EnemyAnimationBase
{
    #region variable
    public string[] m_strEnemyArrayAnimName;
    #endregion

    #region Inherited methods

    public override void Initialize()
    {
        // Caching the object also marks the table as built; EnemyAnimation calls Initialize while
        // this is null.
        m_objAnimatonClip = gameObject;  // 캐싱
        m_strEnemyArrayAnimName = null;
        m_strEnemyArrayAnimName = new string[8];

        int NumberAnim = m_strEnemyArrayAnimName.Length;
        EnemyType enemytype = GetComponent<EnemyAnimationBase>().m_EnemyType;

        // CSV rows start at 1 and the array at 0, so row 1 fills slot 0 and row 8 fills slot 7;
        // types without a case leave their slots null.
        for (int i = 1; i < NumberAnim + 1; i++)
        {
            switch (enemytype)
            {
                case EnemyType.CHAMP_BOSS_DEADMAN:
                    {
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_DEADMAN;
                    } break;
                case EnemyType.CHAMP_BOSS_BUTCHER:
                    {
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_BUTCHER;
                    } break;
                case EnemyType.CHAMP_BOSS_BIG_BAT:
                    {
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_BIG_BAT;
                    } break;
                case EnemyType.CHAMP_BOSS_ARACHNID:
                    {
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_ARACHNID;
                    } break;
                case EnemyType.CHAMP_BOSS_WIRINOM:
                    {
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].CHAMP_BOSS_WIRINOM;
                    } break;
            }
        }
    }

    public override EnemeyAnimtionID GetCurrentAnim()
    {
        return m_AnimCurrentID;
    }

    public override void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
    {
        m_AnimCurrentID = InAnimID;
        string strNameAnim = null;

        // Builds the table on first use.
        if (m_objAnimatonClip == null) { Initialize(); }

        // The ID must cast to 0..7 to stay inside the eight-entry table.
        strNameAnim = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];


        if (m_objAnimatonClip.animation.IsPlaying(strNameAnim) == false)
        {
            // Missing clips are skipped; existing ones cross-fade over 0.2 s.
            if (Exist(strNameAnim))
            {
                m_objAnimatonClip.animation.CrossFade(strNameAnim, 0.2f);
            }
        }
    }

    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {
        string strAnimName = m_strEnemyArrayAnimName[(int)InAnimCurrentID];

		// An entry of "n" is logged, and the method returns before the clip lookup.
		if(strAnimName == "n")
		{
			Debug.LogError("n 들어 왔다 버그 :" + InAnimCurrentID + "name:" + gameObject.name);
			return;
		}

        if (m_objAnimatonClip != null)
            m_objAnimatonClip.animation[strAnimName].speed = Inspeed;
    }

    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
    {
        // The length comes from the clip of m_AnimCurrentID, so callers play the ID with
        // EnemyAnimation before asking for its time.
        return m_objAnimatonClip.animation[m_strEnemyArrayAnimName[(int)m_AnimCurrentID]].length;
    }

	public override void PlayAnimation(string InAnimName)
	{
		if (m_objAnimatonClip.animation.IsPlaying(InAnimName) == false)
            m_objAnimatonClip.animation.CrossFade(InAnimName, 0.2f);

		return;
	}

	public override bool isPlay()
	{
		string strAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

		if(m_objAnimatonClip.animation.IsPlaying(strAnimName))
			return true;
		else
			return false;
	}

	public override void AnimationStop()
	{
		m_objAnimatonClip.animation.Stop(m_strEnemyArrayAnimName[(int)m_AnimCurrentID]);
	}

    public override void SetFullCurrentAnimatoin(float fRatio)
    {
        string strAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        // Weight 0 removes the clip's influence on blending, and 1 gives it full weight.
        m_objAnimatonClip.animation[strAnimName].weight = fRatio;
    }

    // 애니메이션 시작지점이(0.0) - (1.0) 끝지점으로 변환된다.
    public override float GetnormalizedTime()
    {
        string strAnimName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        return m_objAnimatonClip.animation[strAnimName].normalizedTime;
    }

    public override bool Exist(string InName)
    {
	    return (m_objAnimatonClip.animation.GetClip(InName)) != null;
    }

    public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        // Returns false until the table exists, so checks made before Initialize see nothing
        // playing.
        if (m_strEnemyArrayAnimName == null)
            return false;

        string strAnimName = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];

        if (m_objAnimatonClip.animation.IsPlaying(strAnimName))
        {
            return true;
        }

        return false;
    }

    #endregion
}
