using UnityEngine;

/// <summary>
/// Base of the pet animation components. A subclass fills m_strPetAnimName in Initilize with one
/// clip name per PetAnimatoin value (rows 1 to 6 of the pet animation table) and sets
/// m_objAnimatonClip to the object carrying the Animation. The pet AI then plays clips by
/// PetAnimatoin through PetAnimation.
/// </summary>
public class DHPetAnimationBase : MonoBehaviour
{
	protected GameObject m_objAnimatonClip;
	protected string[] m_strPetAnimName;

	void Start()
	{
		if (m_objAnimatonClip == null)
		{
			Initilize();
		}
	}

	protected virtual void Initilize()
	{
	}

	/// <summary>
	/// Cross-fades to the clip of InAnim unless it is already playing. InTransID only tells which
	/// caller asked (a TransType value), it does not change the blend. The names are loaded on the
	/// first call if Start has not run yet.
	/// </summary>
	public void PetAnimation(PetAnimatoin InAnim, int InTransID = 0)
	{
		if (m_objAnimatonClip == null)
		{
			Initilize();
		}

		string strName = m_strPetAnimName[(int)InAnim];

		if (!m_objAnimatonClip.animation.IsPlaying(strName))
		{
			// A table name the Animation does not hold leaves the current clip playing.
			if (m_objAnimatonClip.animation.GetClip(strName) != null)
			{
				m_objAnimatonClip.animation.CrossFade(strName, 0.2f);
			}
		}
	}

	/// <summary>
	/// Length in seconds of the clip of InAnim.
	/// </summary>
	public float GetAnimTime(PetAnimatoin InAnim)
	{
		if (m_objAnimatonClip == null)
		{
			Initilize();
		}
		return m_objAnimatonClip.animation[m_strPetAnimName[(int)InAnim]].length;
	}
}
