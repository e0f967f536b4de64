/*
 * Loads town text lines by DHGlobal language and returns them by eTownTxt value. OnLoad reads the
 * asset only while the inherited stringList is empty, so it keeps the first language. OnUpdateLoad
 * drops the cached list and reads the asset again, which is how a changed language gets picked up.
 * GetList overrides a base member and loads on demand.
 */
using System;
using UnityEngine;

public class DHTownLoadText : DHLoadTextBase
{
    public DHTownLoadText() : base() { }

    protected override void OnLoad()
    {
        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Town_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Town_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Town_China");
                break;
            // Any other language falls back to the English town text.
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;

        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    /// <summary>
    /// Forces a reload so a new language setting takes effect; like OnLoad it also handles
    /// Chinese.
    /// </summary>
    public override void OnUpdateLoad()
    {
        // Clearing the reference means the list is replaced, not reused; it is reassigned from the
        // new file further down before anything reads it.
        if (stringList.Length > 0)
            stringList = null;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Town_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Town_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Town_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Town_English");
                break;
        }

        fileFullPath = _txtFile.text;
        nCount = 0;

        // Uses the same parsing as OnLoad: one entry per '\n', kept until the next OnUpdateLoad.
        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    public override string GetList(eTownTxt InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        // An eTownTxt value past the last line throws IndexOutOfRangeException.
        return stringList[(int)InTex];

    }
}
