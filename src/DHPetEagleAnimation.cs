/*
 * Fills six animation names from rows 1 to 6 of the pet animation table's Eagle column, skipping
 * row 0.
 */
using UnityEngine;

public class DHPetEagleAnimation : DHPetAnimationBase
{
	protected override void Initilize()
	{
		m_objAnimatonClip = gameObject;
		m_strPetAnimName = null;
		m_strPetAnimName = new string[6];

		for (int i = 0, max = m_strPetAnimName.Length; i < max; i++)
		{
			m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i + 1].Eagle;
		}
	}
}
