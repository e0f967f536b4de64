/*
 * Serves ranking-screen strings by eRankList value from a per-language text asset chosen through
 * DHGlobal, with English as the fallback. The split lines are cached in the inherited stringList;
 * once it is filled, OnLoad returns at once, so a later language switch keeps the old text.
 */
using System;
using UnityEngine;

public class DHRankLoadText : DHLoadTextBase
{
    public DHRankLoadText() : base() { }

    protected override void OnLoad()
    {
        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Rank_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Rank_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Rank_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Rank_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Rank_English");
                break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;

        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }


    public virtual string GetList(eRankList InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // eRankList values index lines from zero, and an index past the file's last line throws
        // IndexOutOfRangeException.
        return stringList[(int)InTex];

    }
}
