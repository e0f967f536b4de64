/*
 * Builds the player model's visible equipment from saved item names. Each part slot is first
 * cleared, then filled either with an instantiated prefab (helmet, shoulders, weapon, shield) or
 * by swapping textures on shared materials (armor, foot). SetEquipment reads the saved names from
 * TPlayerPrefs and feeds each slot through OnChangeParts. OnChangeParts always calls
 * removeCurrentEqument for that slot before building the new piece. Initialize triggers this
 * outside inventory mode and, for the non-clone model in the menu scene, turns off the hand
 * colliders. ChangeColorGhost separately switches the body, pants and foot materials to a ghost
 * shader.
 */
using UnityEngine;
using DungeonDLL;

public class DHPlayerEquiptmentClone : DHPlayerEquipBase
{
	/// <summary>
	/// Shader that ChangeColorGhost looks up by name and then assigns to the body, pants and foot
	/// materials.
	/// </summary>
	protected Shader Blinkshader;
	
	public DHPlayerEquiptmentClone()
	{
	}
	
	/// <summary>
	/// Outside inventory mode the saved equipment is applied first. Clones stop after that step, so
	/// only the non-clone model can post the hand-collider notifications.
	/// </summary>
	public override void Initialize()
	{
		if (SingltonBase<DHGlobal>.Instance.g_eGameMode != eGameMode.INVENTORY)
		{
			this.SetEquipment();
		}

		if (this.thisIsClone)
		{
			return;
		}

		// In the menu scene both hand colliders are switched off by notifications carrying false.
		// Outside the menu scene nothing further happens.
		if (SingltonBase<DHGlobal>.Instance.g_bMenuScene)
		{
			DHNotificationCenter.instance.PostNotification("OnRightHandCollider", false);
			DHNotificationCenter.instance.PostNotification("OnLeftHandCollider", false);
		}
		else
		{
		}
	}
	
	public void OnProTrailshort(bool bOn)
	{
	}
	
	/// <summary>
	/// Rebuilds all eight part slots from saved item names, in this fixed order. A missing key
	/// reads as an empty string: helmet and shoulders stay empty, weapon, shield, armor and foot
	/// get their default assets, and necklace and ring build nothing. Model parts get "NONE" as the
	/// normal-map name because only armor and foot use that argument. Every call passes bInventory
	/// true with grade and zone 0.
	/// </summary>
	public void SetEquipment()
	{
		this.OnChangeParts(eParts.HELMET, TPlayerPrefs.GetString("W_HM_ItemName", string.Empty), "NONE", true, 0, 0);
		this.OnChangeParts(eParts.SHOULDER, TPlayerPrefs.GetString("W_SH_ItemName", string.Empty), "NONE", true, 0, 0);
		this.OnChangeParts(eParts.ARMOR, TPlayerPrefs.GetString("W_PT_ItemName", string.Empty), TPlayerPrefs.GetString("W_PT_ItemNormalName", string.Empty), true, 0, 0);
		this.OnChangeParts(eParts.WEAPON, TPlayerPrefs.GetString("W_WP_ItemName", string.Empty), "NONE", true, 0, 0);
		this.OnChangeParts(eParts.NECKLARE, TPlayerPrefs.GetString("W_NK_ItemName", string.Empty), "NONE", true, 0, 0);
		this.OnChangeParts(eParts.RING, TPlayerPrefs.GetString("W_RG_ItemName", string.Empty), "NONE", true, 0, 0);
		this.OnChangeParts(eParts.SHIELD, TPlayerPrefs.GetString("W_SD_ItemName", string.Empty), "NONE", true, 0, 0);
		this.OnChangeParts(eParts.FOOT, TPlayerPrefs.GetString("W_FT_ItemName", string.Empty), TPlayerPrefs.GetString("W_FT_ItemNormalName", string.Empty), true, 0, 0);
	}
	
	/// <summary>
	/// Clears what is shown in one part slot. For model parts it destroys every child under the
	/// anchor transform, then detaches and destroys the tracked current instance. Armor and foot
	/// are textures rather than objects, so they are reset to the base body or foot textures
	/// instead. Necklace and ring have no case here, so nothing happens for them.
	/// </summary>
	public override void removeCurrentEqument(eParts IneParts)
	{		
		switch (IneParts)
		{
		case eParts.HELMET:
			// Enumerating a Transform walks its direct children, so every piece attached under the
			// helmet anchor is queued for destruction.
			foreach (Transform transform in this.m_Helmet)
			{
				if (null != transform)
				{
					UnityEngine.Object.Destroy(transform.gameObject);
				}
			}
			
			// Setting the parent to null detaches the instance at once. Object.Destroy only takes
			// effect after the current frame's update, so without this the old piece would still
			// be found as a child until then.
			if (null != this.m_CurrentHelmet)
			{
				this.m_CurrentHelmet.transform.parent = null;
				UnityEngine.Object.Destroy(this.m_CurrentHelmet.transform.gameObject);
			}
			break;
			
		case eParts.SHOULDER:
			// A missing right anchor ends the call before the left side is touched. A missing left
			// anchor ends it after the right children are destroyed but before the tracked current
			// shoulders are detached.
			if (null == this.m_Shoulder_Right)
			{
				return;
			}
			
			foreach (Transform transform in this.m_Shoulder_Right)
			{
				if (null != transform)
				{
					UnityEngine.Object.Destroy(transform.gameObject);
				}
			}
			
			if (null == this.m_Shoulder_Left)
			{
				return;
			}
			
			foreach (Transform transform in this.m_Shoulder_Left)
			{
				if (null != transform)
				{
					UnityEngine.Object.Destroy(transform.gameObject);
				}
			}
			
			if (null != this.m_CurrentShoulder_Right)
			{
				this.m_CurrentShoulder_Right.transform.parent = null;
				UnityEngine.Object.Destroy(this.m_CurrentShoulder_Right.transform.gameObject);
			}
			if (null != this.m_CurrentShoulder_Left)
			{
				this.m_CurrentShoulder_Left.transform.parent = null;
				UnityEngine.Object.Destroy(this.m_CurrentShoulder_Left.transform.gameObject);
			}
			break;
			
		case eParts.ARMOR:
			// The body texture is reset only while the saved armor index is 0 or below. With a
			// positive index the current textures stay until OnChangeParts overwrites them, and
			// only m_Body is reset here, not m_BodyPants.
			if (TPlayerPrefs.GetInt("W_PT_Index", 0) <= 0)
			{
				Texture2D tex = null;
				Texture2D bump = null;
				
				tex = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
				bump = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;
				
				this.m_Body.SetTexture("_MainTex", tex);
				this.m_Body.SetTexture("_BumpMap", bump);
			}
			break;
			
		case eParts.WEAPON:
			foreach (Transform transform in this.m_WPGroup_Right)
			{
				if (null != transform)
				{
					UnityEngine.Object.Destroy(transform.gameObject);
				}
			}
			
			if (null != this.m_CurrentWPGroup_Right)
			{
				this.m_CurrentWPGroup_Right.transform.parent = null;
				UnityEngine.Object.Destroy(this.m_CurrentWPGroup_Right.transform.gameObject);
			}
			break;
			
		case eParts.SHIELD:
			foreach (Transform transform in this.m_Shield)
			{
				if (null != transform)
				{
					UnityEngine.Object.Destroy(transform.gameObject);
				}
			}
			
			if (null != this.m_CurrentShield)
			{
				this.m_CurrentShield.transform.parent = null;
				UnityEngine.Object.Destroy(this.m_CurrentShield.transform.gameObject);
			}
			break;
			
		// Foot is reset to the base foot textures without any saved-index check.
		case eParts.FOOT:
			Texture2D texF = null;
			Texture2D bumpF = null;
			
			texF = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
			bumpF = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;
			
			this.m_Foot.SetTexture("_MainTex", texF);
			this.m_Foot.SetTexture("_BumpMap", bumpF);
			break;
		}
	}
	
	/// <summary>
	/// Replaces the piece shown in one part slot. It first clears the slot, then builds one of
	/// three things: nothing, a default asset, or the named asset. Nothing is built for a helmet or
	/// shoulder with no item name, for a helmet in COIN_CORE mode, for a helmet or shoulder index
	/// of 0 or below, or for a weapon index below 0. IniGrade, IniZone and the bInventory blocks
	/// have no effect in this method.
	/// </summary>
	public override void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone)
	{
		bool defaltItem = false;
		
		// Clearing runs before any check, so an early return below leaves the slot empty rather
		// than keeping the old piece.
		this.removeCurrentEqument(InPart);

		switch (InPart)
		{
		case eParts.HELMET:
		
			// A name counts as no item when it contains "NONE", equals "0" or is empty. For
			// example, "0" or "" returns here with the helmet slot already cleared.
			if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
			{
				return;
			}
			
			// In COIN_CORE mode no helmet is shown, whatever the saved name.
			if (SingltonBase<DHGlobal>.Instance.g_eGameMode == eGameMode.COIN_CORE)
			{
				return;
			}
			
			// Besides a valid name, the saved helmet index must be above 0 for a helmet to be
			// built.
			if (TPlayerPrefs.GetInt("W_HM_Index", 0) <= 0)
			{
				return;
			}
			
			// The prefab path is the folder plus the item name, e.g. "Helm01" loads
			// "Parts/Helmet/Helm01". After parenting to the anchor, local position, rotation and
			// scale are reset so the piece sits at the anchor's origin and takes its orientation
			// and scale.
			this.m_CurrentHelmet = Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet/" + strPartsName), Vector3.zero, Quaternion.identity) as GameObject;
			this.m_CurrentHelmet.transform.parent = this.m_Helmet;
			this.m_CurrentHelmet.transform.localPosition = Vector3.zero;
			this.m_CurrentHelmet.transform.localRotation = Quaternion.identity;
			this.m_CurrentHelmet.transform.localScale = Vector3.one;
			
			if (bInventory)
			{
			}
			
			break;
			
		case eParts.SHOULDER:
			if (null == this.m_Shoulder_Right)
			{
				return;
			}
			
			if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
			{
				return;
			}
			
			if (TPlayerPrefs.GetInt("W_SH_Index", 0) <= 0)
			{
				return;
			}
			
			// Shoulders come in pairs built from one name: "SH_3" loads "Parts/Shoulder/SH_3_R"
			// for the right anchor and "Parts/Shoulder/SH_3_L" for the left. Only the right anchor
			// is checked for null above.
			this.m_CurrentShoulder_Right = Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_R"), Vector3.zero, Quaternion.identity) as GameObject;
			this.m_CurrentShoulder_Right.transform.parent = this.m_Shoulder_Right;
			this.m_CurrentShoulder_Right.transform.localPosition = Vector3.zero;
			this.m_CurrentShoulder_Right.transform.localRotation = Quaternion.identity;
			this.m_CurrentShoulder_Right.transform.localScale = Vector3.one;
			
			this.m_CurrentShoulder_Left = Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_L"), Vector3.zero, Quaternion.identity) as GameObject;
			this.m_CurrentShoulder_Left.transform.parent = this.m_Shoulder_Left;
			this.m_CurrentShoulder_Left.transform.localPosition = Vector3.zero;
			this.m_CurrentShoulder_Left.transform.localRotation = Quaternion.identity;
			this.m_CurrentShoulder_Left.transform.localScale = Vector3.one;
			
			if (bInventory)
			{
			}
			
			break;
			
		case eParts.WEAPON:
			if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
			{
				defaltItem = true;
			}
			else
			{
				defaltItem = false;
			}
			
			// Unlike the helmet and shoulder checks, an index of 0 still builds a weapon; only a
			// negative index leaves the slot empty.
			if (TPlayerPrefs.GetInt("W_WP_Index", 0) < 0)
			{
				return;
			}
			
			// With no item name the weapon falls back to the WP_0 prefab instead of being left
			// empty.
			if (defaltItem)
			{
				this.m_CurrentWPGroup_Right = Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/WP_0"), Vector3.zero, Quaternion.identity) as GameObject;
			}
			else
			{
				this.m_CurrentWPGroup_Right = Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/" + strPartsName), Vector3.zero, Quaternion.identity) as GameObject;
			}
			
			this.m_CurrentWPGroup_Right.transform.parent = this.m_WPGroup_Right;
			this.m_CurrentWPGroup_Right.transform.localPosition = Vector3.zero;
			this.m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
			this.m_CurrentWPGroup_Right.transform.localScale = Vector3.one;
			
			if (bInventory)
			{
			}
			break;
			
		// Shield has no saved-index check, so a shield is always built: the Shield_0 default or
		// the named one.
		case eParts.SHIELD:
			if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
			{
				defaltItem = true;
			}
			else
			{
				defaltItem = false;
			}
			
			if (defaltItem)
			{
				this.m_CurrentShield = Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/Shield_0"), Vector3.zero, Quaternion.identity) as GameObject;
			}
			else
			{
				this.m_CurrentShield = Instantiate(PNGResourceLoader.GetPrefab("Parts/Shield/" + strPartsName), Vector3.zero, Quaternion.identity) as GameObject;
			}
			
			this.m_CurrentShield.transform.parent = this.m_Shield;
			this.m_CurrentShield.transform.localPosition = Vector3.zero;
			this.m_CurrentShield.transform.localRotation = Quaternion.identity;
			this.m_CurrentShield.transform.localScale = Vector3.one;
			
			break;
			
		// Armor is a texture swap on shared materials. The main and normal textures come from
		// Parts/Body, named by strPartsName and strNormalName, or body_0 and body_0_normal when no
		// item is named.
		case eParts.ARMOR:
			if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
			{
				defaltItem = true;
			}
			else
			{
				defaltItem = false;
			}
			
			Texture2D tex = null;
			Texture2D bump = null;
			
			if (defaltItem)
			{
				tex = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
				bump = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;
			}
			else
			{
				tex = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strPartsName) as Texture2D;
				bump = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strNormalName) as Texture2D;
			}
			
			this.m_Body.SetTexture("_MainTex", tex);
			this.m_Body.SetTexture("_BumpMap", bump);

			// The same two textures go on the pants material so body and pants match.
			this.m_BodyPants.SetTexture("_MainTex", tex);
			this.m_BodyPants.SetTexture("_BumpMap", bump);
			break;
			
		// Foot works like armor but on m_Foot, with ft_0 and ft_1_normal as the defaults.
		case eParts.FOOT:
			if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
			{
				defaltItem = true;
			}
			else
			{
				defaltItem = false;
			}
			
			Texture2D texF = null;
			Texture2D bumpF = null;
			
			if (defaltItem)
			{
				texF = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
				bumpF = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;
			}
			else
			{
				texF = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strPartsName) as Texture2D;
				bumpF = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strNormalName) as Texture2D;
			}
			
			this.m_Foot.SetTexture("_MainTex", texF);
			this.m_Foot.SetTexture("_BumpMap", bumpF);
			
			break;
		}
	}
	
	/// <summary>
	/// Switches the body, pants and foot materials to the ghost shader and sets its values: rim
	/// colour white with alpha 0, brightness 1 and rim power 0.3. Nothing in this class restores
	/// the previous shader.
	/// </summary>
	public void ChangeColorGhost()
	{
		// Shader.Find returns null when no shader with this name is included in the build, so the
		// name must match a shader that ships with the game.
		Blinkshader = Shader.Find("Character/Ghost Shader");

		m_Body.shader = Blinkshader;
		m_BodyPants.shader = Blinkshader;
		m_Foot.shader = Blinkshader;

		m_Body.SetColor("_RimColor", new Color(1, 1, 1, 0));
		m_BodyPants.SetColor("_RimColor", new Color(1, 1, 1, 0));
		m_Foot.SetColor("_RimColor", new Color(1, 1, 1, 0));
		m_Body.SetFloat("_Brightness", 1);
		m_BodyPants.SetFloat("_Brightness", 1);
		m_Foot.SetFloat("_Brightness", 1);
		m_Body.SetFloat("_RimPower", 0.3f);
		m_BodyPants.SetFloat("_RimPower", 0.3f);
		m_Foot.SetFloat("_RimPower", 0.3f);
	}
}
