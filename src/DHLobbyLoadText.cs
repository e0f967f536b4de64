/*
 * Loads the lobby text asset that matches the DHGlobal language (English for any other value),
 * splits it into lines and returns them by eLobby value. The list is read once, and GetList loads
 * it if it is still empty.
 */
using System;
using UnityEngine;

public class DHLobbyLoadText : DHLoadTextBase
{
    public DHLobbyLoadText() : base() { }

	protected override void OnLoad()
	{

        if (stringList.Length > 0)
            return;

		switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
		{
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_China");
                break;
			default:
                _txtFile = (TextAsset)Resources.Load("Language/Lobby_English");
                break;
        }    

       
        fileFullPath = _txtFile.text;
        nCount = 0;

        // Only '\n' separates entries, so a '\r' from Windows line endings stays at the end of
        // each entry, and a final newline leaves an empty last entry.
        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
	}


    public virtual string GetList(eLobby InTex)
    {
        if (stringList.Length <= 0)
            OnLoad();

        return stringList[(int)InTex];

    }

}
