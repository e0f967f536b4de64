/*
 * Provides time-attack text: the TimeAtk asset for the DHGlobal language (English when unmatched)
 * is read once into the inherited stringList and split on '\n'. GetList returns the line at the
 * eTimeAtk value's position.
 */
using System;
using UnityEngine;

public class DHTimeAttackLoadTxt : DHLoadTextBase
{
    public DHTimeAttackLoadTxt() : base() { }

    protected override void OnLoad()
    {

        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/TimeAtk_English");
                break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;

        stringList = fileFullPath.Split('\n');

        Resources.UnloadAsset(_txtFile);
    }

    /// <summary>
    /// Unlike the other loaders, this GetList is not virtual, so subclasses cannot override it; it
    /// loads the file on first use when the list is empty.
    /// </summary>
    public string GetList(eTimeAtk InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        return stringList[(int)InTex];
    }

}
