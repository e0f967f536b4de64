/*
 * Receives animation events for an AI-controlled warrior and calls the sword's DHSwordBase, the
 * plane effect manager and the DHPlayerAIEquipment trail directly, with no notifications. Start
 * has to run first to resolve m_PlaneFXManager from m_ObjPlaneFXManager.
 */
using UnityEngine;

public class DHWarriorAIAnimFunction : MonoBehaviour
{
	public GameObject m_PlayerSword;
	public Transform m_ObjPlaneFXManager;
	public DHPlaneFXManager m_PlaneFXManager;
	Transform m_Transform;

	void Start()
	{
		m_Transform = this.transform;
		m_PlaneFXManager = m_ObjPlaneFXManager.GetComponent<DHPlaneFXManager>();
	}

	void OnMoveFront(int iOn)
	{
	}

	void OnPlayerSkill02_Swing()
	{
		m_PlaneFXManager.OnSequenceTextureForAI(eID.ATTACK_SECOND_SKILL);
	}

	/// <summary>
	/// Positive values open a swing: 3 or more is the back-to-front combo, 2 the combo and 1 a
	/// right-hand hit. Zero or below clears the global critical flag and ends the swing, passing
	/// true only for -3. For example, 2 gives eHAND.COMBO and -1 gives OnSwingFinishAI(false).
	/// </summary>
	void OnPlayAttackOff(int iOn)
	{
		if (iOn > 0)
		{
			if (iOn >= 3)
			{
				m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true, eHAND.BACK_TO_FRONT_COMBO);
			}
			else if (iOn >= 2)
			{
				//콤보발동 
				m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true, eHAND.COMBO);
			}
			else
			{
				m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true, eHAND.RIGHT);
			}
		}
		else
		{
			SingltonBase<DHGlobal>.Instance.bCritial = false;
			if (iOn == -3)
			{
				m_PlayerSword.GetComponent<DHSwordBase>().OnSwingFinishAI(true);
			}
			else
			{
				m_PlayerSword.GetComponent<DHSwordBase>().OnSwingFinishAI(false);
			}
		}
	}

	void OnTrailOnOff(int iOn)
	{
		if (iOn > 0)
		{
			GetComponent<DHPlayerAIEquipment>().OnProTrailshort(true);
		}
		else
		{
			GetComponent<DHPlayerAIEquipment>().OnProTrailshort(false);
		}
	}
	
	private void AttackSwingFX()
	{
		m_PlaneFXManager.OnSequenceTextureForAI(eID.ATTACK_HOR_LEFT_HAND);
	}

	void OnShoutTremor()
	{
	}

	void OnShieldAttack()
	{
	}
	
	/// <summary>
	/// Closing the left hand disables that sword state before reporting the finish.
	/// </summary>
	private void PlayerAttackOnOff_Left(int iOn)
	{
		if (iOn > 0)
		{
			m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(true, eHAND.LEFT);
		}
		else
		{
			m_PlayerSword.GetComponent<DHSwordBase>().SetSwordState(false, eHAND.LEFT);
			m_PlayerSword.GetComponent<DHSwordBase>().OnSwingFinishAI(false);	
		}
	}

	void OnPlayerSkill02()
	{
		m_PlayerSword.GetComponent<DHSwordBase>().OnKnife(true);
	}

	void onPlayerShieldAttak()
	{
	}
	
	void OnRightHandCircleCollider()
	{
	}
	
	void OnFrontMoveAccelator()
	{
	}
}
