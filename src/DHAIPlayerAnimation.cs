/*
 * Plays legacy Animation clips for an AI-driven player by enum ID. Start fills a 12-entry name
 * table from rows 1..12 of the pet animation CSV, and every other method indexes that table with
 * an ePLAYER_AI_Animation value. PlayerAiAnimation records the previous and current IDs and
 * cross-fades to the new clip, and the getters and the speed, weight and stop methods act on the
 * chosen ID's clip. Once DIE is requested, no further change through PlayerAiAnimation is
 * accepted.
 */
using UnityEngine;

public class DHAIPlayerAnimation : MonoBehaviour {
	
	bool bDie;
	
	ePLAYER_AI_Animation		m_PlayerAiAnimationID;
	ePLAYER_AI_Animation		m_PrevPlayerAiAnimationID;
	
	protected GameObject		m_objAnimatonClip;			
	
	public string[]	m_strPlayerAIAnimName;	
	
	void Start()
	{
		bDie = false;
		m_objAnimatonClip = this.gameObject;
		//Add AI And Set Info 
		m_strPlayerAIAnimName = null;
		m_strPlayerAIAnimName = new string[12];		
		
		int leng = m_strPlayerAIAnimName.Length;
		
		for ( int i = 0; i < leng; i++ )
		{
			m_strPlayerAIAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable [i + 1].PlayerAiAnimation;
		}
	}
		
	public ePLAYER_AI_Animation GetPrevAnimation ()
	{
		return m_PrevPlayerAiAnimationID;
	}
	
	public void PlayerAiAnimation ( ePLAYER_AI_Animation InAnimID = ePLAYER_AI_Animation.IDLE , int debug_num = 0 )
	{
		if( bDie)
			return;
		
		// The previous ID is overwritten even when the requested clip is already playing and no
		// cross-fade follows.
		m_PrevPlayerAiAnimationID = m_PlayerAiAnimationID;
		m_PlayerAiAnimationID = InAnimID;
							
		string _strName = null;
						
		// The DIE request itself still plays; only later calls reach the early return above.
		if ( m_PlayerAiAnimationID == ePLAYER_AI_Animation.DIE ) {
			bDie = true;
		}
		
		_strName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];
		
		if ( m_objAnimatonClip == null ) {			
			m_objAnimatonClip = this.gameObject;			
		}
		
		if ( m_objAnimatonClip.animation.IsPlaying (_strName) == false ) {
			if ( _strName.Contains ("run") )
			{
				m_objAnimatonClip.animation[_strName].speed	= 1.0f;
			}
			else
			{				
				// Table entries equal to "n" are rejected with an error log instead of being used
				// as a clip name.
				if(_strName == "n" ) { Debug.LogError("n 들어 왔다 버그 :name:"+ name); return;}
				if ( m_objAnimatonClip != null ) m_objAnimatonClip.animation[_strName].speed	= 1.0f;			
			}
			
			m_objAnimatonClip.animation.CrossFade (_strName, 0.2f);
		}
	}
	
	public void SetSpeedAnimation (float Inspeed, ePLAYER_AI_Animation InAnimCurrentID)
	{		
		string _strName = null;
		
		_strName = m_strPlayerAIAnimName[(int)InAnimCurrentID];		
		if(_strName == "n" ) { Debug.LogError("n 들어 왔다 버그 :" +InAnimCurrentID +"name:"+ name); return;}
		if ( m_objAnimatonClip != null ) m_objAnimatonClip.animation[_strName].speed = Inspeed;
	}
	
	public float GetAnimTime (ePLAYER_AI_Animation InAnimationCurrent )
	{		
		return m_objAnimatonClip.animation[m_strPlayerAIAnimName[(int)InAnimationCurrent]].length;
	}
	
	public void DIrectPlayAnimation ( string InAnimName )
	{
		m_objAnimatonClip.animation.CrossFade (InAnimName, 0.2f);
	}
	
	public bool isPlay ()
	{
		string _strName = null;
		
		_strName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];
		
		return m_objAnimatonClip.animation.IsPlaying( _strName	) ? true : false;
	}
	
	public string GetPlayAnimName ()
	{
		string _strName = null;
		
		_strName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];
		
		return _strName;
	}
	
	public ePLAYER_AI_Animation GetPlayAnimNameID ()
	{
		return m_PlayerAiAnimationID;
	}
	
	public void AnimationStop (int from)
	{				
		m_objAnimatonClip.animation.Stop ( m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID]);
	}
	
	public void SetFullCurrentAnimatoin ( float fRatio )
	{
		string _strName = null;		
		_strName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];
		
		m_objAnimatonClip.animation[_strName].weight = fRatio;
	}
	
	public float GetnormalizedTime ()
	{
		string _strName = null;		
		_strName = m_strPlayerAIAnimName[(int)m_PlayerAiAnimationID];
		
		// normalizedTime runs from 0 to 1 over one pass of the clip and keeps growing past 1 on
		// looping clips.
		return m_objAnimatonClip.animation[_strName].normalizedTime;
	}
}
