/*
 * Shows an ad for a reward and hands out that reward once the ad has played to the end.
 * OnUnityAdStart must run first: it stores the reward id, and the result callback later reads that
 * id to pick which DHItemShopManager reward method to call. Skipped and failed results only log
 * and set Msg.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : AdManagerBase 
{
	public eUnityAdsReward m_eUnityAdsReward;
	
	//***** Inspector에서 넣어줌.********
	public GameObject m_ItemShopManager;  
	//************************************
	eID		m_eID;  
	
	
	protected override void OnUnityAdStart( object obj )
	{
		// The reward id arrives boxed in obj, is unboxed as an int and is cast to eID.
		m_eID = (eID)((int)obj);
		base.ShowAd( string.Empty );
	}
	
	protected override void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:

				Debug.Log("Ad Finished. Rewarding player...");
				Msg = "Ad Finished. Rewarding player...ShowResult.Finished";
				
				//**********Reward를 지급한다.*************
				switch( m_eID )
				{
					// An id not listed here gives no reward, even when the ad finished.
					case eID.ADS_ITEMSHOP_KEY_REWARD:
						m_ItemShopManager.GetComponent< DHItemShopManager >().GiveReward_key();
						break;
					case eID.ADS_ITEMSHOP_GEM_REWARD:
						m_ItemShopManager.GetComponent< DHItemShopManager >().GiveReward_Gem();
						break;
					case eID.ADS_ITEMSHOP_GOLD_REWARD:
						m_ItemShopManager.GetComponent< DHItemShopManager >().GiveReward_Gold();
						break;
				}
				
				break;
				
			case ShowResult.Skipped:
				Debug.Log("Ad skipped. Son, I am dissapointed in you");
				Msg = "Ad skipped. Son, I am dissapointed in you.Finished"; 
				break;
				
			case ShowResult.Failed:
			    Debug.Log("I swear this has never happened to me before");
				Msg = "I swear this has never happened to me before.Finished"; 
				break;
		}
	}
	
}
