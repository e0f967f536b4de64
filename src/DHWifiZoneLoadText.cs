/*
 * Loads the WifiZone text resource for the current DHGlobal language, falling back to English for
 * any other value, splits it into lines and serves them by eWifi value.
 */
using UnityEngine;

public class DHWifiZoneLoadText : DHLoadTextBase 
{
    #region Method
    protected override void OnLoad()
    {
        // Loads at most once; later calls return while lines are cached.
        if (stringList.Length > 0)
        {
            return;
        }

        switch (SingltonBase<DHGlobal>.Instance.g_eLangugage)
        {
            case eLangugage.HANGLE:
                _txtFile = (TextAsset)Resources.Load("Language/WifiZone_Hangle");
                break;
            case eLangugage.ENGLISH:
                _txtFile = (TextAsset)Resources.Load("Language/WifiZone_English");
                break;
            case eLangugage.RUSIAN:
                _txtFile = (TextAsset)Resources.Load("Language/WifiZone_Rusian");
                break;
            case eLangugage.CHINESE:
                _txtFile = (TextAsset)Resources.Load("Language/WifiZone_China");
                break;
            default:
                _txtFile = (TextAsset)Resources.Load("Language/WifiZone_English");
                break;
        }


        fileFullPath = _txtFile.text;
        nCount = 0;

        // Splits on '\n' only, so a file with CRLF line endings leaves a trailing '\r' on each
        // entry.
        stringList = fileFullPath.Split('\n');
        Resources.UnloadAsset(_txtFile);
    }

    /// <summary>
    /// Loads on first use. The eWifi value is the line index, so a value past the last line throws
    /// IndexOutOfRangeException.
    /// </summary>
    public virtual string GetList(eWifi InTex)
    {
        if (stringList.Length <= 0)
        {
            OnLoad();
        }
        return stringList[(int)InTex];
    }
    #endregion Method
}
