/*
 * Fills the owl's six animation names from rows 1 to 6 of PetAnimatoinTable, skipping row 0, using
 * the Owl column.
 */
using UnityEngine;

public class DHPetOwlAnimation : DHPetAnimationBase
{

    protected override void Initilize()
    {
        m_objAnimatonClip = this.gameObject;
        m_strPetAnimName = null;
        m_strPetAnimName = new string[6];
        int count = m_strPetAnimName.Length;
        for (int i = 0; i < count; i++)
        {
            m_strPetAnimName[i] = DHGlobal.s_ScriptCSVPool.PetAnimatoinTable[i+1].Owl;
        }
    }
}
