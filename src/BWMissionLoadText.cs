/*
 * Reads the mission strings for the current game language from a Resources text file and hands
 * them out one line per enum value. OnLoad fills stringList only when it is empty, while
 * OnUpdateLoad has no such check and re-reads the file on every call, so it is the path that picks
 * up a language change after the first load.
 */
using UnityEngine;

public class BWMissionLoadText : DHLoadTextBase {
	
	//------------------------------------------------------------------
	protected override void OnLoad() {

		if( stringList.Length > 0 ) {
			return;
		}

		// Korean, English, Russian and Chinese each have their own file; any other language value
		// falls back to the English file.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE  ) 
			_txtFile = (TextAsset)Resources.Load("Language/Mission_Hangle");

		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH ) 
			_txtFile = (TextAsset)Resources.Load("Language/Mission_English");

		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN ) 
			_txtFile = (TextAsset)Resources.Load("Language/Mission_Rusian");	
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE )
			_txtFile = (TextAsset)Resources.Load("Language/Mission_China");	
		else
			_txtFile = (TextAsset)Resources.Load("Language/Mission_English");
		
		fileFullPath = _txtFile.text;
		nCount = 0;
		// Each line of the file becomes one entry, so an entry's position in the file must match
		// its enum value.
		stringList = fileFullPath.Split ('\n');
		
		Resources.UnloadAsset(_txtFile);
	}
	
	//------------------------------------------------------------------
	public override void OnUpdateLoad() {

		if(stringList.Length > 0) {
			stringList = null;					//동일 객체에 재 할당 방지 
		}
		
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE  ) 
			_txtFile = (TextAsset)Resources.Load("Language/Mission_Hangle");
		
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH ) 
			_txtFile = (TextAsset)Resources.Load("Language/Mission_English");
		
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN ) 
			_txtFile = (TextAsset)Resources.Load("Language/Mission_Rusian");	
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE )
			_txtFile = (TextAsset)Resources.Load("Language/Mission_China");	

		else
			_txtFile = (TextAsset)Resources.Load("Language/Mission_English");
		
		fileFullPath = _txtFile.text;
		nCount = 0;
		stringList = fileFullPath.Split ('\n');
		
		Resources.UnloadAsset(_txtFile);	
	}
	
	//-----------------------------------------------------------
	public virtual string GetList(eMISSION_NAME InTex) {
		if(stringList.Length <= 0 ) {
			OnLoad();
		}
		// The enum value is the zero-based line index: with text "A\nB\nC", a value of 2 returns
		// "C"; a value past the last line throws IndexOutOfRangeException.
		return stringList[(int)InTex];
	}
}
