/*
 * Loads the stag's six animation names from PetAnimatoinTable rows 1 to 6 into m_strPetAnimName,
 * skipping row 0.
 */
using UnityEngine;

public class DHPetStagAnimation : DHPetAnimationBase {

	protected override void Initilize()
	{
		m_objAnimatonClip		=	this.gameObject;
		m_strPetAnimName		=	null;
		m_strPetAnimName		=	new string [6];
		
		for (int i=0, j=m_strPetAnimName.Length ;i < j ;i++ )
			m_strPetAnimName[i] = 	DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].Stag;
	}
}
