/*
 * Loads the world-map text for the current language once, splits it into lines and keeps them in
 * stringList. Afterwards GetList returns a line by index. English is used for any language not
 * listed.
 */
using UnityEngine;

public class DHworldMapSaraLoadTxt : DHLoadTextBase {
	
	protected override void OnLoad ()		// 텍스트 파일을 로딩하여 스트링을 배열을 만들어준다
	{
		// Once lines are cached, later calls skip the reload.
		if(stringList.Length>0)
			return;
		
		switch( SingltonBase<DHGlobal>.Instance.g_eLangugage )
		{
		case eLangugage.HANGLE:
			_txtFile = (TextAsset)Resources.Load( "Language/WorldMapSara_Hangle" );
			break;
		case eLangugage.ENGLISH:
			_txtFile = (TextAsset)Resources.Load( "Language/WorldMapSara_English" );
			break;
		case eLangugage.RUSIAN:
			_txtFile = (TextAsset)Resources.Load( "Language/WorldMapSara_Rusian" );
			break;
		case eLangugage.CHINESE:
			_txtFile = (TextAsset)Resources.Load( "Language/WorldMapSara_China" );
			break;
		default:
			_txtFile = (TextAsset)Resources.Load( "Language/WorldMapSara_English" );
			break;
		}
		
		fileFullPath = _txtFile.text;
		
		nCount = 0;
		// Each '\n' splits a line, so with CRLF files every entry keeps its trailing '\r'.
		stringList = fileFullPath.Split('\n');
		
		// The asset can be unloaded because its text is already stored in fileFullPath.
		Resources.UnloadAsset( _txtFile );
	}
	
	public string GetList(int InTex) {
		
		if(stringList.Length<=0)
			OnLoad ();

		// An index outside 0..Length−1 throws.
		return stringList[InTex];
	}

}
