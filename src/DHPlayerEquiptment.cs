/*
 * Builds and swaps the visible equipment on a player model from saved settings. Initialize applies
 * the saved loadout through SetEquipment. OnChangeParts always clears a part's current objects via
 * removeCurrentEqument. It then either instantiates prefabs under mount transforms or swaps body
 * and foot textures. Weapon and shield changes then call SetEquipmentFx, which adds SSR-grade glow
 * objects held in three shared fields. Non-clone players outside the menu scene also get a weapon
 * trail, built by a coroutine at the end of the frame and switched on and off by OnProTrailshort.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DungeonDLL;


/// <summary>
/// Mount transforms such as m_Helmet and m_WPGroup_Right, the m_Current* slots and the m_Body,
/// m_BodyPants and m_Foot texture targets come from DHPlayerEquipBase.
/// </summary>
public class DHPlayerEquiptment : DHPlayerEquipBase
{
	/// <summary>
	/// Trail on the right weapon mount; if it is left unassigned, OnProTrailPool creates it once.
	/// </summary>
	public Xft.XWeaponTrail ProTrailShort;

	/// <summary>
	/// Up to three effect objects from the latest SSR glow call, filled slot by slot from the zone
	/// table in SetEquipmentFx.
	/// </summary>
	GameObject m_FX1 = null;
	GameObject m_FX2 = null;
	GameObject m_FX3 = null;


	public override void Initialize()
	{
		// Cleared before equipping; only a completed WING branch in OnChangeParts sets it true
		// again.
		m_WingWorking = false;

		// In INVENTORY and VIEW_RANK modes the saved loadout is not applied here.
		if (DHGlobal.Instance.g_eGameMode != eGameMode.INVENTORY && DHGlobal.Instance.g_eGameMode != eGameMode.VIEW_RANK)
		{
			SetEquipment();
		}


		// Clones still get their equipment but skip both the collider notifications and the trail.
		if (thisIsClone == true)
			return;

		if (DHGlobal.Instance.g_bMenuScene)
		{
			// In the menu scene both hand-collider notifications are posted with false, and no
			// trail is built.
			DHNotificationCenter.instance.PostNotification("OnRightHandCollider", false);
			DHNotificationCenter.instance.PostNotification("OnLeftHandCollider", false);
		}
		else
		{
			// Started by name, so StopCoroutine("OnProTrailPool") can stop it; it runs after
			// SetEquipment has already mounted the weapon.
			StartCoroutine("OnProTrailPool");
		}
	}
	
	
	IEnumerator OnProTrailPool()
	{
		// Defers creation to the end of the current frame, after Initialize and SetEquipment have
		// finished.
		yield return new WaitForEndOfFrame();

		// A trail that is already assigned is left as it is, and the coroutine then ends without
		// doing anything.
		if (ProTrailShort == null)
		{
			GameObject objProTrailShort = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/X_WeaponTrail"), Vector3.zero, Quaternion.identity);
			ProTrailShort = objProTrailShort.GetComponent<Xft.XWeaponTrail>();
			// Starts with alpha 0, so the trail is fully transparent while it is being set up.
			ProTrailShort.GetComponent<Xft.XWeaponTrail>().MyColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);

			yield return new WaitForEndOfFrame();
			ProTrailShort.OnRenderOnOff(false);

			yield return new WaitForEndOfFrame();


			// For about one second the trail is activated every frame with rendering off and spun
			// about local Z by 65 degrees a frame. The angles go 0, 65, … 325; the next step gives
			// 390, which exceeds 360 and resets to 0.
			float ftime = Time.time + 1.0f;
			float fRot = 0.0f;

			objProTrailShort.transform.parent = m_WPGroup_Right;
			objProTrailShort.transform.localPosition = new Vector3(0.0f, 0f, 0f);

			OnProTrailshort(true);

			ProTrailShort.OnRenderOnOff(false);
			while (ftime - Time.time > 0.0f)
			{
				OnProTrailshort(true);
				objProTrailShort.transform.localRotation = Quaternion.Euler(0.0f, 0.0f, fRot);
				fRot += 65.0f;
				if (fRot > 360.0f) fRot = 0;

				yield return new WaitForEndOfFrame();
			}

			// Afterwards the trail is reset to the mount origin with identity rotation and unit
			// scale, given alpha 0.85 and deactivated, and rendering is switched back on.
			objProTrailShort.transform.parent = m_WPGroup_Right;
			objProTrailShort.transform.localPosition = Vector3.zero;
			objProTrailShort.transform.localRotation = Quaternion.identity;
			objProTrailShort.transform.localScale = Vector3.one;
			ProTrailShort.GetComponent<Xft.XWeaponTrail>().MyColor = new Color(1.0f, 1.0f, 1.0f, 0.85f);
			OnProTrailshort(false);

			ProTrailShort.OnRenderOnOff(true);
		}
	}

	/// <summary>
	/// Uses ProTrailShort without a null check, so the trail must exist before this is called.
	/// </summary>
	public override void OnProTrailshort(bool bOn)
	{
		if (bOn)
		{
			ProTrailShort.Activate();
		}
		else
		{
			ProTrailShort.Deactivate();
		}
	}


	/// <summary>
	/// Applies the nine saved parts in order, each from keys named W_&lt;code&gt;_ItemName, _Grade
	/// and _ZONE.
	/// </summary>
	public void SetEquipment()
	{
		// A missing key yields an empty name and a grade and zone of 0. For an empty name,
		// OnChangeParts either leaves the part off or uses its default model, depending on the
		// part.
		OnChangeParts(eParts.HELMET, TPlayerPrefs.GetString("W_HM_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_HM_Grade", 0), TPlayerPrefs.GetInt("W_HM_ZONE", 0));

		OnChangeParts(eParts.SHOULDER, TPlayerPrefs.GetString("W_SH_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_SH_Grade", 0), TPlayerPrefs.GetInt("W_SH_ZONE", 0));

		// Only armor and foot read a saved normal-map name; every other part is passed "NONE",
		// which its branch never reads.
		OnChangeParts(eParts.ARMOR, TPlayerPrefs.GetString("W_PT_ItemName", string.Empty), TPlayerPrefs.GetString("W_PT_ItemNormalName", string.Empty), true, TPlayerPrefs.GetInt("W_PT_Grade", 0), TPlayerPrefs.GetInt("W_PT_ZONE", 0));
		OnChangeParts(eParts.WEAPON, TPlayerPrefs.GetString("W_WP_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_WP_Grade", 0), TPlayerPrefs.GetInt("W_WP_ZONE", 0));

		// NECKLARE and RING match no case in removeCurrentEqument or OnChangeParts, so nothing
		// visible changes for them.
		OnChangeParts(eParts.NECKLARE, TPlayerPrefs.GetString("W_NK_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_NK_Grade", 0), TPlayerPrefs.GetInt("W_NK_ZONE", 0));
		OnChangeParts(eParts.RING, TPlayerPrefs.GetString("W_RG_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_RG_Grade", 0), TPlayerPrefs.GetInt("W_RG_ZONE", 0));

		OnChangeParts(eParts.SHIELD, TPlayerPrefs.GetString("W_SD_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_SD_Grade", 0), TPlayerPrefs.GetInt("W_SD_ZONE", 0));
		OnChangeParts(eParts.WING, TPlayerPrefs.GetString("W_WG_ItemName", string.Empty), "NONE", true, TPlayerPrefs.GetInt("W_WG_Grade", 0), TPlayerPrefs.GetInt("W_WGZONE", 0));

		OnChangeParts(eParts.FOOT, TPlayerPrefs.GetString("W_FT_ItemName", string.Empty), TPlayerPrefs.GetString("W_FT_ItemNormalName", string.Empty), true, TPlayerPrefs.GetInt("W_FT_Grade", 0), TPlayerPrefs.GetInt("W_FT_ZONE", 0));
	}

	/// <summary>
	/// Takes off what is shown for one part. Mesh parts lose every child of their mount plus the
	/// tracked current object, while armor and foot get their default textures back. Parts without
	/// a case are left untouched.
	/// </summary>
	public override void removeCurrentEqument(eParts IneParts)
	{
		switch (IneParts)
		{
			case eParts.HELMET:
				{
					// Iterates the mount's children. Destroy only takes effect after the current
					// update, so destroying them inside this loop does not disturb the iteration.
					foreach (Transform TempObject in m_Helmet)
					{
						if (TempObject != null)
						{
							Destroy(TempObject.gameObject);
						}
					}

					if (m_CurrentHelmet != null)
					{
						// Detaching first takes the old helmet off the mount at once, since its
						// destruction is deferred.
						m_CurrentHelmet.transform.parent = null;
						Destroy(m_CurrentHelmet.transform.gameObject);
					}
				}
				break;

			case eParts.SHOULDER:
				{
					// A missing right mount skips the whole shoulder removal, left side included.
					if (m_Shoulder_Right == null)
						return;

					foreach (Transform TempObject in m_Shoulder_Right)
					{
						if (TempObject != null)
						{
							Destroy(TempObject.gameObject);
						}
					}

					// A missing left mount ends removal here, after the right mount's children are
					// gone but before the tracked objects are destroyed.
					if (m_Shoulder_Left == null)
						return;

					foreach (Transform TempObject in m_Shoulder_Left)
					{
						if (TempObject != null)
						{
							Destroy(TempObject.gameObject);
						}
					}

					if (m_CurrentShoulder_Right != null)
					{
						m_CurrentShoulder_Right.transform.parent = null;
						Destroy(m_CurrentShoulder_Right.transform.gameObject);
					}

					if (m_CurrentShoulder_Left != null)
					{
						m_CurrentShoulder_Left.transform.parent = null;
						Destroy(m_CurrentShoulder_Left.transform.gameObject);
					}
				}
				break;

			case eParts.ARMOR:
				{
					Texture2D bodySkin = null;
					Texture2D bodyNormal = null;
					// Unequipping armor restores the default body texture pair on both body and
					// pants, the same pair OnChangeParts uses for an empty armor name.
					bodySkin = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
					bodyNormal = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;

					m_Body.SetTexture("_MainTex", bodySkin);
					m_Body.SetTexture("_BumpMap", bodyNormal);
					m_BodyPants.SetTexture("_MainTex", bodySkin);
					m_BodyPants.SetTexture("_BumpMap", bodyNormal);
				}
				break;

			case eParts.WEAPON:
				{
					// Clears every child of the right weapon mount, so SSR glow that
					// SetEquipmentFx parented here goes with the weapon.
					foreach (Transform TempObject in m_WPGroup_Right)
					{
						if (TempObject != null)
						{
							Destroy(TempObject.gameObject);
						}
					}

					if (m_CurrentWPGroup_Right != null)
					{
						m_CurrentWPGroup_Right.transform.parent = null;
						Destroy(m_CurrentWPGroup_Right.transform.gameObject);
					}

				}
				break;


			case eParts.SHIELD:
				{
					// As with the weapon, glow parented to m_Shield by SetEquipmentFx is destroyed
					// along with the shield.
					foreach (Transform TempObject in m_Shield)
					{
						if (TempObject != null)
						{
							Destroy(TempObject.gameObject);
						}
					}

					if (m_CurrentShield != null)
					{
						m_CurrentShield.transform.parent = null;
						Destroy(m_CurrentShield.transform.gameObject);
					}
				}
				break;

			case eParts.FOOT:
				{
					Texture2D footSkin = null;
					Texture2D footNormal = null;

					// Resets the foot to the same default pair OnChangeParts uses for an empty
					// foot name.
					footSkin = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
					footNormal = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;

					m_Foot.SetTexture("_MainTex", footSkin);
					m_Foot.SetTexture("_BumpMap", footNormal);
				}
				break;

			case eParts.WING:
				{
					// Cleared first, so the flag is false even when a missing mount ends removal
					// early.
					m_WingWorking = false;

					if (m_Wing_Right == null)
						return;

					foreach (Transform TempObject in m_Wing_Right)
					{
						if (TempObject != null)
						{
							Destroy(TempObject.gameObject);
						}
					}

					if (m_Wing_Left == null)
						return;

					foreach (Transform TempObject in m_Wing_Left)
					{
						if (TempObject != null)
						{
							Destroy(TempObject.gameObject);
						}
					}

					if (m_CurrentWing_Right != null)
					{
						m_CurrentWing_Right.transform.parent = null;
						Destroy(m_CurrentWing_Right.transform.gameObject);
					}

					if (m_CurrentWing_Left != null)
					{
						m_CurrentWing_Left.transform.parent = null;
						Destroy(m_CurrentWing_Left.transform.gameObject);
					}
				}
				break;
		}
	}


	/// <summary>
	/// Replaces one part, and removal always happens before anything else. A name that contains
	/// NONE, equals "0" or is empty counts as nothing. Helmet, shoulder and wing then stay bare,
	/// while weapon, shield, armor and foot fall back to their default prefab or texture. Grade and
	/// zone matter only for weapon and shield glow.
	/// </summary>
	public override void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade , int IniZone)
	{
		bool bDefaultEquipment = false;

		removeCurrentEqument(InPart);

		switch (InPart)
		{
			case eParts.HELMET:
				{
					if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
					{
						return;
					}
					else
					{
						// Outside VIEW_RANK and TIME_ATTACK_LOBBY, a saved index of 0 or below
						// blocks equipping. For example, with W_HM_Index unset (0) in any other
						// mode, the helmet stays off even with a valid name.
						if (TPlayerPrefs.GetInt("W_HM_Index", 0) <= 0)
						{
							if (DHGlobal.Instance.g_eGameMode != eGameMode.VIEW_RANK && DHGlobal.Instance.g_eGameMode != eGameMode.TIME_ATTACK_LOBBY)
							{
								return;
							}
						}
					}
					// The prefab path is the part name under Parts/Helmet/. It is placed at the
					// mount origin with identity rotation and unit scale, the pattern every mesh
					// part here follows.
					m_CurrentHelmet = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet/" + strPartsName), Vector3.zero, Quaternion.identity);
					m_CurrentHelmet.transform.parent = m_Helmet;
					m_CurrentHelmet.transform.localPosition = Vector3.zero;
					m_CurrentHelmet.transform.localRotation = Quaternion.identity;
					m_CurrentHelmet.transform.localScale = Vector3.one;
				}
				break;

			case eParts.SHOULDER:
				{
					if (m_Shoulder_Right == null)
						return;

					if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
					{
						return;
					}
					else
					{
						if (TPlayerPrefs.GetInt("W_SH_Index", 0) <= 0)
						{
							if (DHGlobal.Instance.g_eGameMode != eGameMode.VIEW_RANK && DHGlobal.Instance.g_eGameMode != eGameMode.TIME_ATTACK_LOBBY)
							{
								return;
							}
						}
					}
					// Each shoulder name maps to two prefabs, one per mount. For example, the name
					// X loads Parts/Shoulder/X_R and Parts/Shoulder/X_L.
					m_CurrentShoulder_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName  +"_R"), Vector3.zero, Quaternion.identity);
					m_CurrentShoulder_Right.transform.parent = m_Shoulder_Right;
					m_CurrentShoulder_Right.transform.localPosition = Vector3.zero;
					m_CurrentShoulder_Right.transform.localRotation = Quaternion.identity;
					m_CurrentShoulder_Right.transform.localScale = Vector3.one;

					m_CurrentShoulder_Left = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName +"_L"), Vector3.zero, Quaternion.identity);
					m_CurrentShoulder_Left.transform.parent = m_Shoulder_Left;
					m_CurrentShoulder_Left.transform.localPosition = Vector3.zero;
					m_CurrentShoulder_Left.transform.localRotation = Quaternion.identity;
					m_CurrentShoulder_Left.transform.localScale = Vector3.one;
				}
				break;

			case eParts.WEAPON:
				{
					if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
					{
						bDefaultEquipment = true;
					}
					else
					{
						bDefaultEquipment = false;
					}


					// Unlike helmet, shoulder and wing, the weapon test is strictly below zero. An
					// unset index (0) therefore still equips, falling back to WP_0 when the name
					// is empty.
					if (TPlayerPrefs.GetInt("W_WP_Index", 0) < 0)
					{
						//편성에서 최초 장비 장착 시 아무것도 장착하지 않는 경우
						if (DHGlobal.Instance.g_eGameMode != eGameMode.VIEW_RANK && DHGlobal.Instance.g_eGameMode != eGameMode.TIME_ATTACK_LOBBY)
							return;
					}

					if (bDefaultEquipment)
					{
						m_CurrentWPGroup_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/WP_0"), Vector3.zero, Quaternion.identity);
					}
					else
					{
						m_CurrentWPGroup_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/" + strPartsName), Vector3.zero, Quaternion.identity);
					}

					m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Right;
					m_CurrentWPGroup_Right.transform.localPosition = Vector3.zero;
					m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
					m_CurrentWPGroup_Right.transform.localScale = Vector3.one;
					// Glow is attached to the m_WPGroup_Right mount itself, not to the weapon
					// object just created.
					SetEquipmentFx(eParts.WEAPON, m_WPGroup_Right , IniGrade , IniZone);
				}
				break;


			case eParts.SHIELD:
				{
					if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
					{
						bDefaultEquipment = true;
					}
					else
					{
						bDefaultEquipment = false;
					}

					// Shield has no saved-index check, so a shield is always mounted, with
					// Shield_0 for an empty name.
					if (bDefaultEquipment)
					{
						m_CurrentShield = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/Shield_0"), Vector3.zero, Quaternion.identity);
					}
					else
					{
						m_CurrentShield = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/" + strPartsName), Vector3.zero, Quaternion.identity);
					}
					m_CurrentShield.transform.parent = m_Shield;
					m_CurrentShield.transform.localPosition = Vector3.zero;
					m_CurrentShield.transform.localRotation = Quaternion.identity;
					m_CurrentShield.transform.localScale = Vector3.one;
					SetEquipmentFx(eParts.SHIELD, m_Shield, IniGrade, IniZone);
				}
				break;

			case eParts.ARMOR:
				{
					if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
					{
						bDefaultEquipment = true;
					}
					else
					{
						bDefaultEquipment = false;
					}

					Texture2D bodySkin = null;
					Texture2D bodyNormal = null;

					if (bDefaultEquipment)
					{
						bodySkin = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
						bodyNormal = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;
					}
					else
					{
						// A named armor loads both textures from Parts/Body/, with the normal map
						// taken from strNormalName; the same pair goes to body and pants.
						bodySkin = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strPartsName) as Texture2D;
						bodyNormal = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strNormalName) as Texture2D;
					}

					m_Body.SetTexture("_MainTex",bodySkin);
					m_Body.SetTexture("_BumpMap",bodyNormal);

					m_BodyPants.SetTexture("_MainTex",bodySkin);
					m_BodyPants.SetTexture("_BumpMap",bodyNormal);
				}
				break;

			case eParts.FOOT:
				{

					if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
					{
						bDefaultEquipment = true;
					}
					else
					{
						bDefaultEquipment = false;
					}

					Texture2D footSkin = null;
					Texture2D footNormal = null;

					if (bDefaultEquipment)
					{
						footSkin = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
						footNormal = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;
					}
					else
					{
						// A named foot loads its main and normal textures from Parts/Foot/ by
						// strPartsName and strNormalName.
						footSkin = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strPartsName) as Texture2D;
						footNormal = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strNormalName) as Texture2D;
					}

					m_Foot.SetTexture("_MainTex",footSkin);
					m_Foot.SetTexture("_BumpMap",footNormal);

				}
				break;

			case eParts.WING:
				{
					if (m_Wing_Right == null)
						return;

					if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
					{
						return;
					}
					else
					{
						// Same saved-index rule as helmet and shoulder, read from W_WG_Index.
						if (TPlayerPrefs.GetInt("W_WG_Index", 0) <= 0)
						{
							if (DHGlobal.Instance.g_eGameMode != eGameMode.VIEW_RANK && DHGlobal.Instance.g_eGameMode != eGameMode.TIME_ATTACK_LOBBY)
							{
								return;
							}
						}
					}

					m_CurrentWing_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Wing/" + strPartsName + "_R"), Vector3.zero, Quaternion.identity);
					m_CurrentWing_Right.transform.parent = m_Wing_Right;
					m_CurrentWing_Right.transform.localPosition = Vector3.zero;
					m_CurrentWing_Right.transform.localRotation = Quaternion.identity;
					m_CurrentWing_Right.transform.localScale = Vector3.one;

					m_CurrentWing_Left = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Wing/" + strPartsName + "_L"), Vector3.zero, Quaternion.identity);
					m_CurrentWing_Left.transform.parent = m_Wing_Left;
					m_CurrentWing_Left.transform.localPosition = Vector3.zero;
					m_CurrentWing_Left.transform.localRotation = Quaternion.identity;
					m_CurrentWing_Left.transform.localScale = Vector3.one;

					// Set only after both halves exist, so every early return leaves it false as
					// removeCurrentEqument left it.
					m_WingWorking = true;
				}
				break;
		}
	}

	/// <summary>
	/// Adds glow only for SSR grade. Any other grade returns without touching m_FX1 to m_FX3, so
	/// glow already created stays where it is. Weapon and shield share these three fields, but
	/// only FX under the same mount are destroyed here, so the other part keeps its glow.
	/// </summary>
	void SetEquipmentFx(eParts InPart, Transform Root , int IniGrade , int IniZone)
	{
		// Any grade other than SSR adds nothing.
		if (IniGrade == (int)ITEM_GRADE.SSR)
		{
			// Each slot is destroyed only if it sits directly under Root, but the field is set to
			// null either way before the zone table refills it.
			if (m_FX1 != null && m_FX1.transform.parent == Root)
			{
				Destroy(m_FX1);
			}
			m_FX1 = null;

			if (m_FX2 != null && m_FX2.transform.parent == Root)
			{
				Destroy(m_FX2);
			}
			m_FX2 = null;

			if (m_FX3 != null && m_FX3.transform.parent == Root)
			{
				Destroy(m_FX3);
			}
			m_FX3 = null;

			bool bBlood = false;

			// The zone picks the effects. Zones 0 and 1 get a cloud, 2 blood, 3 electric, and 4 a
			// cloud in slot 2 with blood in slot 1. Zones 5 to 8 get cloud and electric; 9, 10 and
			// any other value, negatives included, get all three, with blood in slot 3.
			switch (IniZone)
			{
				case 0:
				case 1: m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity); break;
				case 2: 
					m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);
					bBlood = true;
					break;

				case 3: m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity); break;

				case 4:
					m_FX2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
					m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);
					bBlood = true;
					break;
				case 5:
					m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
					m_FX2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
					break;

				case 6:
				case 7:
				case 8:
					m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
					m_FX2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
					break;

				case 9:
				case 10:
					m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
					m_FX2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
					m_FX3 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);
					bBlood = true;
					break;

				default:
					m_FX1 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_CloudAdd"), Vector3.zero, Quaternion.identity);
					m_FX2 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/FX_ElectricAdd"), Vector3.zero, Quaternion.identity);
					m_FX3 = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Effect/BloodFlow"), Vector3.zero, Quaternion.identity);
					bBlood = true;
					break;
			}

			// On a weapon, slot 1 sits lower when the blood flag is set: zone 2 gives y = -1 and
			// zone 3 gives y = -0.55. In zone 9 the flag comes from the blood in slot 3, so the
			// cloud in slot 1 also sits at -1.
			if (m_FX1 != null)
			{
				m_FX1.transform.parent = Root;

				if (InPart == eParts.WEAPON)
				{
					if (bBlood)
					{
						m_FX1.transform.localPosition = new Vector3(0.0f, -1f, 0f);
					}
					else
					{
						m_FX1.transform.localPosition = new Vector3(0.0f, -0.55f, 0f);
					}
					
					m_FX1.transform.localRotation = Quaternion.Euler(90.0f,0.0f,0.0f);
				}
				else
				{

					m_FX1.transform.localPosition = Vector3.zero;
				}
				

				// Each slot ends up rotated 90 degrees about X with unit scale, whatever part it
				// belongs to.
				m_FX1.transform.localRotation = Quaternion.Euler(90.0f,0.0f,0.0f);
				m_FX1.transform.localScale = Vector3.one;
			}

			if (m_FX2 != null)
			{
				m_FX2.transform.parent = Root;

				if (InPart == eParts.WEAPON)
				{
					// On a weapon, slots 2 and 3 sit at y = -0.45 whatever the blood flag is; on a
					// shield they stay at the mount origin.
					m_FX2.transform.localPosition = new Vector3(0.0f, -0.45f, 0f);
					m_FX2.transform.localRotation = Quaternion.Euler(90.0f, 0.0f, 0.0f);
				}
				else
				{
					m_FX2.transform.localPosition = Vector3.zero;
				}
				
				m_FX2.transform.localRotation = Quaternion.Euler(90.0f, 0.0f, 0.0f);
				m_FX2.transform.localScale = Vector3.one;
			}

			if (m_FX3 != null)
			{
				m_FX3.transform.parent = Root;

				if (InPart == eParts.WEAPON)
				{
					m_FX3.transform.localPosition = new Vector3(0.0f, -0.45f, 0f);
					m_FX3.transform.localRotation = Quaternion.Euler(90.0f, 0.0f, 0.0f);
				}
				else
				{
					m_FX3.transform.localPosition = Vector3.zero;
				}

				m_FX3.transform.localRotation = Quaternion.Euler(90.0f, 0.0f, 0.0f);
				m_FX3.transform.localScale = Vector3.one;
			}
		}
	}
}
