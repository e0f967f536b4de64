/*
 * Drives the player character's legacy Animation component through a set of coroutine states, one
 * per StateAnim value. OnIPlayerSetting fills m_strArrayAnimName from the CSV table so an
 * AnimationID can be used as an index to a clip name. Each *_STATE coroutine plays its clip,
 * usually queues the next state with SetNextState, waits a share of the clip length or loops while
 * m_eState is unchanged, and then calls NextState. SetDirectState and SetAllDirectState let
 * outside code force a state. The flags m_bAnimationing, m_bSkillsWorking and the per-state
 * working flags are shared between these coroutines and the guards in SetDirectState.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;
public class DHPlayerAnimation : DHState, IPlayer{

	
	/// <summary>
	/// Callback shape for animation events: the GameObject raising the event and the eID cue it
	/// sends, such as PLAYER_WALK or ATTACK_WHIRL_WIND_END.
	/// </summary>
	public delegate void eIDDelegate(GameObject go , eID IneID);

	/// <summary>
	/// Set while a roll, skill, counter or whirlwind coroutine runs; SetDirectState ignores
	/// ordinary requests while it is true.
	/// </summary>
	public bool m_bSkillsWorking = false;

	/// <summary>
	/// Last id passed to PlayAnimation(AnimationID); StopAnimation and GetCurrentAnim read it.
	/// </summary>
	private AnimationID m_AnimCurrentID;
	private AnimationID m_PrevAnimID;
	public GameObject m_objAnimatonClip = null;
	private Transform m_Transform = null;
	public eID m_eid;
	/// <summary>
	/// Clip names indexed by (int)AnimationID, filled once by OnIPlayerSetting.
	/// </summary>
	public string[] m_strArrayAnimName = null;
	/// <summary>
	/// A clone starts straight in ATTACK_RND with ATK01 on enable instead of APPEAR.
	/// </summary>
	public bool m_bClone = false;

	public eIDDelegate	onEventAnim = null;
	/// <summary>
	/// Sound hook; every call site checks it for null first.
	/// </summary>
	public eIDDelegate	OnEventPlayerAnimSound = null;
	private int countX;
	private float nCountAnim;
	private int nCountAnimation;

	/// <summary>
	/// Loads the CSV data, then builds the name table only if it is still null, so repeated calls
	/// from Start, OnEnable and PlayAnimation don't rebuild it. CSV row i goes into slot i-1, e.g.
	/// row 1 fills slot 0. Warriors and any unlisted eID use the warrior column; archers use the
	/// archer column.
	/// </summary>
	public void OnIPlayerSetting(){

		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		if(m_strArrayAnimName == null)
		{
			m_strArrayAnimName = new string[DHGlobal.s_ScriptCSVPool.PlayerAnimInfo.Info_Row];
			for(int i = 1 ; i < m_strArrayAnimName.Length; ++i){
				switch(m_eid){
				case eID.WARRIOR:
					m_strArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[i].Anim_Warrior;
					break;
				case eID.ARCHER:
					m_strArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[i].Anim_Archer;
					break;
				default:
					m_strArrayAnimName[i-1] = DHGlobal.s_ScriptCSVPool.PlayerAnimInfo[i].Anim_Warrior;
					break;
				}

			}
		}
	}// OnIPlayerSetting

	/// <summary>
	/// RUN and IDLE are put on layer 0, and attack clips get the base attack speed. The clip names
	/// must already be loaded, which is why OnIPlayerSetting runs first.
	/// </summary>
	void Start(){

		OnIPlayerSetting();
		m_bAnimGameOver=false;
		if (m_objAnimatonClip == null) {
			m_objAnimatonClip = this.gameObject;			
		}

		m_Transform = this.transform;

		m_objAnimatonClip.animation[m_strArrayAnimName[(int)AnimationID.RUN]].layer = 0;
		m_objAnimatonClip.animation[m_strArrayAnimName[(int)AnimationID.IDLE]].layer = 0;
			
		OnEnable();

		
		m_bRunWorking = false;
		m_bIdleWorking = false;
		m_bSkillWhirlwind = false;
		
		SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATK01); 
		SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATK02); 
		SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.COMBO_ATTAK1); 
		SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.COMBO_ATTAK2); 
		SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATTACK_SD_DASH); 
		SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATTACK_LAND_TREMOR_SKILL); 
		SetAnimSpeed(DHCharacterInfo.fAtkSpeed_100, AnimationID.ATTACK_WHIRLWINDING); 
	}

	/// <summary>
	/// Falls back to this GameObject's own Animation when no clip object was assigned, then picks
	/// the entry state: clones attack at once, others play APPEAR.
	/// </summary>
	void OnEnable(){
		if (m_objAnimatonClip == null) {
			m_objAnimatonClip = this.gameObject;			
		}
		OnIPlayerSetting();
		if (m_bClone) {
			SetNextState(StateAnim.ATTACK_RND, AnimationID.ATK01);
		} else {
			SetNextState(StateAnim.APPEAR, AnimationID.APPEAR);
		}
		NextState(33);

	}

	

	public void SetGameOver(bool InPlayerDIe){
		m_bAnimGameOver=InPlayerDIe;

	}

	/// <summary>
	/// Sends the walk-stop sound and plays the current clip. It calls no NextState, so the machine
	/// stays in the death state.
	/// </summary>
	IEnumerator DIE_STATE()
	{	
		if (OnEventPlayerAnimSound != null) OnEventPlayerAnimSound(this.gameObject, eID.PLAYER_WALK_STOP);
		PlayAnimation(m_AnimationCurrent);
		yield return new WaitForSeconds( 0.5f);
	}


	IEnumerator APPEAR_AIR_STATE()
	{	
		
		while(m_eState == StateAnim.IDLE)
		{		
			PlayAnimation(m_AnimationCurrent);
			SetNextState(StateAnim.APPEAR, AnimationID.APPEAR);
			yield return new WaitForEndOfFrame();
		}
		NextState(44);
	}
	
	/// <summary>
	/// Each pass replays the hit clip and queues IDLE, then waits 0.25 s before checking the state
	/// again.
	/// </summary>
	IEnumerator HITED_STATE()
	{	
		
		while(m_eState == StateAnim.HITED)
		{		
			PlayAnimation(m_AnimationCurrent);
			SetNextState(StateAnim.IDLE, AnimationID.IDLE);
			yield return new WaitForSeconds( 0.25f);
		}
		
		NextState(55);
	}
	
	/// <summary>
	/// m_bAnimationing stays true for the whole entrance. Each pass waits 40% of the APPEAR clip
	/// length, e.g. 0.8 s for a 2 s clip, with IDLE already queued.
	/// </summary>
	IEnumerator APPEAR_STATE()
	{	
		
		if(m_objAnimatonClip == null){
			yield return null;
		}
		
		m_bAnimationing = true;
		while(m_eState == StateAnim.APPEAR)
		{		
			m_AnimationCurrent = AnimationID.APPEAR;
			PlayAnimation(AnimationID.APPEAR);
			SetNextState(StateAnim.IDLE, AnimationID.IDLE);
			yield return new WaitForSeconds(m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.4f);
		}
		m_bAnimationing = false;
		NextState(11);
	}
	
	/// <summary>
	/// Plays the shout once and waits 80% of its length before going back to IDLE.
	/// </summary>
	IEnumerator SHOUT_STATE()
	{	
		if(m_objAnimatonClip == null){
			yield return null;
		}
		m_bAnimationing = true;
		PlayAnimation(m_AnimationCurrent);
		yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.8f);
		m_bAnimationing = false;
		SetNextState(StateAnim.IDLE, AnimationID.IDLE);
		NextState(12);
	}
	
	
	/// <summary>
	/// The local rotation is reset first so that spin left over from the whirlwind is undone.
	/// m_bIdleWorking keeps a second IDLE coroutine from running the body while one is already
	/// looping. Outside town mode it also resets the enemy hit count.
	/// </summary>
	IEnumerator IDLE_STATE()
	{	
		m_objAnimatonClip.transform.localRotation=Quaternion.identity;
		if(m_bIdleWorking == false){	
			m_bIdleWorking = true;
			if(SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.TOWN)
				DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.RESET_ENEMY_HIT_COUNT);
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
			
			
			
			
			if (OnEventPlayerAnimSound != null) {
				OnEventPlayerAnimSound(this.gameObject  , eID.PLAYER_WALK_STOP);
			}
			while(m_eState == StateAnim.IDLE)
			{		
				PlayAnimation(m_AnimationCurrent);	
				
				yield return new WaitForEndOfFrame();
			}
			NextState(13);
			m_bIdleWorking = false;
		}
		yield return new WaitForEndOfFrame();
	}
	
	/// <summary>
	/// Revival forces SHOUT with InPlayerDie false, so SetDirectState's roll, shout, skill and
	/// game-over guards still apply.
	/// </summary>
	public void OnRevival(){
		SetDirectState(StateAnim.SHOUT , AnimationID.SHOUT , false);
		NextState(14);
	}
	
	/// <summary>
	/// m_bRunWorking guards against overlapping run loops. The first footstep sound plays on entry,
	/// the next one after 0.65 s, and then one every 0.5 s while the state stays RUN.
	/// </summary>
	IEnumerator RUN_STATE()
	{	
		
		if(m_bRunWorking == false){
			
			m_bRunWorking = true;
			DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.RESET_ENEMY_HIT_COUNT);
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_RUN);
			DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.RESET_SWORD_COLLIDER);
			if (OnEventPlayerAnimSound != null) OnEventPlayerAnimSound(this.gameObject  , eID.PLAYER_WALK);
			
			float fTime = Time.time + 0.65f;
			while(m_eState == StateAnim.RUN)
			{
				PlayAnimation(m_AnimationCurrent);
				if((fTime -Time.time ) < 0 ){
					if (OnEventPlayerAnimSound != null) OnEventPlayerAnimSound(this.gameObject  , eID.PLAYER_WALK);
					fTime = Time.time + 0.5f;
				}
				yield return new WaitForEndOfFrame();
			}

			m_bAnimationing = false;
			NextState(15);
			
			
			m_bRunWorking = false;
		}
		yield return new WaitForEndOfFrame();
		
	}
	
	public void AnimationStop(){
		m_objAnimatonClip.animation.Stop();
		
	}

	/// <summary>
	/// Unlike SetDirectState this has no game-over, roll, shout or skill guard, and it always
	/// advances the state.
	/// </summary>
	public void SetAllDirectState(StateAnim InNext , AnimationID InNextAnimation){
		if(m_objAnimatonClip != null){
			StopAnimation(AnimationID.IDLE);
			SetNextState(InNext, InNextAnimation);
			NextState(16);
		}else
		{
			Debug.LogError("erro InNextAnimation:"+InNextAnimation);
		}
	}
	
	/// <summary>
	/// Unless InPlayerDie is true, requests are dropped while ROLL or SHOUT is playing or a skill
	/// is working. Only DIE, RUN and SHOUT advance at once. Any other state is just queued and
	/// takes effect when the running coroutine calls NextState.
	/// </summary>
	public void SetDirectState(StateAnim InNext = StateAnim.APPEAR, AnimationID InNextAnimation = AnimationID.APPEAR, bool InPlayerDie = false)
	{
		if(m_bAnimGameOver){
			return;
		}
		if(!InPlayerDie){
			if(IsPlayAnimation(AnimationID.ROLL) || IsPlayAnimation(AnimationID.SHOUT))
				return ;
			if(m_bSkillsWorking)
				return ; 
		}
		if(m_objAnimatonClip != null){
		StopAnimation(AnimationID.IDLE);
				SetNextState(InNext, InNextAnimation);
			if(InNextAnimation == AnimationID.DIE || InNextAnimation == AnimationID.RUN || InNextAnimation == AnimationID.SHOUT ){
				NextState(16);
			}
		}else
		{
			Debug.LogError("erro InNextAnimation:"+InNextAnimation);
		}
	}
	
	public void SetNextStateAnimation(StateAnim InNext , AnimationID InNextAnimation){
		SetNextState(InNext, InNextAnimation);
	}
	
	/// <summary>
	/// Returns 0 when there is no clip object. GetAnimTime does the same lookup without that check.
	/// </summary>
	public float GetAnimPlayTime(AnimationID InAnimationID){
		if(m_objAnimatonClip == null){
			Debug.LogWarning("getanimplay null");
			return 0f;	
		}
		return m_objAnimatonClip.animation[m_strArrayAnimName[(int)InAnimationID]].length;
	}
	
	/// <summary>
	/// Plays the defence entry clip and waits 45% of its length. It then keeps looping DEFENCE_LOOP
	/// for as long as the state stays DEFENCE and the button is held.
	/// </summary>
	IEnumerator DEFENCE_STATE()
	{
		
		m_bAnimationing = true;
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
		
		PlayAnimation(m_AnimationCurrent);
		yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].length * 0.45f);
		while(m_eState == StateAnim.DEFENCE &&  m_bAnimPressButton)
		{
			
			m_AnimationCurrent = AnimationID.DEFENCE_LOOP;
			PlayAnimation(AnimationID.DEFENCE_LOOP);
			yield return new WaitForEndOfFrame();
		}
		
		NextState(17);
		
		m_bAnimationing = false;
	}

	public void SetAnimSpeed(float fspd, AnimationID InAnimationID){
		m_objAnimatonClip.animation[m_strArrayAnimName[(int)InAnimationID]].speed = fspd; 
	}
	
	/// <summary>
	/// The roll lasts a fixed 0.5 s whatever its clip length is. m_bSkillsWorking blocks
	/// SetDirectState for that time.
	/// </summary>
	IEnumerator ATTACK_ROLL_STATE()
	{
		
		m_bSkillsWorking = true;
		m_bAnimationing = true;
		
		float fTime = Time.time + 0.5f;
		while( (fTime-Time.time) > 0f ){ 
			PlayAnimation(m_AnimationCurrent);
			yield return new WaitForEndOfFrame();
		}
		
		
		
		{
			SetNextState(StateAnim.IDLE, AnimationID.IDLE);	
		}
		
		NextState(18);
		
		m_bSkillsWorking = false;
		m_bAnimationing = false;
	}
	
	IEnumerator ATTACK_SKILL_STATE()
	{
		
		m_bSkillsWorking = true;
		m_bAnimationing = true;
		// The starting animation is saved here so that, after the loop, the UI message matches the
		// skill that began, even if m_AnimationCurrent has since been changed.
		AnimationID InAnimation = m_AnimationCurrent;
		
		DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.GAME_BATTLE_START);
		while(m_eState == StateAnim.ATTACK_SKILL)
		{
			PlayAnimation(m_AnimationCurrent);
			SetNextState(StateAnim.IDLE, AnimationID.IDLE);	
			yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].length*0.8f);
		}
		
		if(InAnimation == AnimationID.ATTACK_SD_DASH){
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_SD_DASH_SKILL);
		}
		else if(InAnimation == AnimationID.ATTACK_LAND_TREMOR_SKILL){
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_SECOND_SKILL);
		}
		
		NextState(18);
		
		m_bSkillsWorking = false;
		m_bAnimationing = false;
	}
	
	/// <summary>
	/// Counter attack: plays one clip, waits 80% of its length, then returns to IDLE.
	/// </summary>
	IEnumerator COUNT_ATTACK_STATE()
	{
		m_bSkillsWorking = true;
		m_bAnimationing = true;
		
		PlayAnimation(m_AnimationCurrent);
		yield return new WaitForSeconds(m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].length*0.8f);
		
		SetNextState(StateAnim.IDLE, AnimationID.IDLE);
		NextState(18);
		
		m_bSkillsWorking = false;
		m_bAnimationing = false;
	}
	
	/// <summary>
	/// m_bSkillWhirlwind keeps a second whirlwind from starting. The wind-up takes two waits of 40%
	/// of the clip each, with the UI notified between them. Without a cancel, the loop spins for as
	/// long as the global m_bWhileWind stays true, so some other code has to clear that flag to end
	/// it. The cleanup that follows always runs, whether or not the spin happened.
	/// </summary>
	IEnumerator ATTACK_SPSKILL_STATE()
	{
		if(m_bSkillWhirlwind == false){
			m_bSkillWhirlwind = true;
			m_bAnimationing = true;
			m_bSkillsWorking = true;
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
			PlayAnimation(m_AnimationCurrent);
			
			yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length*0.4f);
			
			
			DHNotificationCenter.instance.PostNotification("OnMessageToUIManager", eID.ATTACK_WHIRL_WIND);
			
			yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length*0.4f);
			
			if(m_bWhirlWindCancel == false){
				
				
				SingltonBase<DHGlobal>.Instance.m_bWhileWind = true;
				m_AnimationCurrent = AnimationID.ATTACK_WHIRLWINDING_LOOP;
				PlayAnimation(AnimationID.ATTACK_WHIRLWINDING_LOOP);
				if (OnEventPlayerAnimSound != null) OnEventPlayerAnimSound(this.gameObject, eID.ATTACK_WHIRL_WIND);
				DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_WHIRL_WIND);
				DHNotificationCenter.instance.PostNotification("OnSequencFX", eID.ATTACK_WHIRL_WIND);
				
				while(SingltonBase<DHGlobal>.Instance.m_bWhileWind == true){
						// (0,-3,0) × 360 gives -1080 degrees per second around Y, which is three
						// turns a second; scaling by deltaTime keeps that rate the same at any
						// frame rate.
						m_objAnimatonClip.transform.Rotate(new Vector3(0,-3,0)*Time.deltaTime * 360f);
					yield return new WaitForEndOfFrame();
				}
				
			}
			
			m_objAnimatonClip.transform.localRotation=Quaternion.identity;
			
			SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
			if (OnEventPlayerAnimSound != null) OnEventPlayerAnimSound(this.gameObject, eID.ATTACK_WHIRL_WIND_END);
			DHNotificationCenter.instance.PostNotification("OnPlayerMovingStop", null);
			DHNotificationCenter.instance.PostNotification("OnSKillWorking", eID.ATTACK_WHIRL_WIND_END);
			
			m_bSkillsWorking = false;
			m_bAnimationing = false;
			SingltonBase<DHGlobal>.Instance.m_bWhileWind = false;
			
			SetNextState(StateAnim.IDLE, AnimationID.IDLE);
			
			NextState(19);
			
			
			m_bSkillWhirlwind = false;
		}
		yield return new WaitForEndOfFrame();
		
	}
	
	public float GetAnimTime(AnimationID InAnimationCurrent){
		return m_objAnimatonClip.animation[m_strArrayAnimName[(int)InAnimationCurrent]].length;
	}
	
	
	/// <summary>
	/// Runs a three-step combo on nProcessAnimation: 0 plays ATK01, 1 plays ATK02, 2 plays
	/// COMBO_ATTAK2, then it wraps back to 0. A step starts only while the button is held or
	/// double-tapped and none of the three attack clips is playing; releasing the input queues
	/// IDLE.
	/// </summary>
	IEnumerator ATTACK_RND_STATE()
	{
		if(m_bAnimationing == false){
			m_bAnimationing = true;
			
			if (OnEventPlayerAnimSound != null) OnEventPlayerAnimSound(this.gameObject  , eID.PLAYER_WALK_STOP);
			DHNotificationCenter.instance.PostNotification("OnEventZoomInOut", eID.WARRIOR_BATTLE);
			int nProcessAnimation = 0;
			while(m_eState == StateAnim.ATTACK_RND)
			{
				
				if(nProcessAnimation == 0){
					if(m_bAnimPressButton == true  || m_bDoubleTap == true){
						if(IsPlayAnimation(AnimationID.ATK01) == false
						   && IsPlayAnimation(AnimationID.ATK02) == false
						   && IsPlayAnimation(AnimationID.COMBO_ATTAK2) == false
						   ){
							if(SingltonBase<DHGlobal>.Instance.g_bAUTO_ATTACK_WORKING == true){
								// In auto attack the first hit alternates by parity, with ATK01 on
								// even counts. The counter resets to 0 once it passes 100, so
								// after 101 increments it is 0 again.
								if(nCountAnimation % 2 == 0){
									m_AnimationCurrent = AnimationID.ATK01;
									PlayAnimation(AnimationID.ATK01);
								}
								else
								{
									m_AnimationCurrent = AnimationID.ATK02;
									PlayAnimation(AnimationID.ATK02);
								}
								++nCountAnimation;
								if(nCountAnimation > 100){
									nCountAnimation = 0;
								}
							}else{
								m_AnimationCurrent = AnimationID.ATK01; // ATK01
								PlayAnimation(AnimationID.ATK01);
							}
							// Waiting 85% of the clip, e.g. 0.85 s for a 1 s clip, opens the next
							// combo step before the clip ends.
							yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length*0.85f);
							nProcessAnimation = 1;
						}
						yield return new WaitForEndOfFrame();
					}else{
						SetNextState(StateAnim.IDLE, AnimationID.IDLE);	
						yield return new WaitForEndOfFrame();
						
					}
				}
				
				else if(nProcessAnimation == 1){
					if(m_bAnimPressButton == true  || m_bDoubleTap == true){
						if(IsPlayAnimation(AnimationID.ATK01) == false
						   && IsPlayAnimation(AnimationID.ATK02) == false
						   && IsPlayAnimation(AnimationID.COMBO_ATTAK2) == false
						   ){
							m_AnimationCurrent = AnimationID.ATK02;
							PlayAnimation(AnimationID.ATK02);	//ATK02
									
							// The second hit waits only 65% of its clip, so the finisher can
							// follow sooner.
							yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length*0.65f);
							nProcessAnimation = 2;
						}
					}else{
						SetNextState(StateAnim.IDLE, AnimationID.IDLE);	
						
					}
				}
				
				
				
				else if(nProcessAnimation == 2){
					
					
					if(m_bAnimPressButton == true  || m_bDoubleTap == true){
						if(IsPlayAnimation(AnimationID.ATK01) == false
						   && IsPlayAnimation(AnimationID.ATK02) == false
						   && IsPlayAnimation(AnimationID.COMBO_ATTAK2) == false
						   ){
							
							m_AnimationCurrent = AnimationID.COMBO_ATTAK2;
							PlayAnimation(AnimationID.COMBO_ATTAK2);
							
							// The finisher waits its full length before the combo goes back to
							// step 0.
							yield return new WaitForSeconds( m_objAnimatonClip.animation[m_strArrayAnimName[(int)m_AnimationCurrent]].clip.length);
							
							nProcessAnimation = 0;
						}
						
					}else{
						SetNextState(StateAnim.IDLE, AnimationID.IDLE);	
					}
					
				}
				
				yield return new WaitForEndOfFrame();
			}//end while
			
			m_bAnimationing = false;
			NextState(20);
		}
		yield return new WaitForEndOfFrame();
	}//end ATTACK_RND_STATE()
	
	/// <summary>
	/// Cross-fades over 0.2 s, but only if that clip isn't already playing, so calling it every
	/// frame does not restart the clip.
	/// </summary>
	public void PlayAnimation(string InAnimName){
		if(!m_objAnimatonClip.animation.IsPlaying(InAnimName)){
			m_objAnimatonClip.animation.CrossFade(InAnimName,0.2f);
		}
		
	}
	//여기서 에니메이션 플레이 정지. 
	public void StopAnimation(AnimationID InAnimID = AnimationID.IDLE){
		// The clip is chosen from m_AnimCurrentID, the last id played.
		string name = m_strArrayAnimName[(int)m_AnimCurrentID];
		m_objAnimatonClip.animation.Stop(name);
	}
	
	/// <summary>
	/// Returns false while the name table is not yet loaded, and falls back to this GameObject when
	/// no clip object is set.
	/// </summary>
	public bool IsPlayAnimation(AnimationID InId){
		string animname = null;
		if(m_strArrayAnimName == null){
			return false;
		}
		animname = m_strArrayAnimName[(int)InId];
		if(m_objAnimatonClip == null){
			m_objAnimatonClip = this.gameObject;			
		}
		if(m_objAnimatonClip.animation.IsPlaying(animname)){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// The ids are recorded before any check, so GetCurrentAnim reports the requested id even when
	/// playback is then refused. A missing name table triggers a load and nothing plays on that
	/// call.
	/// </summary>
	public void PlayAnimation(AnimationID InAnimID = AnimationID.IDLE){
		m_PrevAnimID = m_AnimCurrentID;
		m_AnimCurrentID = InAnimID;
		
		string name = null;
		// 애니메이션 조건 체크.
		if(m_strArrayAnimName == null
		   ||  m_strArrayAnimName.Length <= 0){
			OnIPlayerSetting();
			return ;
		}
		name = m_strArrayAnimName[(int)m_AnimCurrentID];
		// While any of these clips is playing, every request except DIE is ignored, so skills and
		// rolls can't be cut short.
		if(m_objAnimatonClip.animation.IsPlaying("skill01") && InAnimID != AnimationID.DIE){
			return ;
		}else if(m_objAnimatonClip.animation.IsPlaying("atk_shield") && InAnimID != AnimationID.DIE){
			return ;
		}else if(m_objAnimatonClip.animation.IsPlaying("atk_wheelwind01") && InAnimID != AnimationID.DIE){
			return ;
		}else if(m_objAnimatonClip.animation.IsPlaying("atk_wheelwind02") && InAnimID != AnimationID.DIE){
			return ;
		}else if(m_objAnimatonClip.animation.IsPlaying("roll") && InAnimID != AnimationID.DIE){
			return ;
		}
		
		
		if(m_objAnimatonClip != null){
			if(!m_objAnimatonClip.animation.IsPlaying(name)){
				if(m_bAnimGameOver){
					return ;
				}
				// IDLE blends in with a cross-fade, while every other clip starts at once with
				// Play. Neither runs after game over or while the same clip is already playing.
				if(InAnimID == AnimationID.IDLE){
					m_objAnimatonClip.animation.CrossFade(name);
				}else{
					m_objAnimatonClip.animation.Play(name);	
				}
			}
		}else{
			Debug.LogError("m_objAnimatonClip:" + m_objAnimatonClip);
		}
	}
	
	/// <summary>
	/// True when the Animation component holds a clip by that name.
	/// </summary>
	public bool Exist(string InName){
		return !(m_objAnimatonClip.animation.GetClip(InName) == null);
	}
	
	public AnimationID GetCurrentAnim(){
		return m_AnimCurrentID;
	}
	
	
	void LateUpdate(){
	}
	
	
}//class
