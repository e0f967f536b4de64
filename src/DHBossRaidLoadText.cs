/*
 * Loads the boss raid strings for the current language once, splitting the Resources text file
 * into lines that GetList indexes by the eBossRaidtxt value.
 */
using UnityEngine;

public class DHBossRaidLoadText : DHLoadTextBase {
	
	//------------------------------------------------------------------
	protected override void OnLoad() {

		if( stringList.Length > 0 ) {
			return;
		}

		// Languages other than Korean, Russian and Chinese, English included, read the English
		// file.
		if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.HANGLE  ) 
			_txtFile = (TextAsset)Resources.Load("Language/BossRaid_Hangle");

		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.ENGLISH ) 
			_txtFile = (TextAsset)Resources.Load("Language/BossRaid_English");

		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.RUSIAN ) 
			_txtFile = (TextAsset)Resources.Load("Language/BossRaid_Rusian");	
		else if(SingltonBase<DHGlobal>.Instance.g_eLangugage == eLangugage.CHINESE )
			_txtFile = (TextAsset)Resources.Load("Language/BossRaid_China");	
		else
			_txtFile = (TextAsset)Resources.Load("Language/BossRaid_English");
		
		fileFullPath = _txtFile.text;
		nCount = 0;
		stringList = fileFullPath.Split ('\n');
		
		Resources.UnloadAsset(_txtFile);
	}
	
	//-----------------------------------------------------------
	public virtual string GetList(eBossRaidtxt InTex) {
		if(stringList.Length <= 0 ) {
			OnLoad();
		}
		// The enum value is used as the zero-based line number, so a value beyond the file's last
		// line throws.
		return stringList[(int)InTex];
	}


}
