using UnityEngine;


//! AI_Guys-> Play with real people pvp mode.
public class PlayerAI
{
    public string strName;              // Name
    public string strPhoto;             // Photo
    //
    public float m_fHP;                 // HP
    public float m_fDamage;             // Dmg
    public float m_fAromr;              // Armor

    /// <summary>
    /// With no arguments this gives an AI with 100 HP, 25 damage and 15 armor.
    /// </summary>
    public PlayerAI(string InstrName = "Kevine", string InstrPhoto = "helmet_3", float InfHP = 100, float InfDamage = 25, float InfArmor = 15)
    {
        strName = InstrName;
        strPhoto = InstrPhoto;
        m_fHP = InfHP;
        m_fDamage = InfDamage;
        m_fAromr = InfArmor;
    }
}
