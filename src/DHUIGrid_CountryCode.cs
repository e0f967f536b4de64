/*
 * Builds a scrollable list of country entries from the country code CSV table and keeps track of
 * which one is selected. On enable it caches the grid and the parent scroll view and reloads the
 * CSV data. Until one build has finished, it also starts IEShowList. That coroutine creates one
 * hidden element per frame through OnShowList, then reveals them one per frame while a slider and
 * a label show progress. m_EnemyStore holds the created elements in row order, and
 * SetSelectCountry scans it to tick the matching checkbox.
 */
using UnityEngine;
using System.Collections;

public class DHUIGrid_CountryCode : MonoBehaviour {
	/// <summary>
	/// Created element GameObjects in table row order; null until IEShowList runs, and null again
	/// after OnDestroy.
	/// </summary>
	public System.Collections.ArrayList m_EnemyStore;
	
	private bool m_bLoadDataFinish = false;
	
	public UILabel		m_uiLoading;
	public UIGrid 		m_grid;
	protected UIScrollView 	m_PanelDragger;
	public UISlider		m_uislider;
	
	/// <summary>
	/// Set only when IEShowList reaches its end. If the object is disabled mid-build, the coroutine
	/// stops and this stays false, so the next OnEnable destroys the partial list and rebuilds it.
	/// </summary>
	private bool		m_bFirst = false;
	private void OnDisable()
	{
	}
	void OnDestroy()
	{
		if(m_EnemyStore != null)
		{
			m_EnemyStore.Clear();
		}
		m_EnemyStore = null;
	}
	void Start () {
		
	}
	public void Update(){
	
	}
	

	private void OnEnable()
	{
		if(m_grid == null)
		{
			m_grid 				= this.transform.GetComponent<UIGrid>();
		}
		
		if(m_PanelDragger == null)
		{
			m_PanelDragger 		= this.transform.parent.GetComponent<UIScrollView>();
		}

		
		SingltonBase<DHGlobal>.Instance.LoadCSVData();
		
		if(!m_bFirst)
		{
			StartCoroutine("IEShowList");
		}
	}
	
	IEnumerator IEShowList()
	{
		m_uiLoading.enabled = true;
		
		// Removes elements left by an earlier unfinished run so a rebuild does not duplicate them.
		if(m_EnemyStore != null)
		{
			for(int i=0; i<m_EnemyStore.Count; i++)
			{
				GameObject.Destroy((GameObject)m_EnemyStore[i]);
			}
			m_EnemyStore.Clear();
		}
		m_EnemyStore 					= new System.Collections.ArrayList ();
		
		float icount 					= DHGlobal.s_ScriptCSVPool.CountryCodeTb.Info_Row;
		
		m_uiLoading.text 				= "1/" + icount;
		
		m_uislider.gameObject.SetActive(false);
		// Rows run from 1 to icount - 1, so Info_Row 5 yields elements for rows 1 to 4, made at
		// one per frame.
		for(float i=1.0f; i< icount;i++)
		{
			OnShowList((int)i);
			if( i % 2 ==0)
			{
				m_uiLoading.text 		= "Wait Please !....";
			}
			else
			{
				m_uiLoading.text 		= "Wait Please !...........";
			}
			yield return new WaitForEndOfFrame();
		}
		
		icount							= m_EnemyStore.Count;
		
		m_uislider.gameObject.SetActive(true);
		for(int i=0; i<icount; i++)
		{
			GameObject _obj 				= (GameObject)m_EnemyStore[i];
			_obj.SetActive(true);
			_obj.transform.localScale		= Vector3.one;
			_obj.transform.localPosition	= Vector3.zero;
			_obj.transform.localRotation	= Quaternion.identity;
			_obj.layer						= m_grid.transform.parent.gameObject.layer;
			
			if(m_grid == null)
			{
				m_grid 				= this.transform.GetComponent<UIGrid>();
			}
			
			if(m_PanelDragger == null)
			{
				m_PanelDragger 		= this.transform.parent.GetComponent<UIScrollView>();
			}
			
			m_grid.repositionNow		= true;
			m_PanelDragger.ResetPosition();
			
			// Fraction before this element: with 4 elements the slider shows 0, 0.25, 0.5 and
			// 0.75, and it is hidden after the loop.
			m_uislider.value			= i / (float)icount;
			
			if(i % 2 ==0)
			{
				m_uiLoading.text 	= "Wait Please for ! Loading" + i + "/" + icount + ".";
			}
			else
			{
				m_uiLoading.text 	= "Wait Please for ! Loading" + i + "/" + icount + "..";
			}
			yield return new WaitForEndOfFrame();
		}
		m_bFirst = true;
		m_uislider.gameObject.SetActive(false);
       m_uiLoading.enabled = false; 
	}
	
	void OnShowList(int index)
	{
		GameObject newItemObj	= (GameObject)GameObject.Instantiate(PNGResourceLoader.GetPrefab ("UIGrid/NTCodeElement"), Vector3.zero, Quaternion.identity);

		newItemObj.GetComponent<DHNTCodeElement>().m_uiContryName.text = DHGlobal.s_ScriptCSVPool.CountryCodeTb[index].unity_languge;
		newItemObj.GetComponent<DHNTCodeElement>().m_sprCountIcon.spriteName = DHGlobal.s_ScriptCSVPool.CountryCodeTb[index].icon_name;
		// The icon name doubles as the selection key, which SetSelectCountry compares against
		// strCode.
		newItemObj.GetComponent<DHNTCodeElement>().m_sprCheckBox.GetComponent<LVUIEventListener>().m_OnClickParam = DHGlobal.s_ScriptCSVPool.CountryCodeTb[index].icon_name;
		newItemObj.GetComponent<DHNTCodeElement>().m_sprCheckBox.enabled = false;
		
		newItemObj.SetActive (false);
		newItemObj.transform.parent 	= m_grid.transform;
		
		m_EnemyStore.Add(newItemObj);
	}

	/// <summary>
	/// Ticks each element whose key equals strCode and unticks the rest, saving strCode under
	/// countrycode on a match. If nothing matches, all boxes end unchecked and nothing is saved.
	/// The list must already be built.
	/// </summary>
	public void SetSelectCountry(string strCode)
	{
		for(int i=0; i<m_EnemyStore.Count; i++)
		{
			GameObject _obj 				= (GameObject)m_EnemyStore[i];
			
			if(_obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.GetComponent<LVUIEventListener>().m_OnClickParam == strCode)
			{
				_obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.enabled = true;
				TPlayerPrefs.SetString("countrycode", strCode);
			}
			else
			{
				_obj.GetComponent<DHNTCodeElement>().m_sprCheckBox.enabled = false;
			}
		}
	}
}
