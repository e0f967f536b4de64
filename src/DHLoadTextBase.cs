/*
 * Loads the CSV/InventoryText resource, splits it on newlines into stringList, and hands out
 * single lines by index. Start triggers the load, and the text asset is unloaded once it has been
 * split. Each GetList overload loads first if the list is empty, then casts its enum argument to
 * an int and uses it as the line index.
 */
using UnityEngine;

public class DHLoadTextBase : MonoBehaviour
{
	protected TextAsset _txtFile ;
	protected string fileFullPath;
	protected int nCount = 0;
	
	public string[] stringList; 	
	// Use this for initialization
	void Start () 
	{
		OnLoad();		
	}	
	
	void  OnDestroy()
	{
		stringList = null;
	}
	
	protected virtual void OnLoad()
	{
		// Loads only when stringList is empty; a list that already has entries is kept as is.
		if(stringList.Length > 0)
		{
			return;
		}
		_txtFile = (TextAsset)Resources.Load("CSV/InventoryText");
		fileFullPath = _txtFile.text;
		nCount = 0;
		 stringList = fileFullPath.Split('\n');
		  
		Resources.UnloadAsset(_txtFile);
	}
	
	
	public virtual void OnUpdateLoad()
	{
		if(stringList.Length > 0)
		{
			return;
		}
		_txtFile = (TextAsset)Resources.Load("CSV/InventoryText");
		fileFullPath = _txtFile.text;
		nCount = 0;
		 stringList = fileFullPath.Split('\n');
		Resources.UnloadAsset(_txtFile);
	}
	
	/// <summary>
	/// The enum value is the zero-based line number, so a value of 3 returns the fourth line of the
	/// file.
	/// </summary>
	public virtual string GetList(eTXT InTex)
	{
		if(stringList.Length <= 0)
		{
			OnLoad();
		}
		return  stringList[(int)InTex];
	}
	
	public virtual string GetList(eSkillTxt InTex)
	{
		if(stringList.Length <= 0)
		{
			OnLoad();
		}		
		return  stringList[(int)InTex];
	}
	
	public virtual string GetList(eTownTxt InTex)
	{
		if(stringList.Length <= 0)
		{
			OnLoad();
		}		
		return  stringList[(int)InTex];
	}
	
	public virtual int GetLength()
	{
		return stringList.Length;
	}
}
