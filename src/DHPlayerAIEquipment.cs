/*
 * Dresses an AI-controlled player model from global data. Initialize reads the AI's
 * ePlayerAI_UNIQUE slot from the DHPlayerAIManager on the parent transform. SetEquipment then
 * turns that slot's item levels in DHGlobal.PlayerLists into part names through the CSV item
 * tables. Each name goes to OnChangeParts, which first calls removeCurrentEqument for the same
 * part. It then either instantiates a prefab under the matching socket (helmet, shoulders, weapon,
 * shield) or swaps the body or foot material textures (armor, foot). Initialize also makes sure a
 * weapon trail exists under the right-hand weapon socket and leaves it switched off.
 */
using UnityEngine;
using Xft;

/// <summary>
/// Overrides the base equipment hooks, so a caller holding a DHPlayerEquipBase reference gets this
/// AI version of Initialize, part removal and part changes.
/// </summary>
public class DHPlayerAIEquipment : DHPlayerEquipBase
{
    /// <summary>
    /// Slot of this AI in DHGlobal.PlayerLists. It holds the enum's default value 0 until
    /// Initialize copies it from the parent's manager, so SetEquipment run before Initialize would
    /// read slot 0.
    /// </summary>
    private ePlayerAI_UNIQUE m_ePlayerAI_Unique;
    /// <summary>
    /// Trail effect on the right-hand weapon. It may be assigned in the Inspector; otherwise
    /// Initialize creates one.
    /// </summary>
    public XWeaponTrail ProTrailShort;
    public override void Initialize()
    {
        // Requires a parent transform carrying DHPlayerAIManager. With no parent or no such
        // component this line throws and nothing below runs.
        m_ePlayerAI_Unique = transform.parent.transform.GetComponent<DHPlayerAIManager>().m_ePlayerAI_Unique;

        // Equipment is built before the trail is created. The WEAPON change destroys every child
        // of m_WPGroup_Right, so a trail made earlier under that socket would be destroyed along
        // with the old weapon.
        SetEquipment();

        if (ProTrailShort == null)
        {
            // After parenting, the instance is reset to local zero position, identity rotation and
            // unit scale so it sits exactly on the right-hand weapon socket.
            GameObject go = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("FX/X_WeaponTrail"), Vector3.zero, Quaternion.identity);
            go.transform.parent = m_WPGroup_Right;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;

            ProTrailShort = go.GetComponent<XWeaponTrail>();
        }

        // Runs one activate/deactivate cycle, both directly and through OnProTrailshort. The net
        // result is a trail that exists but stays off until OnProTrailshort(true) is called.
        ProTrailShort.InitTest("DHPlayerAIEquipment/Initialize");
        ProTrailShort.Activate();
        OnProTrailshort(true);
        OnProTrailshort(false);
        ProTrailShort.Deactivate();
    }

    /// <summary>
    /// Shows or hides the trail. It expects ProTrailShort to be set, which Initialize arranges when
    /// it has run.
    /// </summary>
    public void OnProTrailshort(bool bOn)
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
    /// Builds one name per part from this AI's PlayerLists entry. It applies all six in a fixed
    /// order: helmet, shoulder, armor, weapon, shield, foot.
    /// </summary>
    public void SetEquipment()
    {
        // The enum value is used directly as the list index, so PlayerLists must be ordered by
        // ePlayerAI_UNIQUE. A list too short to hold this slot leaves every slot at "NONE".
        int Index = (int)m_ePlayerAI_Unique;

        // "NONE" is the marker OnChangeParts treats as no item. For example, with an empty
        // PlayerLists every part stays "NONE": the model gets no helmet or shoulders, the WP_0
        // weapon, the Shield_0 shield, and the body_0 and ft_0 textures.
        string head = "NONE";
        string shoulder = "NONE";
        string armor = "NONE";
        string weapon = "NONE";
        string shield = "NONE";
        string foot = "NONE";

        // Only armor and foot carry a normal-map name, because those two parts are textures on the
        // body and foot materials rather than prefabs.
        string armorNormal = "NONE";
        string footNormal = "NONE";

        if (SingltonBase<DHGlobal>.Instance.PlayerLists.Count > Index)
        {
            // A level of zero or below means nothing is equipped. A positive level is the key into
            // the matching CSV table, whose strUIName becomes the prefab or texture name.
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[Index].HelmetLV > 0)
            {
                head = DHGlobal.s_ScriptCSVPool.ItemHelmet[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].HelmetLV].strUIName;
            }
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShoulderLV > 0)
            {
                shoulder = DHGlobal.s_ScriptCSVPool.ItemShoulder[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShoulderLV].strUIName;
            }
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ArmorLV > 0)
            {
                // Armor reads from the ItemPants table, and both the diffuse name and the
                // normal-map name come from the same row.
                armor = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ArmorLV].strUIName;
                armorNormal = DHGlobal.s_ScriptCSVPool.ItemPants[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ArmorLV].strNormalName;

            }
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WPLV > 0)
            {
                weapon = DHGlobal.s_ScriptCSVPool.ItemWP[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].WPLV].strUIName;
            }
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV > 0)
            {
                shield = DHGlobal.s_ScriptCSVPool.ItemShield[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].ShieldLV].strUIName;
            }
            if (SingltonBase<DHGlobal>.Instance.PlayerLists[Index].FootLV > 0)
            {
                foot = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].FootLV].strUIName;
                footNormal = DHGlobal.s_ScriptCSVPool.ItemFootInfo[SingltonBase<DHGlobal>.Instance.PlayerLists[Index].FootLV].strNormalName;
            }
        }

        // Helmet, shoulder, weapon and shield pass "NONE" as the normal name because their
        // branches in OnChangeParts never read it. The trailing true, 0, 0 are the same for every
        // part.
        OnChangeParts(eParts.HELMET, head, "NONE", true, 0, 0);
        OnChangeParts(eParts.SHOULDER, shoulder, "NONE", true, 0, 0);
        OnChangeParts(eParts.ARMOR, armor, armorNormal, true, 0, 0);
        OnChangeParts(eParts.WEAPON, weapon, "NONE", true, 0, 0);
        OnChangeParts(eParts.SHIELD, shield, "NONE", true, 0, 0);
        OnChangeParts(eParts.FOOT, foot, footNormal, true, 0, 0);

        return;
    }

    /// <summary>
    /// Clears whatever is on one part before a new one goes on. Prefab parts destroy every child of
    /// their socket plus the tracked current object. Texture parts (armor, foot) put back default
    /// textures instead.
    /// </summary>
    public override void removeCurrentEqument(eParts IneParts)
    {
        switch (IneParts)
        {
            case eParts.HELMET:
                {
                    // Unity's Destroy takes effect at the end of the frame, so the destroyed
                    // children are still present for the rest of this call.
                    foreach (Transform obj in m_Helmet)
                    {
                        if (obj != null)
                        {
                            Destroy(obj.gameObject);
                        }
                    }

                    // Setting the parent to null takes the old helmet out of the socket's children
                    // at once, rather than when the deferred Destroy completes.
                    if (m_CurrentHelmet != null)
                    {
                        m_CurrentHelmet.transform.parent = null;
                        Destroy(m_CurrentHelmet.transform.gameObject);
                    }
                }
                break;
            case eParts.SHOULDER:
                {
                    // A missing right socket returns before anything is cleared. A missing left
                    // socket returns after the right side is cleared but before the tracked
                    // current shoulders are destroyed.
                    if (m_Shoulder_Right == null)
                    {
                        return;
                    }

                    foreach (Transform obj in m_Shoulder_Right)
                    {
                        if (obj != null)
                        {
                            Destroy(obj.gameObject);
                        }
                    }

                    if (m_Shoulder_Left == null)
                    {
                        return;
                    }

                    foreach (Transform obj in m_Shoulder_Left)
                    {
                        if (obj != null)
                        {
                            Destroy(obj.gameObject);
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

                    // The body texture is reset only when the stored W_PT_Index is zero or below;
                    // a missing key reads as 0. Either way, the ARMOR branch of OnChangeParts then
                    // sets both body textures again.
                    if (TPlayerPrefs.GetInt("W_PT_Index", 0) <= 0)
                    {
                        Texture2D tex = null;
                        Texture2D tex_nm = null;

                        tex = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
                        tex_nm = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;

                        m_Body.SetTexture("_MainTex", tex);
                        m_Body.SetTexture("_BumpMap", tex_nm);
                    }
                }
                break;
            case eParts.WEAPON:
                {
                    foreach (Transform obj in m_WPGroup_Right)
                    {
                        if (obj != null)
                        {
                            Destroy(obj.gameObject);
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
                    foreach (Transform obj in m_Shield)
                    {
                        if (obj != null)
                        {
                            Destroy(obj.gameObject);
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
                    // Foot always returns to the ft_0 diffuse with the ft_1_normal normal map.
                    // OnChangeParts uses the same pair as its foot default.
                    Texture2D tex = null;
                    Texture2D tex_nm = null;

                    tex = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
                    tex_nm = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;

                    m_Foot.SetTexture("_MainTex", tex);
                    m_Foot.SetTexture("_BumpMap", tex_nm);
                }
                break;
        }
    }

    /// <summary>
    /// Puts one part on: it removes the current one, then decides by name. A name containing
    /// "NONE", equal to "0", or empty counts as no item. Helmet and shoulders are then left bare,
    /// weapon and shield fall back to the WP_0 and Shield_0 prefabs, and armor and foot fall back
    /// to default textures. Only the two texture parts read strNormalName.
    /// </summary>
    public override void OnChangeParts(eParts InPart, string strPartsName, string strNormalName, bool bInventory, int IniGrade, int IniZone)
    {
        bool bTag = false;

        // Removal runs even when the new name means no item, so passing "NONE" for helmet or
        // shoulder takes the old one off and adds nothing.
        removeCurrentEqument(InPart);

        #region 장착부위
        {
            switch (InPart)
            {
                case eParts.HELMET:
                    {
                        if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
                        {
                            return;
                        }
                        m_CurrentHelmet = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Helmet/" + strPartsName), Vector3.zero, Quaternion.identity);
                        m_CurrentHelmet.transform.parent = m_Helmet;
                        m_CurrentHelmet.transform.localPosition = Vector3.zero;
                        m_CurrentHelmet.transform.localRotation = Quaternion.identity;
                        m_CurrentHelmet.transform.localScale = Vector3.one;
                    }
                    break;
                case eParts.SHOULDER:
                    {
                        // Without a right shoulder socket nothing is added, matching the early
                        // return in removeCurrentEqument for the same case.
                        if (m_Shoulder_Right == null)
                        {
                            return;
                        }

                        if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
                        {
                            return;
                        }
                        // One name yields two prefabs. For a name X, this loads Parts/Shoulder/X_R
                        // here and Parts/Shoulder/X_L below.
                        m_CurrentShoulder_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_R"), Vector3.zero, Quaternion.identity);
                        m_CurrentShoulder_Right.transform.parent = m_Shoulder_Right;
                        m_CurrentShoulder_Right.transform.localPosition = Vector3.zero;
                        m_CurrentShoulder_Right.transform.localRotation = Quaternion.identity;
                        m_CurrentShoulder_Right.transform.localScale = Vector3.one;

                        m_CurrentShoulder_Left = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Shoulder/" + strPartsName + "_L"), Vector3.zero, Quaternion.identity);
                        m_CurrentShoulder_Left.transform.parent = m_Shoulder_Left;
                        m_CurrentShoulder_Left.transform.localPosition = Vector3.zero;
                        m_CurrentShoulder_Left.transform.localRotation = Quaternion.identity;
                        m_CurrentShoulder_Left.transform.localScale = Vector3.one;
                    }

                    break;
                case eParts.WEAPON:
                    {
                        // Unlike helmet and shoulder, an empty weapon name still spawns an object,
                        // so m_CurrentWPGroup_Right is set on both paths of this branch.
                        if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
                        {
                            bTag = true;
                        }
                        else
                        {
                            bTag = false;
                        }

                        if (bTag)
                        {
                            m_CurrentWPGroup_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/WP_0"), Vector3.zero, Quaternion.identity);
                        }
                        else
                        {
                            m_CurrentWPGroup_Right = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("Parts/Weapon/" + strPartsName), Vector3.zero, Quaternion.identity);
                        }

                        // The same local reset as the other parts, so the weapon's pivot lines up
                        // with the socket.
                        m_CurrentWPGroup_Right.transform.parent = m_WPGroup_Right;
                        m_CurrentWPGroup_Right.transform.localPosition = Vector3.zero;
                        m_CurrentWPGroup_Right.transform.localRotation = Quaternion.identity;
                        m_CurrentWPGroup_Right.transform.localScale = Vector3.one;
                    }
                    break;
                case eParts.SHIELD:
                    {
                        if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
                        {
                            bTag = true;
                        }
                        else
                        {
                            bTag = false;
                        }

                        if (bTag)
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
                    }
                    break;
                case eParts.ARMOR:
                    {
                        if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
                        {
                            bTag = true;
                        }
                        else
                        {
                            bTag = false;
                        }

                        Texture2D tex = null;
                        Texture2D tex_nm = null;

                        // Empty names use body_0 and body_0_normal. Otherwise both textures load
                        // from Parts/Body/, the diffuse from strPartsName and the normal map from
                        // strNormalName.
                        if (bTag)
                        {
                            tex = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0") as Texture2D;
                            tex_nm = PNGResourceLoader.GetLoadTexture("Parts/Body/body_0_normal") as Texture2D;
                        }
                        else
                        {
                            tex = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strPartsName) as Texture2D;
                            tex_nm = PNGResourceLoader.GetLoadTexture("Parts/Body/" + strNormalName) as Texture2D;
                        }

                        // Writes the _MainTex and _BumpMap shader properties of the body material.
                        // The "as Texture2D" casts give null when the loaded asset is not a
                        // Texture2D.
                        m_Body.SetTexture("_MainTex", tex);
                        m_Body.SetTexture("_BumpMap", tex_nm);
                    }
                    break;
                case eParts.FOOT:
                    {
                        if (strPartsName.Contains("NONE") || strPartsName.Equals("0") || string.IsNullOrEmpty(strPartsName))
                        {
                            bTag = true;
                        }
                        else
                        {
                            bTag = false;
                        }

                        Texture2D tex = null;
                        Texture2D tex_nm = null;

                        if (bTag)
                        {
                            tex = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_0") as Texture2D;
                            tex_nm = PNGResourceLoader.GetLoadTexture("Parts/Foot/ft_1_normal") as Texture2D;
                        }
                        else
                        {
                            // Named foot textures come from Parts/Foot/, with strNormalName used
                            // for the normal map, in the same way as the armor branch.
                            tex = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strPartsName) as Texture2D;
                            tex_nm = PNGResourceLoader.GetLoadTexture("Parts/Foot/" + strNormalName) as Texture2D;
                        }

                        m_Foot.SetTexture("_MainTex", tex);
                        m_Foot.SetTexture("_BumpMap", tex_nm);
                    }
                    break;
            }
        }
        #endregion
    }
}
