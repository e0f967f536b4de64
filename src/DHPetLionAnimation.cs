/*
 * Loads the lion's six animation names from the Lion column of the pet animation table at rows
 * i+1, and uses this GameObject as the animation object.
 */
using UnityEngine;
public class DHPetLionAnimation : DHPetAnimationBase 
{
#region MEMBER VALUE	
#endregion

#region BUILT-IN FUNC
#endregion

#region PROPERTY
#endregion
	
#region PUBLIC
#endregion

#region PRIVATE
	protected override void Initilize()
	{
		m_objAnimatonClip = 	gameObject;
		m_strPetAnimName = null;
		m_strPetAnimName = new string[6];
		
		for(int i = 0, max = m_strPetAnimName.Length; i < max; i++)
		{
			m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].Lion;
		}
	}
#endregion

#region GENERATER / GETTER / SETTER
#endregion
}
