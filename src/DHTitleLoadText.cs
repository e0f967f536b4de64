/*
 * Gives title-screen strings by eTitle value, taken from the language-specific Title text asset
 * chosen through DHGlobal with an English fallback. The file is split into lines once and kept in
 * the inherited stringList; GetList triggers OnLoad only while that list is empty.
 */
using System;
using UnityEngine;

public class DHTitleLoadText : DHLoadTextBase
{
    public DHTitleLoadText() : base() { }

    protected override void OnLoad()
    {
        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Title_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Title_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Title_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Title_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Title_English");
                break;
        }


        fileFullPath = _txtFile.text;
        nCount = 0;

        // Entry N is file line N counted from zero, so the text file's line order must stay in
        // step with eTitle.
        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }


    public virtual string GetList(eTitle InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        return stringList[(int)InTex];

    }
}
