/*
 * Base animation interface for enemies, where each method is a virtual no-op or returns a neutral
 * default (false, 0, or the stored current ID) for subclasses to override. Start calls Initialize
 * once, so overrides can do their setup there.
 */
using UnityEngine;

public class EnemyAnimationBase : MonoBehaviour
{
	protected GameObject m_objAnimatonClip;

	public EnemyType m_EnemyType;
	
	protected EnemeyAnimtionID m_AnimCurrentID;
	
	void Start ()
    {
        this.Initialize();
	}
	
	public virtual void Initialize()
	{
		
	}
	public virtual void PlayAnimation(string InAnimName)
	{
		
		
	}
	public virtual bool isPlay()
	{
		return false;
	}
	public virtual void AnimationStop()
	{
		
	}
	public virtual void SetFullCurrentAnimatoin(float fRatio)
	{
		
	}
	
	public virtual float GetnormalizedTime()
	{
		return 0.0f;
	}
	
	public virtual bool Exist(string InName)
	{
		return false;
	}
	
	public virtual EnemeyAnimtionID GetCurrentAnim()
	{
		return this.m_AnimCurrentID;
	}
	
	public virtual void EnemyAnimation(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE )
	{
		
	}
	public virtual void SetSpeedAnimation(EnemeyAnimtionID InAnimCurrentID, float Inspeed)
	{
		
		
	}
	
	public virtual float GetAnimTime(EnemeyAnimtionID InAnimationCurrent)
	{
		return 0.0f;
	}
	
	/// <summary>
	/// Returning false by default means a caller that waits for a clip to end, as the boss attack
	/// state does, sees it as ended at once.
	/// </summary>
	public virtual bool isPlayingNow(EnemeyAnimtionID InAnimatoinCurrent)
	{
		return false;
	}
	
	public virtual void EnemyAnimationSimple(EnemeyAnimtionID InAnimID = EnemeyAnimtionID.IDLE )
	{
		
	}

}
