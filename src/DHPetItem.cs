using UnityEngine;
using DungeonDLL;

/// <summary>
/// One pet row of the pet list (prefab UIGrid/PetElement); DHUIGrid_PetList fills it.
/// </summary>
public class DHPetItem : MonoBehaviour
{
	public int GUIID;
	public int Index;
	public Pet m_Pet;
	public string m_modelPath;

	public UISprite m_Img;
	public UISprite m_PartyOn;
	public UISprite m_sprNew;

	public UILabel m_uiContent;
	public UILabel m_uiLv;
	public UILabel m_uiAtk;
	public UILabel m_uiDef;
	public UILabel m_uiHp;

	void OnClick()
	{
		OnShowInfoCharacterPushBTN();
	}

	/// <summary>
	/// Selects this pet: it becomes g_CurrentSelectedPetID, loses its "new" mark, its model
	/// (Prefabs/Pets/m_modelPath) is shown in the pet store, and the pet popup and stat labels are
	/// told.
	/// </summary>
	public void OnShowInfoCharacterPushBTN()
	{
		SingltonBase<DHGlobal>.Instance.g_CurrentSelectedPetID = m_Pet.Id;
		m_Pet.bnew = false;
		m_sprNew.enabled = false;

		DHPetStoreManager manager = (DHPetStoreManager)FindObjectOfType(typeof(DHPetStoreManager));
		if (manager != null)
		{
			manager.ResetPetModel();
			GameObject petobj = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Pets/" + m_modelPath), Vector3.zero, Quaternion.identity);
			petobj.transform.parent = manager.m_CurrentPet;
			// Birds stand lower and turned, as in the pet store's own first selection.
			if (m_modelPath.Contains("eagle") || m_modelPath.Contains("owl") || m_modelPath.Contains("crow"))
			{
				petobj.transform.localPosition = new Vector3(0, -1.24f, 0);
				petobj.transform.localRotation = Quaternion.Euler(0, 45, 0);
			}
			else
			{
				petobj.transform.localPosition = Vector3.zero;
				petobj.transform.localRotation = Quaternion.identity;
			}
		}

		DHNotificationCenter.instance.PostNotification("OnChangePet", gameObject);
		DHNotificationCenter.instance.PostNotification("OnUpdatePetAB", gameObject);
	}
}
