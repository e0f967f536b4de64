/*
 * Fills six crocodile animation names from PetAnimatoinTable rows 1 to 6 and uses this GameObject
 * as the clip holder.
 */
using UnityEngine;

public class DHPetCrocodileAnimation : DHPetAnimationBase
{
    protected override void Initilize()
    {
        m_objAnimatonClip = gameObject;
        m_strPetAnimName = null;
        m_strPetAnimName = new string[6];
        for (int i = 0, c = m_strPetAnimName.Length; i < c; i++)
        {
            m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i + 1].Crocodile;
        }
    }
}
