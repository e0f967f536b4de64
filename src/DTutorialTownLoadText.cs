/*
 * Loads the town tutorial text for the current language on first need and caches it as lines in
 * stringList. GetList then returns one line by index. Languages not listed fall back to English.
 */
using UnityEngine;

public class DTutorialTownLoadText : DHLoadTextBase {
	
	protected override void OnLoad ()		// 텍스트 파일을 로딩하여 스트링을 배열을 만들어준다
	{
		// Once lines are cached, later calls skip the reload.
		if(stringList.Length>0)
			return;
		
		switch( SingltonBase<DHGlobal>.Instance.g_eLangugage )
		{
		case eLangugage.HANGLE:
			_txtFile = (TextAsset)Resources.Load( "Language/Tutorial_Town_Hangle" );
			break;
		case eLangugage.ENGLISH:
			_txtFile = (TextAsset)Resources.Load( "Language/Tutorial_Town_English" );
			break;
		case eLangugage.RUSIAN:
			_txtFile = (TextAsset)Resources.Load( "Language/Tutorial_Town_Rusian" );
			break;
		case eLangugage.CHINESE:
			_txtFile = (TextAsset)Resources.Load( "Language/Tutorial_Town_China" );
			break;
		default:
			_txtFile = (TextAsset)Resources.Load( "Language/Tutorial_Town_English" );
			break;
		}
		
		fileFullPath = _txtFile.text;
		
		nCount = 0;
		// A file ending in '\n' gives an empty last entry.
		stringList = fileFullPath.Split('\n');
				
		Resources.UnloadAsset( _txtFile );
	}
	
	public string GetList(int InTex) {
		
		if(stringList.Length<=0)
			OnLoad ();

		// Indexes start at 0, so line N of the file is at N−1. A bad index throws.
		return stringList[InTex];
	}

}
