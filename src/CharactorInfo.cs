/*
 * Holds one character's id, HP, EXP, critical and level, with the numeric stats kept in
 * ObscuredTypes wrappers. SetValues casts the plain arguments into those fields in one call.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public struct CharactorInfo
{
    public eID Player;
    public ObscuredFloat fHP;
    public ObscuredInt iEXP;
    public ObscuredFloat fCritical;
    public ObscuredInt iLevel;
    public void SetValues(eID InPlayer, float InHP, int InEXP, float InCritical, int InLevel, float InMP)
    {
        Player = InPlayer;
        fHP = (ObscuredFloat)InHP;
        iEXP = (ObscuredInt)InEXP;
        fCritical = (ObscuredFloat)InCritical;
        iLevel = (ObscuredInt)InLevel;
    }
};
