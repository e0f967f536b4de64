/*
 * Reads the loading-tip text asset for the language in DHGlobal (unknown languages fall back to
 * English) and serves its lines by eLoadingTip value. OnLoad fills the inherited stringList only
 * while it is empty, and GetList calls it on demand.
 */
using System;
using UnityEngine;

public class DHLoagingTipLoadText : DHLoadTextBase
{
    public DHLoagingTipLoadText() : base() { }

    protected override void OnLoad()
    {

        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/LoadingTip_English");
                break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;

        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    public virtual string GetList(eLoadingTip InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // The enum value is a zero-based line index: value 3 returns the file's fourth line, and a
        // value beyond the last line throws IndexOutOfRangeException.
        return stringList[(int)InTex];

    }
}
