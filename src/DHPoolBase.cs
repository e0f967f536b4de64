/*
 * Keeps one GameObject per eID in a dictionary so scene code can register objects, look them up,
 * position them and show or hide them by ID. AddObjectList may parent and deactivate an object as
 * it registers it. The other accessors log a warning when an ID is missing and then do nothing or
 * return null or false. Subclasses supply ResourceLoad, and SetSubChracter uses the pool to spawn
 * the party pet.
 */
using UnityEngine;
using System.Collections.Generic;


public class DHPoolBase : MonoBehaviour 
{
	readonly Dictionary<eID, GameObject> PoolList = new Dictionary<eID, GameObject>();
	protected GameObject ContainerObject = null;	
	
	protected GameObject m_SoundManager;
	
	protected GameObject InParent;
	protected Vector3 PetPos;	
	
	protected int MAX = 1;	
	
	void Destroy()
	{		
		DestroyedAll();	
	}
	
	public virtual void Start () 
	{	
	}	
	
	public virtual void ResourceLoad()
	{	
	}
	
	public bool AddObjectList(eID IneID, GameObject obj, GameObject parent = null)
    {
		if(IneID == eID.NONE || obj == null)
		{
			Debug.Log("Pool Manager Register : 실패");
			return false;
		}
			
		// For a new ID, a given parent adopts the object, which is rescaled to one and
		// deactivated; with no parent it is stored untouched.
		if(!PoolList.ContainsKey(IneID))
		{	
			if(parent != null)
			{
				obj.transform.parent = parent.transform;			
				obj.transform.localScale = Vector3.one;
				obj.SetActive(false);
			}
			
			PoolList.Add(IneID ,obj);	
			return true;	
		}
		else
		{
			// ContainsValue searches every entry, so an object already registered under any ID is
			// refused, not only one under this ID.
			if(PoolList.ContainsValue(obj))
			{
				Debug.Log("Pool Manager: : " + obj.GetType().ToString() + " is already in list for IneID: " + IneID);
				return false;
			}
			else
			{
				Debug.LogWarning("IneID:" + IneID);
				if(parent != null)
				{
					obj.transform.parent = parent.transform;
					obj.SetActive(false);
				}
				// Replacing drops the previous object from the pool without destroying it, and
				// unlike the new-ID path the scale is not reset.
				PoolList[IneID] = obj;	
				return true;
			}	
		}			
    }
	
	public void SetObjectList(eID IneID, bool ispoolsWork)
	{
		if(!PoolList.ContainsKey(IneID))
		{
			Debug.LogWarning("리스트에 없음 FZEventManager/GetObjectList  KEY  에서 발생" + PoolList.Count);
		}		
		else
		{			
			 PoolList[IneID].transform.localScale = new Vector3(1f,1f,1f);
			 PoolList[IneID].SetActive(ispoolsWork);
		}
	}	
	
	public GameObject GetObjectList(eID IneID)
	{
		if(!PoolList.ContainsKey(IneID))
		{
			Debug.LogWarning("리스트에 없음 FZEventManager/GetObjectList  KEY " + IneID + " 에서 발생" + PoolList.Count);
			return null;
		}		
		else
		{
			return PoolList[IneID];
		}		
	}
	
	public bool GetObjectExist(eID IneID)
	{
		if(!PoolList.ContainsKey(IneID))
		{
			Debug.LogWarning("리스트에 없음 FZEventManager/GetObjectList  KEY " + IneID + " 에서 발생" + PoolList.Count);
			return false;
		}		
		else
		{
			return true;
		}		
	}
	public void SetPosition(eID IneID, Vector3 InPos, Vector3 Rot, bool InbActive)
	{		
			if(PoolList.ContainsKey(IneID))
			{				
				PoolList[IneID].transform.localPosition = InPos;
				// Rot holds Euler angles in degrees and is applied as a local rotation.
				PoolList[IneID].transform.localRotation = Quaternion.Euler(Rot.x, Rot.y, Rot.z);		
				PoolList[IneID].SetActive(InbActive);
			}		
			else
			{
				Debug.LogWarning("리스트에 없음 FZEventManager/GetObjectList  KEY  에서 발생" + PoolList.Count + "IneID:" + IneID);
			}
	}
	
	public void AddParent(GameObject Child, GameObject InParent)
	{
		Child.transform.parent = InParent.transform;
	}
	

	protected void DestroyedAll()
	{					
		Debug.LogWarning("PoolList===Clear====");
		PoolList.Clear();
	}
		
	// Update is called once per frame
	void Update () 
	{		
	}
	
	protected virtual void SetSubCharacerPos(Vector3 InVec)
	{		
		PetPos = InVec;		
	}
	
	protected virtual void SetSubChracter()
	{		
		// Only the first slot with bSelectedParty is spawned; when none is selected the join flag
		// stays false and no pet is created.
		SingltonBase<DHGlobal>.Instance.g_bPetJoin = false;
		if(SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count > 0)
		{			
			for(int i = 0 ; i < SingltonBase<DHGlobal>.Instance.PetStoreSlot.Count; i ++)			
			{				
				if(SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].bSelectedParty)
				{	
					SingltonBase<DHGlobal>.Instance.g_bPetJoin = true;
					SingltonBase<DHGlobal>.Instance.g_PetCurentIndex = i;
					
					// The prefab comes from Pets/ plus the slot's prefab name and is registered
					// under eID.PET with no parent, renamed and placed at PetPos, so
					// SetSubCharacerPos must run first.
					GameObject obj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Pets/" + SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].Ui_Prefabe_Name), Vector3.zero, Quaternion.identity);
					AddObjectList(eID.PET, obj, null);
					GetObjectList(eID.PET).name = string.Empty + SingltonBase<DHGlobal>.Instance.PetStoreSlot[i].Ui_Prefabe_Name;					
					SetPosition(eID.PET,PetPos, new Vector3(0,0,0) ,true);
			
					DHPetInfo.PetUpDateInfomation();
					
					break;
				}
			}
		}
	}	
}
