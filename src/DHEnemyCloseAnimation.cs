/*
 * Drives legacy Animation clips for a close-range enemy. All eight animation slots are filled from
 * the SKELETON_WARRIOR column of the shared CSV animation table. Initialize fills the name array
 * and binds the GameObject. EnemyAnimation calls it lazily when m_objAnimatonClip is still null.
 * m_AnimCurrentID, set by EnemyAnimation, is the shared state that isPlay, AnimationStop,
 * GetAnimTime, SetFullCurrentAnimatoin and GetnormalizedTime read. Every lookup casts the
 * animation ID to an array index, so ID values must fall in 0–7.
 */
using UnityEngine;
using System;

public class DHEnemyCloseAnimation : EnemyAnimationBase
{

    //Dungeon Hunter에 적의 Animation Name을 담는 배열
    public String[] m_strEnemyArrayAnimName = null;
    
    /// <summary>
    /// Sets m_objAnimatonClip, which is also the flag EnemyAnimation checks to decide whether
    /// initialization is still needed.
    /// </summary>
    public override void Initialize()
    {
        this.m_objAnimatonClip = this.gameObject;
        m_strEnemyArrayAnimName = null;

        m_strEnemyArrayAnimName = new String[8];
        int m_animationSize = m_strEnemyArrayAnimName.Length;
        EnemyType monstertype = GetComponent<EnemyAnimationBase>().m_EnemyType;
        
        // Table row i goes to slot i - 1; for example, row 1 becomes index 0 and row 8 becomes
        // index 7. Row 0 is never read.
        for (int i = 1; i < m_animationSize + 1; i++)
        {
            m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].SKELETON_WARRIOR;
        }
    }

    public override EnemeyAnimtionID GetCurrentAnim()
    {
        return m_AnimCurrentID;
    }

    //MainPlayerAnimation클레스에 Animation()이라는 메서드만 호출하면 우리의 배열과 Animation파일의 스트링값이 다르더라도 제어 가능함
    public override void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE)
    {
        m_AnimCurrentID = InAnimID;
        String m_CurrentAniName = null;
        // Lazy initialization means the first call to EnemyAnimation also builds the name table.
        if(m_objAnimatonClip == null) { Initialize(); }//초기화
        m_CurrentAniName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        // An animation that is already playing is left alone, so repeated calls each frame do not
        // restart it.
        if(!m_objAnimatonClip.animation.IsPlaying(m_CurrentAniName))
        {
            // A name with no matching clip is skipped quietly. Otherwise the clip blends in over
            // 0.2 seconds.
            if (true == Exist(m_CurrentAniName))
            {
                m_objAnimatonClip.animation.CrossFade(m_CurrentAniName, 0.2f);
            }
        }
    }


    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {
        String m_CurrentAniName = m_strEnemyArrayAnimName[(int)InAnimCurrentID];

        // A table entry of exactly "n" is logged with the ID and object name, and the speed is
        // left unchanged.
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
    /// Returns the length in seconds of the clip in the slot last set by EnemyAnimation.
    /// </summary>
    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent )
    {
        return m_objAnimatonClip.animation[m_strEnemyArrayAnimName[(int)m_AnimCurrentID]].length;
    }

    /// <summary>
    /// Takes a raw clip name instead of an ID and crossfades over 0.2 seconds, without the
    /// existence check that EnemyAnimation makes.
    /// </summary>
    public override void PlayAnimation(String InAnimName) //애니메이션을 실행 시킬 때
    {
        if(!m_objAnimatonClip.animation.IsPlaying(InAnimName))
        {
            m_objAnimatonClip.animation.CrossFade(InAnimName, 0.2f);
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

    public override void SetFullCurrentAnimatoin(float fRatio)
    {
        string m_CurrentAniName = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        m_objAnimatonClip.animation[m_CurrentAniName].weight = fRatio;
    }
    /// <summary>
    /// Normalized time is 0 at the start of one pass of the clip and 1 at its end; for example,
    /// halfway through gives 0.5.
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
    public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        // Before Initialize has run, this returns false instead of indexing a null array.
        if(m_strEnemyArrayAnimName == null) { return false; }
        string currentName = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];
        if (m_objAnimatonClip.animation.IsPlaying(currentName))
        {

            return true;
        }
        return false;
    }

}
