/*
 * Supplies the in-game strings in the current language: the first GetList call with an empty list
 * loads the matching Resources file, splits it into lines, and later calls index those lines by
 * the eInGame value without reloading.
 */
using UnityEngine;
//**********************************************************
// Loading...
// 다국어 처리.
//**********************************************************

public class DHInGameLoadText : DHLoadTextBase {

	//------------------------------------------------------------------
	protected override void OnLoad() {
		// 이미 로드되어 있으면 로드하지 않는다.
		if( stringList.Length > 0 ) {
			return;
		}
		
		// Korean, English, Russian and Chinese have dedicated files; any other language value
		// falls back to English.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE  ) 
			_txtFile = (TextAsset)Resources.Load("Language/InGame_Hangle");
		
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH ) 
			_txtFile = (TextAsset)Resources.Load("Language/InGame_English");
		
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN ) 
			_txtFile = (TextAsset)Resources.Load("Language/InGame_Rusian");
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE )
			_txtFile = (TextAsset)Resources.Load("Language/InGame_China");		
		else
			_txtFile = (TextAsset)Resources.Load("Language/InGame_English");
		
		// 전체 문자열을 가져온다
		fileFullPath = _txtFile.text;
		
		// 개행문자 단위로 나눈다. 
		// 읽어진 문자열에 저장. 한줄 한줄이 배열에 저장된다
		nCount = 0;
		// Every line of the file becomes one entry, so the position of a line must match its
		// eInGame value.
		stringList = fileFullPath.Split ('\n');
		
		// 메모리 해제
		Resources.UnloadAsset(_txtFile);
	}
	
	//***********************************************
	public virtual string GetList(eInGame InTex) {
		if(stringList.Length <= 0 ) {
			OnLoad();
		}
		// An enum value beyond the last line throws IndexOutOfRangeException rather than returning
		// a default.
		return stringList[(int)InTex];
	}
}
