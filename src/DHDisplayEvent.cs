/*
 * Plays skill and idle animations on this object in response to "OnAnimPlayer" notifications that
 * carry an eID. Only a notification whose eID equals m_eid moves it to the attack-skill state.
 * IDLE_STATE keeps the idle clip playing each frame, and ATTACK_SKILL_STATE plays the skill clip,
 * requests a return to idle, and then waits.
 */
using UnityEngine;
using System.Collections;

public class DHDisplayEvent : DHState 
{
	public eID			m_eid;

	public string skillName = "attack 4" ;
	public string idleName = "idle";

	// Use this for initialization
	void Start () {
		// Registration is undone in OnDestroy, so callbacks stop once this component is destroyed.
		DungeonDLL.DHNotificationCenter.instance.AddObserver(this, OnAnimPlayer ,"OnAnimPlayer");


		SetNextState(StateAnim.IDLE,AnimationID.IDLE) ;
		NextState(STATE_EVENT_ID.EVENT_DEAD) ;

	}

	void OnDestroy()
	{
		DungeonDLL.DHNotificationCenter.instance.RemoveObserver(this, "OnAnimPlayer");
	}

	//=================================================================================
	// to be invoked
	public void SetName(string InskillName, string InidleName, eID Ineid)
	{
		skillName = InskillName ;
		idleName = InidleName ;
		m_eid = Ineid ;
	}

	// play     attack
	private void PlayAnimation(eID IneId)
	{
		if(IneId == m_eid)
		{
			SetNextState(StateAnim.ATTACK_SKILL,AnimationID.ATK02) ;
		}
	}


	private void OnAnimPlayer(object obj)
	{
		// A null or non-enum payload makes this unboxing cast throw.
		eID eid = (eID) obj ;

		PlayAnimation(eid) ;
	}

	//============================================================================
	// idle state
	IEnumerator IDLE_STATE()
	{
		while(m_eState==StateAnim.IDLE)
		{
			PlayAnimation(idleName) ;

			yield return new WaitForEndOfFrame();
		}
		
		NextState(STATE_EVENT_ID.EVENT_ATTACK1);
	}
	
	IEnumerator ATTACK_SKILL_STATE()
	{
		m_bAnimationing = true;
		
		
		while(m_eState==StateAnim.ATTACK_SKILL)
		{
			
			PlayAnimation(skillName) ;

			SetNextState(StateAnim.IDLE,AnimationID.IDLE) ;
							
			// For a 2-second clip this waits 1.5 seconds, before the clip finishes.
			yield return new WaitForSeconds(animation[skillName].length * 0.75f);
		}
		
		NextState(STATE_EVENT_ID.EVENT_ATTACK2);
	}
	
	
	public void PlayAnimation(string AnimName)
	{
		// IDLE_STATE calls this every frame, so the guard keeps an already playing clip from being
		// restarted.
		if ( ! animation.IsPlaying(AnimName) ) {
			Debug.Log(">>>>>>>AnimName:" + AnimName + "NAME:" + gameObject.name);
			animation.CrossFade(AnimName, 0.2f);
		}
	}

}
