/*
 * Drives animation states through coroutines that are found by name. Callers first use
 * SetNextState to record the state and the pending animation, then call NextState. NextState turns
 * the current state into the name of a non-public instance method, invokes it and starts the
 * IEnumerator it returns. The properties expose flags for animation end, button press and double
 * tap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using System.Reflection;

public class DHState : MonoBehaviour
{	
	bool bAnimEnd = false;
	bool bdoubletap = false;
	bool bpressbtn = false;
	
	protected StateAnim m_eState = new StateAnim();
	protected bool   m_bAnimGameOver = false;
	
	protected AnimationID m_AnimationPrev = new AnimationID();
	protected AnimationID m_AnimationNext = new AnimationID();
	protected AnimationID m_AnimationCurrent = new AnimationID();
	
	public bool m_bWhirlWindCancel = false;	
	protected bool m_bRunWorking = false;
	protected bool m_bIdleWorking = false;
	
	public bool m_bAnimationing
	{
		set { bAnimEnd =  value;}
		get{ return bAnimEnd;}
	}	
	
	public bool m_bSkillWhirlwind = false;	
	
	protected void  NextState(int i)
	{		
		// A state whose ToString is X resolves to a parameterless method named X_STATE on the
		// runtime type; public methods are not matched by these flags.
		string StateText = m_eState.ToString() + "_STATE" ;	
		System.Type thisType = this.GetType();
		BindingFlags ReflectionFlags = BindingFlags.NonPublic | BindingFlags.Instance;		
		MethodInfo theMethod = thisType.GetMethod(StateText , ReflectionFlags);			
		
		m_AnimationCurrent = m_AnimationNext;
		StartCoroutine((IEnumerator)theMethod.Invoke(this, null));    		
	}
	
	protected void SetNextState(StateAnim InNext, AnimationID InNextAnimation)
	{
		// A request for the animation already pending is ignored, even when the state differs, so
		// the state is not updated.
		if(m_AnimationNext == InNextAnimation)
			return;
		m_AnimationPrev = m_AnimationCurrent;
		m_AnimationNext = InNextAnimation;		
		m_eState = InNext;		
	}

	public StateAnim m_StateAnim
	{
		get {return m_eState;}
	}	
	
	public bool m_bAnimPressButton
	{
		set { bpressbtn =  value;	}
		get { return bpressbtn;}
	}	
	
	public bool m_bDoubleTap
	{
		set { bdoubletap = value;}
		get { return bdoubletap;}
	}	
}
