/*
 * Supplies pet-store strings: OnLoad picks the PetStore text asset for the DHGlobal language,
 * copies its text, splits it into lines in the inherited stringList and unloads the asset. GetList
 * returns one line per ePetStore value and loads the file first if needed.
 */
using System;
using UnityEngine;

public class DHPetStoreLoadText : DHLoadTextBase
{
    public DHPetStoreLoadText() : base() { }

    protected override void OnLoad()
    {
        if (stringList.Length > 0)
            return;

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/PetStore_English");
                break;
        }


        // Resources.Load gives null when the asset is missing, so in that case this line throws a
        // NullReferenceException.
        fileFullPath = _txtFile.text;
        nCount = 0;

        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }


    public virtual string GetList(ePetStore InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        return stringList[(int)InTex];

    }

}
