/*
 * Confirmation popup shown after a pet reinforcement: SetPetInfo rewrites the stored gold and gem
 * values, raises the pet's level by one up to 30, and updates the matching stored pet. It then
 * asks listeners and the parent pet manager to refresh.
 */
using System;
using UnityEngine;
using DungeonDLL;

public class DHPopUp_STGradeDone_Pet                    : DHPopUpBase, ISoundMessage											//강화 확인 창
{
	public UILabel txtAfterLv;
	public UILabel txtAfterAtk;
	public UILabel txtAfterDef;

	public void OnSendMessageToEventProcess(DHPlayerEvent.Type EventType)
	{
		Noti_Player noti_player = new Noti_Player();
		noti_player.player = this.gameObject;
		noti_player.playerEvent = DHPlayerEvent.Create(EventType);

		DHNotificationCenter.instance.PostNotification("PLAYER_NOTIFICATION", noti_player);
	}

	public void SetPetInfo(Pet InPet)
	{
		int nSlevel = InPet.LV;
		int mygold = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygold");
		int mygem = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("mygem");
		int needGold = 0;
		int needGem = 0;
		uilabel_lv.text = InvenText.GetList(eTXT.LV) + nSlevel;

		mygold = mygold - needGold;
		mygem = mygem - needGem;

		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygold", mygold);
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("mygem", mygem);

		// 펫 레벨 업 
		nSlevel++;
		// Level is capped at 30, so a level-29 pet becomes 30 and a level-30 pet stays 30.
		if (nSlevel > 30)
		{
			nSlevel = 30;
		}
		txtAfterLv.text = InvenText.GetList(eTXT.LV) + nSlevel;

		foreach (var Pet in SingltonBase<DHGlobal>.Instance.PetStoreSlot)
		{
			// Reference comparison picks the exact instance passed in, not an equal-looking pet.
			if ((object)Pet == (object)InPet)
			{
				Pet.LV = nSlevel;
			}
		}
		DHNotificationCenter.instance.PostNotification("OnRefreshPetInfo", this.gameObject);
		// Expects the parent object to carry a DHPopUp_PetManager.
		transform.parent.GetComponent<DHPopUp_PetManager>().OnUpdateUIPetInfo();
	}
}
