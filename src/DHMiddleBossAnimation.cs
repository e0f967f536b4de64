/*
 * Maps a middle boss's animation IDs to clip names and drives the legacy Animation component with
 * them. Initialize reads eight rows of the enemy animation table into a name array. It picks the
 * table column from the enemy type found on this object. Every other method turns an animation ID
 * into a clip name by indexing that array. EnemyAnimation records the current ID, which isPlay,
 * AnimationStop, GetAnimTime, SetFullCurrentAnimatoin and GetnormalizedTime reuse instead of
 * taking one.
 */
using UnityEngine;
using DungeonDLL;

public class DHMiddleBossAnimation : EnemyAnimationBase
{

    /// <summary>
    /// Clip names indexed by the animation ID cast to int, where slot k holds table row k + 1; null
    /// until Initialize runs.
    /// </summary>
    public string[] m_strEnemyArrayAnimName;
    public override void Initialize()
    {
        // This object holds the Animation component, and EnemyAnimation treats a null value here
        // as the cue to call Initialize.
        m_objAnimatonClip = gameObject;

        m_strEnemyArrayAnimName = null;
        m_strEnemyArrayAnimName = new string[8];
        int iLength = m_strEnemyArrayAnimName.Length;
        EnemyType type = GetComponent<EnemyAnimationBase>().m_EnemyType;
        // Rows start at 1, so row i fills slot i - 1: for eight slots, rows 1 through 8 land in
        // slots 0 through 7. Enemy types missing from the switch leave every slot null.
        for (int i = 1; i < iLength + 1; i++)
        {
            switch (type)
            {
                case EnemyType.MIDDLE_BOSS_GOAT: m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_GOAT; break;
                case EnemyType.MIDDLE_BOSS_BAT: m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_SKELETON; break;
                case EnemyType.MIDDLE_BOSS_DEADMAN: m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_DEADMAN; break;
                case EnemyType.MIDDLE_BOSS_GORDO: m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_GORDO; break;

                case EnemyType.MIDDLE_MASKER: m_strEnemyArrayAnimName[i - 1] = DHGlobal.s_ScriptCSVPool.EnemyAnimationTable[i].MIDDLE_BOSS_MASK; break;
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

        string str = null;
        if (m_objAnimatonClip == null)
        {
            Initialize();
        }
        // The ID's int value must be below 8, the array length.
        str = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];


        // Crossfades over 0.2 seconds only when the clip isn't already playing and exists, so
        // repeated calls with the same ID don't restart it.
        if (false == m_objAnimatonClip.animation.IsPlaying(str))
        {
            if (Exist(str))
            {
                m_objAnimatonClip.animation.CrossFade(str, 0.2f);

            }
        }

    }
    public override void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
    {
        string str = m_strEnemyArrayAnimName[(int)InAnimCurrentID];
        // A table entry of "n" is logged and skipped rather than used as a clip name.
        if (str == "n")
        {
            Debug.LogError("n 들어 왔다 버그 :" + InAnimCurrentID + "name:" + gameObject.name);
            return;
        }
        if (m_objAnimatonClip != null)
            m_objAnimatonClip.animation[str].speed = Inspeed;

    }
    //패턴중일때는 모션 길이만큼만 
    public override float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
    {

        Debug.Log("m_AnimCurrentID :" + m_AnimCurrentID);
        // Measures the clip for the stored m_AnimCurrentID, set by the last EnemyAnimation call.
        return m_objAnimatonClip.animation[m_strEnemyArrayAnimName[(int)m_AnimCurrentID]].length;
    }

    public override void PlayAnimation(string InAnimName)
    {
        if (false == m_objAnimatonClip.animation.IsPlaying(InAnimName))
        {
            m_objAnimatonClip.animation.CrossFade(InAnimName, 0.2f);
        }
    }
    public override bool isPlay()
    {
        string str = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        return m_objAnimatonClip.animation.IsPlaying(str) == true ? true : false;
    }
    public override void AnimationStop()
    {

        m_objAnimatonClip.animation.Stop(m_strEnemyArrayAnimName[(int)m_AnimCurrentID]);


    }
    public override void SetFullCurrentAnimatoin(float fRatio)
    {

        string str = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];
        m_objAnimatonClip.animation[str].weight = fRatio;
    }
    //지정된 메시 시간 body 알아냄 
    public override float GetnormalizedTime()
    {
        string str = m_strEnemyArrayAnimName[(int)m_AnimCurrentID];

        return m_objAnimatonClip.animation[str].normalizedTime;
    }
    //파라미터 이름의 클립이 있는지 확인

    public override bool Exist(string InName)
    {

        return m_objAnimatonClip.animation.GetClip(InName) != null;
    }

    /// <summary>
    /// 다시할때는 이걸로
    /// </summary>
    public override bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
    {
        // Returns false before Initialize has filled the name array.
        if (m_strEnemyArrayAnimName == null)
            return false;
        string str = m_strEnemyArrayAnimName[(int)InAnimatoinCurrent];

        if (m_objAnimatonClip.animation.IsPlaying(str))
            return true;

        return false;
    }

}
