/*
 * Loads the world map tutorial text for the current DHGlobal language, defaulting to English, and
 * hands its lines out by index to DHTutorial_Worldmap.
 */
using UnityEngine;

public class DHWorldMapTutorialLoadTxt : DHLoadTextBase
{
    #region Method
    protected override void OnLoad()
    {
        // Returns early while lines are already cached, so the resource is read once.
        if (stringList.Length > 0)
        {
            return;
        }

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/Tutorial_WorldMap_English");
                break;
        }
        
		fileFullPath = _txtFile.text;
		
        nCount = 0;

        // Each newline-separated line becomes one entry. The asset is unloaded after its text has
        // been read into fileFullPath.
        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }
	
	
	/// <summary>
	/// Loads on first use; an index outside the list throws IndexOutOfRangeException.
	/// </summary>
	public string GetList(int InTex)
	{
        if (stringList.Length <= 0)
        {
            OnLoad();
        }
        return stringList[InTex];
	}
		
    #endregion Method
}
