/*
 * Loads skill-scene text lines for the current DHGlobal language and also builds skill stat
 * strings in code. OnLoad caches the split file in the inherited stringList. GetRestString and
 * GetPassiveRestString read the language again on every call and join numbers into text that
 * carries bracketed hex color tags.
 */
using System;
using UnityEngine;

public class DHSkillLoadText : DHLoadTextBase
{
    public DHSkillLoadText() : base() { }

    protected override void OnLoad()
    {
        // Once lines are cached the load is skipped, so the file for the first language seen stays
        // in use.
        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/SkillScene_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/SkillScene_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/SkillScene_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/SkillScene_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/SkillScene_English");
                break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;

        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    /// <summary>
    /// Formats an active skill's damage, cooldown and MP cost as three colored lines. The numbers
    /// use the current culture's default ToString, so in some cultures 12.5 may print as 12,5.
    /// </summary>
    public string GetRestString(float InDamage, int CooTime, int InSpendMP)
    {

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                // Uses the same three-line layout and colors as the English case; only the labels
                // and units differ.
                return "[9fd9ff]데미지: [ffffff]+" + InDamage + " % \n[9fd9ff]쿨 타임: [ffffff]" + CooTime + " 초\n[9fd9ff]마나소모: [ffffff]" + InSpendMP + " Mp";
            case eLangugage.ENGLISH:
                return "[9fd9ff]Damage: [ffffff]+" + InDamage + " %   \n[9fd9ff]Cool time: [ffffff]" + CooTime + " Sec\n[9fd9ff]Mp: [ffffff]" + InSpendMP + " Mp";
            // Russian shares the English wording.
            case eLangugage.RUSIAN:
                return "[9fd9ff]Damage: [ffffff]+" + InDamage + " %   \n[9fd9ff]Cool time: [ffffff]" + CooTime + " Sec\n[9fd9ff]Mp: [ffffff]" + InSpendMP + " Mp";
            // Chinese and any other language get one plain line without color tags: InDamage 15,
            // CooTime 3 and InSpendMP 20 give "Damage: 15%   Cooltime: 3Sec/ 20Mp".
            default:
                return "Damage: " + InDamage + "%   Cooltime: " + CooTime + "Sec/ " + InSpendMP + "Mp";
        }
    }

    /// <summary>
    /// Builds a one-line label for a passive skill's percentage bonus; for example, PASSIVE_HP_UP
    /// with 10 in English gives "[9fd9ff]Hp: [ffffff]+10%". Callers must handle null, which comes
    /// back for any skill outside the seven passive cases and for every language except Korean,
    /// English and Russian.
    /// </summary>
    public string GetPassiveRestString( eSKILL InCurrentSkill, float InDamage )
    {
        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                switch (InCurrentSkill)
                {
                    case eSKILL.PASSIVE_ATK_UP:
                        return "[9fd9ff]무기 공격력: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
                        return "[9fd9ff]치명타 확율: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_CRITICAL_DMG_UP:
                        return "[9fd9ff]치명타 공격력: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_MP_UP:
                        return "[9fd9ff]마나: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_HP_UP:
                        return "[9fd9ff]체력: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_ARMOR_UP:
                        return "[9fd9ff]방어력: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_MOVE_SPEED_UP:
                        return "[9fd9ff]이동 속도: [ffffff]+" + InDamage + "%";

                    default:
                        return null;
                }

            // English and Russian fall through to one shared set of English labels.
            case eLangugage.ENGLISH:
            case eLangugage.RUSIAN:
                switch (InCurrentSkill)
                {
                    case eSKILL.PASSIVE_ATK_UP:
                        return "[9fd9ff]Attack: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_CRITICAL_RATIO_UP:
                        return "[9fd9ff]Hit Chance: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_CRITICAL_DMG_UP:
                        return "[9fd9ff]Hit Damage: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_MP_UP:
                        return "[9fd9ff]Mp: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_HP_UP:
                        return "[9fd9ff]Hp: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_ARMOR_UP:
                        return "[9fd9ff]Defense: [ffffff]+" + InDamage + "%";

                    case eSKILL.PASSIVE_MOVE_SPEED_UP:
                        return "[9fd9ff]Speed : [ffffff]+" + InDamage + "%";

                    default:
                        return null;
                }


            default:
                return null;

        }

      
    }
}
