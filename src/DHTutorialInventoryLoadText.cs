/*
 * Loads inventory-tutorial text for the DHGlobal language (English otherwise) into the inherited
 * stringList once, and returns lines by plain integer index.
 */
using System;
using UnityEngine;

public class DHTutorialInventoryLoadText : DHLoadTextBase
{
    public DHTutorialInventoryLoadText() : base() { }

    protected override void OnLoad()
    {

        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_Inventory_English");
                break;
        }

        // A missing asset makes Resources.Load return null, which makes this line throw.
        fileFullPath = _txtFile.text;
        nCount = 0;

        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    /// <summary>
    /// Takes a raw int rather than an enum, so callers choose the line number directly: 0 is the
    /// first line, and a negative index or one at or past the line count throws
    /// IndexOutOfRangeException.
    /// </summary>
    public virtual string GetList(int InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        return stringList[InTex];

    }
}
