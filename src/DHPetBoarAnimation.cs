/*
 * Fills six pet animation names from rows 1 to 6 of the pet animation table, Boar column, with
 * this object as the clip holder.
 */
using UnityEngine;
using DungeonDLL;
public class DHPetBoarAnimation : DHPetAnimationBase {
	
	protected override void Initilize () {
		m_objAnimatonClip 	= gameObject;
		m_strPetAnimName 	= null;
		
		m_strPetAnimName 		= new string[6];
		for(int i = 0 , icnt=m_strPetAnimName.Length ; i<icnt ; i++)
		{
			m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].Boar;
		}
	}
}
