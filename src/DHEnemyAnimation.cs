using UnityEngine;
using System;

/// <summary>
/// Holds one clip name per animation ID, filled from a per-monster-type column of the animation
/// table and played through the legacy Animation component.
/// </summary>
public class DHEnemyAnimation : EnemyAnimationBase
{

    //Dungeon Hunter에 적의 Animation Name을 담는 배열
    public String[] m_strEnemyArrayAnimName = null;
    
    /// <summary>
    /// Must run before any method that indexes the name array; EnemyAnimation and
    /// EnemyAnimationSimple call it lazily when the clip object is still null.
    /// </summary>
    public override void Initialize()
    {
        this.m_objAnimatonClip = this.gameObject;
        m_strEnemyArrayAnimName = null;

        m_strEnemyArrayAnimName = new String[8];
        int m_animationSize = m_strEnemyArrayAnimName.Length;
        // The type is read from the base component on this object, so it decides which table
        // column is copied.
        EnemyType monstertype = GetComponent<EnemyAnimationBase>().m_EnemyType;
        
        // Table rows start at 1 while the array starts at 0, so row i lands in slot i - 1; with 8
        // slots, rows 1 to 8 are read and row 0 never is.
        for (int i = 1; i < m_animationSize + 1; i++)
        {
            //ani_name의 게수만큼 배열을 만듬.
            switch (monstertype)
            {//몬스터의 타입별로.

                case EnemyType.SMALL_BOMB:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].SMALL_BOMB;
                    }
                    break;

                case EnemyType.GORDO:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].GORDO;
                    }
                    break;

                case EnemyType.GOBLIN_WARRIOR02:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].GOBLIN_WARRIOR02;
                    }
                    break;

                case EnemyType.GOAT:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].GOAT;
                    }
                    break;

                case EnemyType.SKELETON_ARCHER:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].SKELETON_ARCHER;
                    }
                    break;

                // UNDEADMAN and DEADMAN both read the DEAD_MAN column, so they share one set of
                // clip names.
                case EnemyType.UNDEADMAN:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].DEAD_MAN;
                    }
                    break;

                case EnemyType.DEADMAN:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].DEAD_MAN;
                    }
                    break;

                // All bat colour variants share the BAT column; the spider and infernal dog
                // variants below are grouped the same way.
                case EnemyType.BAT:
                case EnemyType.BAT_BLUE:
                case EnemyType.BAT_BROWN:
                case EnemyType.BAT_WHITE:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].BAT;
                    }
                    break;
                case EnemyType.SPIDER:
                case EnemyType.SPIDER_BLACK:
                case EnemyType.SPIDER_RED:
                case EnemyType.SPIDER_WHITE:
                case EnemyType.SPIDER_PURPLE:
                case EnemyType.SPIDER_SCALE_CHANGE:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].SPIDER;
                    }
                    break;
                case EnemyType.INFERNAL_DOG:
                case EnemyType.INFERNAL_DOG_GRAY:
                case EnemyType.INFERNAL_DOG_RED:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].INFERNAL_DOG;
                    }
                    break;
                case EnemyType.MASKER:
                    {
                        //몬스터의 타입별로 리소스의 파일 경로와 명을 리스트에 적어 놓고 행과 열을 검색한다. 
                        m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MASK_MONSTER;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the ID last passed to EnemyAnimation or EnemyAnimationSimple, whether or not its
    /// clip actually started.
    /// </summary>
    public override EnemeyAnimtionID GetCurrentAnim()
    {
        return m_AnimCurrentID;
    }

    //MainPlayerAnimation클레스에 Animation()이라는 메서드만 호출하면 우리의 배열과 Animation파일의 스트링값이 다르더라도 제어 가능함
    public override void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
    {
        // The ID is stored before the clip check, so later calls such as isPlay and AnimationStop
        // act on this ID even if no clip was started.
        m_AnimCurrentID = InAnimID;
        String m_CurrentAniName = null;
        if(m_objAnimatonClip == null) { Initialize(); }//초기화
        // The enum value is used directly as the array index, so every ID must stay within 0 to 7.
        m_CurrentAniName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        // Skipping an already playing clip keeps repeated calls each frame from restarting the
        // cross-fade.
        if(!m_objAnimatonClip.animation.IsPlaying(m_CurrentAniName))
        {
            // CrossFade runs only for a clip the Animation component holds, so a table name with
            // no clip leaves the current animation playing.
            if (true == Exist(m_CurrentAniName))
            {
                // Blends over 0.2 seconds instead of cutting to the new clip.
                m_objAnimatonClip.animation.CrossFade(m_CurrentAniName, 0.2f);
            }
        }
    }
    /// <summary>
    /// Same as EnemyAnimation but plays at once with no blend and no check that the clip exists.
    /// </summary>
    public override void EnemyAnimationSimple(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
    {
        m_AnimCurrentID = InAnimID;
        String m_CurrentAniName = null;
        if (m_objAnimatonClip == null) { Initialize(); }//초기화

        m_CurrentAniName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        if (!m_objAnimatonClip.animation.IsPlaying(m_CurrentAniName))
        {
            m_objAnimatonClip.animation.Play(m_CurrentAniName);

        }
    }

    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {
        String m_CurrentAniName = m_strEnemyArrayAnimName[(int)InAnimCurrentID];

        // "n" is treated as a table entry meaning no clip for this ID; it is logged and skipped so
        // the indexer below is never reached with it.
        if (m_CurrentAniName == "n") 
        {

            Debug.LogError("n 들어 왔다 버그 :" + InAnimCurrentID + "name:" + gameObject.name);
            return;
        }
        if (m_objAnimatonClip != null)
        {
            m_objAnimatonClip.animation[m_CurrentAniName].speed = Inspeed;
        }
    }

    
    /// <summary>
    /// Reads the length of the current clip; the parameter does not take part.
    /// </summary>
    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent )
    {
        return m_objAnimatonClip.animation[m_strEnemyArrayAnimName[(int)m_AnimCurrentID]].length;
    }

    /// <summary>
    /// Plays a clip by its raw name, bypassing the table, and does not change the current ID.
    /// </summary>
    public override void PlayAnimation(String InAnimName) //애니메이션을 실행 시킬 때
    {
        if(!m_objAnimatonClip.animation.IsPlaying(InAnimName))
        {
            m_objAnimatonClip.animation.Play(InAnimName);
        }
    }
    public override bool isPlay()
    {
        String m_CurrentAniName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        return m_objAnimatonClip.animation.IsPlaying(m_CurrentAniName) ? true : false;
    }


    public override void AnimationStop() //애니메이션을 정지 시킬 때
    {
        m_objAnimatonClip.animation.Stop(m_strEnemyArrayAnimName[(int)m_AnimCurrentID]);
    }

    /// <summary>
    /// Sets the blend weight of the current clip, where 1 gives it full influence.
    /// </summary>
    public override void SetFullCurrentAnimatoin(float fRatio)
    {
        string m_CurrentAniName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        m_objAnimatonClip.animation[m_CurrentAniName].weight = fRatio;
    }
    /// <summary>
    /// Returns played time over clip length, so a value above 1 means a looping clip has run more
    /// than once.
    /// </summary>
    public override float GetnormalizedTime()
    {
        string m_CurrentAniName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        return m_objAnimatonClip.animation[m_CurrentAniName].normalizedTime;
        
    }
    public override bool Exist(string InName)
    {
        return m_objAnimatonClip.animation.GetClip(InName) != null;
    }

    /// <summary>
    /// Returns false before Initialize has filled the array instead of indexing null.
    /// </summary>
    public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        if(m_strEnemyArrayAnimName == null) { return false; }
        string currentName = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];
        if (m_objAnimatonClip.animation.IsPlaying(currentName))
        {

            return true;
        }
        return false;
    }
}
