/*
 * Loads a per-scene text table for the current language: the language picks the file suffix and
 * the loaded scene name picks which table, so the same component serves pet store text in one
 * scene and a boss stage's text in others. Loading happens once per instance, on the first GetList
 * call while the list is empty, and lines are read by raw integer index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// PetStore 스트링 얻기
public class DHBossStageLoadText : DHLoadTextBase {
	
	static Dictionary<String, int> Eng;
	
	static Dictionary<String, int> Kor;

	static Dictionary<String , int> Jap;
	
	static Dictionary<String , int> China;
	
	//------------------------------------------------------------------
	protected override void OnLoad() {
		// 이미 로드되어 있으면 로드하지 않는다.
		if( stringList.Length > 0 ) {
			return;
		}

		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE  ) {
			// DHChapter1_1 maps to the pet store file and each DHChapterN_9 scene maps to the
			// BossStageCHN_6 file of the same chapter; e.g. scene "DHChapter3_9" in Korean loads
			// "Language/BossStageCH3_6_Hangle". A scene not listed leaves _txtFile holding
			// whatever it held before this call.
			switch( Application.loadedLevelName ) {
			case "DHChapter1_1" :
				_txtFile = (TextAsset)Resources.Load("Language/PetStore_Hangle");
				break;
			case "DHChapter1_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_Hangle");
				break;
			case "DHChapter2_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_Hangle");
				break;
			case "DHChapter3_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_Hangle");
				break;
			case "DHChapter4_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_Hangle");
				break;
			case "DHChapter5_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_Hangle");
				break;
			}
		} else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN ) {
			switch( Application.loadedLevelName ) {
			case "DHChapter1_1" :
				_txtFile = (TextAsset)Resources.Load("Language/PetStore_Rusian");
				break;
			case "DHChapter1_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_Rusian");
				break;
			case "DHChapter2_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_Rusian");
				break;
			case "DHChapter3_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_Rusian");
				break;
			case "DHChapter4_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_Rusian");
				break;
			case "DHChapter5_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_Rusian");
				break;
			}
		}
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE ) {
			switch( Application.loadedLevelName ) {
			case "DHChapter1_1" :
				_txtFile = (TextAsset)Resources.Load("Language/PetStore_China");
				break;
			case "DHChapter1_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_China");
				break;
			case "DHChapter2_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_China");
				break;
			case "DHChapter3_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_China");
				break;
			case "DHChapter4_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_China");
				break;
			case "DHChapter5_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_China");
				break;
			}
		} else {
			// Every language without its own branch, English included, uses the English files with
			// the same scene mapping.
			switch( Application.loadedLevelName ) {
			case "DHChapter1_1" :
				_txtFile = (TextAsset)Resources.Load("Language/PetStore_English");
				break;
			case "DHChapter1_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH1_6_English");
				break;
			case "DHChapter2_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH2_6_English");
				break;
			case "DHChapter3_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH3_6_English");
				break;
			case "DHChapter4_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH4_6_English");
				break;
			case "DHChapter5_9" :
				_txtFile = (TextAsset)Resources.Load("Language/BossStageCH5_6_English");
				break;
			}
		}

		// 전체 문자열을 가져온다
		fileFullPath = _txtFile.text;

		// 개행문자 단위로 나눈다. 
		// 읽어진 문자열에 저장. 한줄 한줄이 배열에 저장된다
		nCount = 0;
		// Each newline-separated line becomes one entry, so callers' integer indexes must follow
		// the line order of the chosen file.
		stringList = fileFullPath.Split ('\n');

		// 메모리 해제
		Resources.UnloadAsset(_txtFile);
	}
	
	//-----------------------------------------------------------
	public string GetList(int InTex) {
		if(stringList.Length <= 0 ) {
			OnLoad();
		}
		// There is no range check here: an index past the last line throws
		// IndexOutOfRangeException.
		return stringList[InTex];
	}
}
