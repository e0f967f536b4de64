/*
 * Listens to Google in-app billing events while enabled and reports purchase outcomes through the
 * notification center as "OnCheckInApp" with true or false. A purchase awaiting verification sends
 * its data and signature to the game's verify URL. A server reply of 1 posts true and consumes the
 * product, and any other reply posts false. Successful purchases of the listed product ids are
 * consumed, and a failed purchase with response 7 consumes the stored product id. The other events
 * only log.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Prime31
{
	public class IOS_ANDROID_EventListener : MonoBehaviour
	{
		/// <summary>
		/// Set when a purchase reaches verification and cleared by purchaseFailedEvent;
		/// OnWaitResult reads it.
		/// </summary>
		private bool m_bSuccess = false;
		#region Google+ / Play Services Events
		static Dictionary<string, int> strProduCodeCount;
		/// <summary>
		/// Subscribes each handler on enable. OnDisable removes the same set, so a disabled
		/// listener gets no events and re-enabling does not subscribe twice.
		/// </summary>
		void OnEnable()
		{
			GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
            GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
            GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent	+= consumePurchaseFailedEvent;
		}

        void OnDisable()
		{
			GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
			GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
			GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
			GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
            GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
            GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
			GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
			GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
			GoogleIABManager.consumePurchaseFailedEvent	-= consumePurchaseFailedEvent;
		}

		void billingSupportedEvent()
		{
			Debug.Log( "billingSupportedEvent" );
		}

		void billingNotSupportedEvent( string error )
		{
			Debug.Log( "billingNotSupportedEvent: " + error );
		}

		void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
		{
			Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
			Prime31.Utils.logObject( purchases );
			Prime31.Utils.logObject( skus );
		}

		void queryInventoryFailedEvent( string error )
		{
			Debug.Log( "queryInventoryFailedEvent: " + error );
		}

        void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
        {
			m_bSuccess = true;
			// Verification uses the product id stored globally, not one read from the purchase
			// data, so that id must be set before the purchase starts.
			StartCoroutine(verify_market_in_app(purchaseData, signature,SingltonBase<DHGlobal>.Instance.strProductId));
        }

		public void purchaseSucceededEvent( GooglePurchase purchase )
		{
			Debug.Log( "purchaseSucceededEvent: " + purchase );
			if (purchase == null) return;
			// Each listed id gets the same consume call. Any id not listed is logged but left
			// unconsumed.
			switch (purchase.productId)
			{
				case "gem_30_sell":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_60_sell":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_110_sell":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_240_sell":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_720_sell":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_1300_sell":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_2600_sell":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_2000_sale":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_1000_sale":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "gem_200_sale":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "equip_s_55000":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "equip_s_5500":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "equip_s_2900":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "wing_101":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "one_plus_one_60":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "one_plus_one_220":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "one_plus_one_1440":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				case "no_ads_99":
					GoogleIAB.consumeProduct(purchase.productId);
					break;
				default:
					break;
			}
		}

		void purchaseFailedEvent( string error, int response )
		{
			Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
			// False is posted before the response check, so listeners hear of the failure even
			// when a consume follows.
			DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp",false); //확실히 못받은 경울만 체크인을 보낸다.
		    
			// Only response 7 triggers a consume. It uses the globally stored product id because
			// this event carries no purchase object.
			if (response == 7)
			{  
                GoogleIAB.consumeProduct(SingltonBase<DHGlobal>.Instance.strProductId);      
			}
			m_bSuccess = false;
		}

		void consumePurchaseSucceededEvent( GooglePurchase purchase )
		{
			Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
		}

		void consumePurchaseFailedEvent( string error )
		{
			Debug.Log( "consumePurchaseFailedEvent: " + error );
		}

		#endregion

		IEnumerator verify_market_in_app(string strPurchaseData, string strSignature, string productId)
		{
			WWWForm form = new WWWForm();
			// Backslashes are stripped from both fields before posting, so escaped sequences such
			// as \/ reach the server without the escape character.
			form.AddField("strPurchaseData", strPurchaseData.Replace("\\", string.Empty));
			form.AddField("strSignature", strSignature.Replace("\\", string.Empty));

            WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.ITEM_SHOP_VERIFY), form);
			// Yielding the WWW object suspends the coroutine until the request completes or fails.
			yield return webRequest;

			if (webRequest.error != null)
			{
				print("There was an error getting the high score: " + webRequest.error);
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", false);
			} 
			else
			{
				print("Data Result:" + webRequest.text);
				// int.Parse throws if the reply is not a plain integer. That ends the coroutine
				// before Dispose and posts no notification.
				int iNum = int.Parse(webRequest.text);
				Debug.Log("iNum========================" + iNum);
				// For example, a reply of "1" posts true and consumes the product, while "0" or
				// any other number posts false and leaves it unconsumed.
				if (iNum == 1)
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", true);
					GoogleIAB.consumeProduct(productId);
				}
				else
				{
					DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp",false);				
				}
			}
			// Reached on both the error and the success path, so the request is released once a
			// reply is handled.
			webRequest.Dispose() ;
		}

		/// <summary>
		/// Posts true only while the flag set at verification has not been cleared by a failure.
		/// When the flag is false it posts nothing.
		/// </summary>
		void OnWaitResult()
		{
			if (m_bSuccess)
			{
				DungeonDLL.DHNotificationCenter.instance.PostNotification("OnCheckInApp", true);
			}
		}
	}
}
