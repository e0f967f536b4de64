/*
 * Static helpers for gameplay code: a heading angle between two points, a boss level number
 * derived from the global boss stage index, physics-sphere searches that pick a tagged collider
 * near a transform, a direct-child lookup by name, currency checks against stored prefs balances,
 * and construction of PartsItem records from the CSV tables in DHGlobal.s_ScriptCSVPool. All the
 * targeting helpers start from Physics.OverlapSphere around a transform and differ only in how
 * they choose among tagged hits. FindNearestTarget and FindNearestTargetMulti take the first match
 * in the returned array, while FindClosePosition compares distances across every match.
 * TurnToEnemy, TurnToPlayer and TurnToEnemyAndMoveUp all go through FindClosePosition with a fixed
 * tag. Nothing is stored between calls, but several methods read shared global state: the DHGlobal
 * singleton, the CSV pool and the prefs stores.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using Debug = UnityEngine.Debug;

/// <summary>
/// Has only static members and no fields, so each call stands on its own and the methods can be
/// called in any order.
/// </summary>
public class DHUtility
{
    /// <summary>
    /// Returns the heading in degrees from (x1,y1) to (x2,y2), measured from the positive y axis
    /// toward positive x, with results in -180..180. Example: from (0,0) to (1,0) gives 90, to
    /// (0,1) gives 0, to (0,-1) gives 180, to (-1,0) gives -90. Identical points give Atan2(0,0),
    /// which is 0.
    /// </summary>
    public static float getAngle(float x1, float y1, float x2, float y2)
    {
        float dx = x2 - x1;
        float dy = y2 - y1;
        // The arguments are (dx, dy) rather than the usual (y, x); swapping them would turn the
        // heading toward (0,1) from 0 into 90 degrees.
        float rad = Mathf.Atan2(dx, dy);
        float degree = rad * Mathf.Rad2Deg;
        return degree;
    }

    /// <summary>
    /// Maps g_BossStageIndex 1..10 to 501..510, which is 500 plus the index. Any other index,
    /// including 0, negatives or values above 10, falls through to 510. Example: index 3 returns
    /// 503, and index 12 returns 510.
    /// </summary>
    public static int GetBossLevel()
    {
        switch (SingltonBase<DHGlobal>.Instance.g_BossStageIndex)
        {
            case 1:
                return 501;
            case 2:
                return 502;
            case 3:
                return 503;
            case 4:
                return 504;
            case 5:
                return 505;
            case 6:
                return 506;
            case 7:
                return 507;
            case 8:
                return 508;
            case 9:
                return 509;
            case 10:
                return 510;
        }
        // This fallback for indices outside 1..10 equals the value for index 10, so out-of-range
        // stages share the last boss level.
        return 510;
    }

    /// <summary>
    /// Finds a collider tagged TargetTag or TargetTag2 within radius of InTarget and returns its
    /// transform, or null when none matches. Because distance starts at infinity, the first
    /// matching collider always passes the distance test and the loop stops there. The result is
    /// therefore the first match in OverlapSphere's array order, not a distance-ranked pick.
    /// Objects without a collider are never found.
    /// </summary>
    public static Transform FindNearestTargetMulti(Transform InTarget, int radius, string TargetTag,string TargetTag2)
    {
        float distance = Mathf.Infinity;
        Transform returnTransform = null;
        Collider[] hitColliders = null;
        bool breakPoint = false;
        // The int radius is widened to float. The sphere is centred on InTarget's own position, so
        // a collider on InTarget itself is among the hits and is returned if it carries one of the
        // tags.
        hitColliders = Physics.OverlapSphere(InTarget.transform.position, radius);

        foreach (Collider col in hitColliders)
        {
            if (breakPoint == true)
            {
                continue;
            }

            // Collider.tag is the tag of the collider's GameObject, so a collider on a child
            // object is matched by the child's tag, not its parent's.
            if (col.tag == TargetTag || col.tag == TargetTag2)
            {
                // Squared distance is compared with distance squared. Infinity squared is still
                // infinity, so any finite hit passes on the first match.
                float dis = (col.transform.position - InTarget.transform.position).sqrMagnitude;
                if (dis < distance * distance)
                {
                    distance = dis;
                    returnTransform = col.transform;
                    if (returnTransform != null)
                    {
                        breakPoint = true;
                        break;
                    }
                }
            }
        }

        return returnTransform;
    }

    /// <summary>
    /// Single-tag form of FindNearestTargetMulti with the same selection rule: it returns the first
    /// collider in OverlapSphere's result whose tag equals TargetTag, or null when none does. The
    /// returned Transform is the collider's own, so on a compound object it can be a child rather
    /// than the root.
    /// </summary>
    public static Transform FindNearestTarget(Transform InTarget, int radius, string TargetTag)
    {
        float distance = Mathf.Infinity;
        bool breakPoint = false;
        Transform returnTransform = null;
        Collider[] hitColliders = null;

        // OverlapSphere gives no distance ordering. With several tagged colliders in range, the
        // chosen one is not necessarily the closest.
        hitColliders = Physics.OverlapSphere(InTarget.transform.position, radius);

        foreach (Collider col in hitColliders)
        { 
            if (breakPoint == true)
            {
                continue;
            }

            if (col.tag == TargetTag)
            {
                float dis = (col.transform.position - InTarget.transform.position).sqrMagnitude;
                if (dis < distance * distance)
                {
                    distance = dis;
                    returnTransform = col.transform;
                    if (returnTransform != null)
                    {
                        breakPoint = true;
                        break;
                    }
                }
            }
        }

        return returnTransform;
    }

    /// <summary>
    /// Returns the transform of the nearest collider tagged "enemy" within checkDistace of tran, or
    /// null when none is found. Radii up to 1 are raised to 1 inside FindClosePosition. It only
    /// performs the lookup: tran is neither rotated nor moved here, so callers wanting either must
    /// apply it to the result themselves.
    /// </summary>
    public static Transform TurnToEnemyAndMoveUp(Transform tran, float checkDistace)
    {
        GameObject InTarget = FindClosePosition(tran, checkDistace, "enemy");
        if (InTarget != null)
        {
            return InTarget.transform;
        }
        return null;
    }

    /// <summary>
    /// Rotates tran so its forward axis points at the nearest "enemy" collider within checkDistace.
    /// When nothing is found, the rotation is left as it was.
    /// </summary>
    public static void TurnToEnemy(Transform tran, float checkDistace)
    {
        GameObject InTarget = FindClosePosition(tran, checkDistace, "enemy");

        if (InTarget != null)
        {
            // The direction runs from tran to the target's GameObject position, which for a
            // collider on a child is the child's position.
            Vector3 direction = InTarget.transform.position - tran.position;
            Vector3 normalDir = direction.normalized;
            // This overwrites the whole rotation, roll included. LookRotation builds it from the
            // forward vector and world up, so a target above or below tran adds pitch.
            tran.rotation = Quaternion.LookRotation(normalDir);
        }
    }


    /// <summary>
    /// Same as TurnToEnemy but searches for the tag "Player". String comparison is case-sensitive,
    /// so both tags must match the scene's tags exactly.
    /// </summary>
    public static void TurnToPlayer(Transform tran, float checkDistance)
    {
        GameObject InTarget = FindClosePosition(tran, checkDistance, "Player");

        if (InTarget != null)
        {
            Vector3 direction = InTarget.transform.position - tran.position;
            Vector3 normalDir = direction.normalized;
            tran.rotation = Quaternion.LookRotation(normalDir);
        }
    }


    /// <summary>
    /// Returns the GameObject of the nearest collider carrying TargetTag within checkDistace of
    /// Targettran, or null when none is hit. It works in two passes: the first finds any matching
    /// collider to seed Target and MinDistance, and the second scans every match and keeps one only
    /// when it is strictly closer. Among equal distances, the earlier one in the array therefore
    /// stays.
    /// </summary>
    static GameObject FindClosePosition(Transform Targettran, float checkDistace, string TargetTag)
    {
        // 가장 가까운 적을 찾습니다.

        // 만약 checkdistance 보다 값이 작으면 checkDistance을 1로 고정힙니다.
        if (checkDistace <= 1f)
        {
            // Radii of 1 or less are raised to 1, so 0 or negative values still search a unit
            // sphere. Example: 0.4 becomes 1, and 2.5 stays 2.5.
            checkDistace = 1f;
        }

        float checkRadius = checkDistace;

        // 몬스터 컬라이더검색
        Collider[] colliders = Physics.OverlapSphere(Targettran.transform.position, checkRadius);

        // 배열이 0개 이면
        if (colliders.Length <= 0)
        {
            // An empty hit array means no target, and null is returned before any tag is checked.
            return null;
        }


        GameObject Target = null;
        // MinDistance holds a plain, unsquared distance; the second loop squares it before
        // comparing.
        float MinDistance = 0;

        // 첫번째 배열의 데이터 검색.
        for (int i = 0; i < colliders.Length; i++)
        {
            // 데이터로 찾아낸 인덱스가 Enemy의 TagName 같으면
            if (colliders[i].tag == TargetTag)
            {
                // 가장 작은 데이터 값을
                // 타겟에 대입한다.
                Target = colliders[i].gameObject;
                // 타겟의 거리를 측정한다.
                MinDistance = Vector3.Distance(Targettran.transform.position, colliders[i].transform.position);
                // Stops at the first match. The second loop reconsiders this collider too, but its
                // squared distance equals MinDistance squared, so it never replaces itself.
                break;
            }
        }


        // Reached when colliders were hit but none carried TargetTag.
        if (Target == null)
        {
            return null;
        }

        // 최소거리를 알아낸 Target에서 foreach문으로 각각의 오브젝트 간의 거리측정
        for (int i = 0; i < colliders.Length; i++)
        {
            // Every collider is tested again, so the seed from the first pass competes on equal
            // terms with later matches.
            if (colliders[i].tag == TargetTag)
            {
                // 찾아낸 배열의 값이 Enemy의 Tag와 같고
                // 제일 가까운 foreach문 배열의 오브젝트를 검색
                float dis = (Targettran.position - colliders[i].transform.position).sqrMagnitude;
                // Comparing squared values avoids a square root for each rejected collider.
                // Example: a seed at 5 units gives a limit of 25. A match at 3 units has dis 9,
                // and 9 < 25, so it becomes Target with MinDistance 3 (limit 9). A later match at
                // 4 units gives 16, which is not below 9, so it is skipped.
                if (dis < MinDistance * MinDistance)
                {
                    Target = colliders[i].gameObject;
                    // Recomputed with Vector3.Distance so MinDistance stays unsquared for the next
                    // comparison.
                    MinDistance = Vector3.Distance(Targettran.position, Target.transform.position);
                }
            }
        }
        // Returns the collider's own GameObject, which for a collider on a child is that child.
        return Target;
    }

    /// <summary>
    /// Searches only the direct children of InTarget, since enumerating a Transform yields its
    /// immediate children. It returns the first child whose name equals InName exactly, or null.
    /// Grandchildren are not visited, and inactive children are included because the enumeration
    /// does not filter by active state.
    /// </summary>
    public static GameObject FindGameObjectByNameInChild(GameObject InTarget, string InName)
    {
        GameObject tempGame = null;
        foreach(Transform InChild in InTarget.transform)
        {
            if(InChild.gameObject.name == InName)
            {
                tempGame = InChild.gameObject;
                break;
            }
        }
        return tempGame;
    }

    /// <summary>
    /// True when the "mygem" balance in ObscuredPrefs is at least the amount
    /// DHReInforce.GetReInforceNeedGreenStone reports for this class and level. Equal amounts count
    /// as enough. Example: 120 held and 100 needed gives 20, so true; 90 held gives -10, so false.
    /// </summary>
    public static bool OnGemIsEnough(int InCurrentLevel, eItemClass InCurrentClass)
    {
        int InNeedGem = DHReInforce.GetReInforceNeedGreenStone(InCurrentClass, InCurrentLevel);
        // The balance is read on each call, so a value written to the prefs just before the check
        // is the one compared.
        int InCurrentMoney = ObscuredPrefs.GetInt("mygem");
        int DiffGold = InCurrentMoney - InNeedGem;
        if (DiffGold >= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same comparison as OnGemIsEnough, but against the "mystone" balance in TPlayerPrefs and the
    /// amount from the parameterless GetReInforceNeedGreenStone overload. Example: 3 stones against
    /// a need of 5 gives -2, so false.
    /// </summary>
    public static bool OnStoneIsEnough(int InCurrentLevel, eItemClass InCurrentClass)
    {
        int InNeedGem = DHReInforce.GetReInforceNeedGreenStone();
        // The default of 0 treats a missing "mystone" key as no stones, so any positive
        // requirement fails.
        int InCurrentMoney = TPlayerPrefs.GetInt("mystone", 0);
        int DiffGold = InCurrentMoney - InNeedGem;
        if (DiffGold >= 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Builds a new PartsItem for the given part from the CSV tables in DHGlobal.s_ScriptCSVPool.
    /// IIntem_Id is the row key for both the part's stat table and its NameInfo table. Equipment
    /// copies stats, price, grade, level limit, zone and speeds from its row and starts unenhanced.
    /// InbNewOne is passed through as bNewOne. POTION, MANA, STONE and GEM get fixed values
    /// instead. With no arguments, it builds helmet row 1.
    /// </summary>
    public static PartsItem OnCreateBasicPartsItem(int IIntem_Id = 1, eParts InParts = eParts.HELMET,bool InbNewOne = false,bool InbPayMoney = false)
    {
        // Stays null unless a case below matches; the final return hands it back in that
        // situation.
        PartsItem partsItem = null;
        switch (InParts)
        {
            case eParts.HELMET:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = (DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fAtk + (DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fAtk * 0.5f));
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fDef + (DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fDef * 0.5f);
                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fDef;
                }
                partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fAtk;
                partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fDef;
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.HELMET;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].strUIName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemHelmetNameInfo[IIntem_Id].strContentName;
                // Each new equipment item starts with equip value 0, no power-up and enhancement
                // level 0, whatever its row holds.
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Item_StrongLv = 0;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].iNeedExp;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].iPrice;
                // Enum.Parse throws ArgumentException when strGrade is neither an eItemClass
                // member name nor a number. A malformed grade in the CSV therefore stops item
                // creation.
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fGetBackHP;
                // bCheck and bSelectedForReInforce start false, so the fresh item is neither
                // marked nor queued for reinforcement.
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                // bNewOne comes straight from the caller; no table column affects it.
                partsItem.bNewOne = InbNewOne;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemHelmet[IIntem_Id].fMoveSpeed;
                return partsItem;
            // Shoulder items read ItemShoulder and ItemShoulderNameInfo. Item_NormalName is not
            // set here, unlike in the ARMOR, FOOT and WING cases.
            case eParts.SHOULDER:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                // With InbPayMoney, attack and defense are the table value plus half of it, which
                // is 1.5 times. Example: fAtk 40 and fDef 10 become 60 and 15; without it they
                // stay 40 and 10.
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fDef * 0.5f;

                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fDef;

                }
                // Critical rate and critical damage ratio are copied as they are; InbPayMoney only
                // ever touches attack and defense.
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.SHOULDER;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].strUIName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemShoulderNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Item_StrongLv = 0;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].iNeedExp;
                // Same Enum.Parse rule as every equipment case: an unknown grade string throws.
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].iPrice;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemShoulder[IIntem_Id].fMoveSpeed;
                return partsItem;
            // The ARMOR part reads its rows from the ItemPants and ItemPantsNameInfo tables.
            case eParts.ARMOR:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                // The same 1.5 multiplier for InbPayMoney applies here as in the shoulder case.
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fDef * 0.5f;
                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fDef;
                }
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.ARMOR;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].strUIName;
                // Item_NormalName is filled only for ARMOR, FOOT and WING; other parts leave it at
                // PartsItem's default.
                partsItem.Item_NormalName = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].strNormalName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemPantsNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Item_StrongLv = 0;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].iPrice;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].iNeedExp;
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemPants[IIntem_Id].fMoveSpeed;
                return partsItem;
            // Weapons come from ItemWP and ItemWPNameInfo. The row's own fDef is copied too, so a
            // weapon carries whatever defense its row lists.
            case eParts.WEAPON:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                if (InbPayMoney)
                {
                    // Paid weapons get 1.5 times their attack and defense. Example: fAtk 100
                    // becomes 150.
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fDef * 0.5f;
                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fDef;
                }
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.WEAPON;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].strUIName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemWPNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Item_StrongLv = 0;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].iNeedExp;
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].iPrice;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemWP[IIntem_Id].fMoveSpeed;
                return partsItem;
            // Rows come from ItemNecklare and ItemNecklareNameInfo, keyed by the same IIntem_Id.
            case eParts.NECKLARE:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fDef * 0.5f;

                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fDef;
                }
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.NECKLARE;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].strUIName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemNecklareNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].iPrice;
                partsItem.Item_StrongLv = 0;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].iNeedExp;
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemNecklare[IIntem_Id].fMoveSpeed;
                return partsItem;
            // Rings read ItemRing and ItemRingNameInfo with the same field mapping and the same
            // 1.5 rule for InbPayMoney.
            case eParts.RING:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fDef * 0.5f;
                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fDef;
                }
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.RING;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].strUIName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemRingNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].iPrice;
                partsItem.Item_StrongLv = 0;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].iNeedExp;
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemRing[IIntem_Id].fMoveSpeed;
                return partsItem;
            // Shields read ItemShield and ItemShieldNameInfo. Only the order of assignments
            // differs from the other cases; the resulting fields are the same set.
            case eParts.SHIELD:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fDef * 0.5f;
                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fDef;
                }
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.SHIELD;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].strUIName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemShieldNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].iNeedExp;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].iPrice;
                partsItem.Item_StrongLv = 0;
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemShield[IIntem_Id].fMoveSpeed;
                return partsItem;
            // Foot items take stats from ItemFootInfo and the content name from ItemFootNameInfo,
            // and they also set Item_NormalName.
            case eParts.FOOT:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fDef * 0.5f;
                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fDef;
                }
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.FOOT;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].strUIName;
                partsItem.Item_NormalName = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].strNormalName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemFootNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].iPrice;
                partsItem.Item_StrongLv = 0;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].iNeedExp;
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemFootInfo[IIntem_Id].fMoveSpeed;
                return partsItem;
            // Wing items use ItemWingInfo and ItemWingNameInfo and set Item_NormalName. This case
            // also writes the id, final attack, final defense and equip limit level to the Unity
            // console through Debug.Log.
            case eParts.WING:
                partsItem = new PartsItem();
                partsItem.Item_Index = IIntem_Id;
                // This line runs before any table lookup, so the console shows the id even when a
                // lookup with it fails.
                Debug.Log("IIntem_Id>>>>>>>>>>>>>" + IIntem_Id);
                if (InbPayMoney)
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fAtk + DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fAtk * 0.5f;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fDef + DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fDef * 0.5f;
                }
                else
                {
                    partsItem.Item_Atk = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fAtk;
                    partsItem.Item_Def = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fDef;
                }
                // Logged after the InbPayMoney branch, so these lines show the final values,
                // already scaled by 1.5 when the item was paid for.
                Debug.Log(" p.Item_Atk>>>>>>>" + partsItem.Item_Atk);
                Debug.Log(" p.Item_Def>>>>>>>" + partsItem.Item_Def);
                partsItem.Item_CritiRatio = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fCriti_Rate;
                partsItem.Item_CriDamageRatio = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fCriti_Demage_Ratio;
                partsItem.InPart = eParts.WING;
                partsItem.Item_Name = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].strUIName;
                partsItem.Item_NormalName = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].strNormalName;
                partsItem.Item_Name_Content = DHGlobal.s_ScriptCSVPool.ItemWingNameInfo[IIntem_Id].strContentName;
                partsItem.Item_EquipValue = 0f;
                partsItem.PowerUp = 0f;
                partsItem.Price = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].iPrice;
                partsItem.Item_StrongLv = 0;
                partsItem.iNeedExp = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].iNeedExp;
                partsItem.item_Grade = (eItemClass)Enum.Parse(typeof(eItemClass), DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].strGrade);
                partsItem.fRecoveryHp = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fGetBackHP;
                partsItem.bCheck = false;
                partsItem.bSelectedForReInforce = false;
                partsItem.bNewOne = InbNewOne;
                Debug.Log("DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].iEquip_LimitLv:" + DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].iEquip_LimitLv);
                partsItem.iEquipLimitLV = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].iEquip_LimitLv;
                partsItem.Item_AddHP = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fAddHP;
                partsItem.iZone = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].iZone;
                partsItem.fAtkSpeed = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fAtk_Speed;
                partsItem.fMoveSpeed = DHGlobal.s_ScriptCSVPool.ItemWingInfo[IIntem_Id].fMoveSpeed;
                return partsItem;
            // The item is built from fixed values only and no table row is read. It gets a fixed
            // name, Item_StrongLv 1 and grade B, and Item_Index keeps PartsItem's default.
            case eParts.POTION:
                partsItem = new PartsItem();
                partsItem.InPart = eParts.POTION;
                partsItem.Item_Name = "heal_potion";
                partsItem.Item_StrongLv = 1;
                partsItem.item_Grade = eItemClass.B;
                return partsItem;
            case eParts.MANA:
                partsItem = new PartsItem();
                partsItem.InPart = eParts.MANA;
                partsItem.Item_Name = "mana_potion";
                partsItem.Item_StrongLv = 1;
                partsItem.item_Grade = eItemClass.B;
                return partsItem;
            // Same fixed-value pattern as the potions, with the name "greenstone".
            case eParts.STONE:
                partsItem = new PartsItem();
                partsItem.InPart = eParts.STONE;
                partsItem.Item_Name = "greenstone";
                partsItem.Item_StrongLv = 1;
                partsItem.item_Grade = eItemClass.B;
                return partsItem;
            // GEM follows the same pattern as the other three fixed-value parts, but it is the
            // only one given grade S.
            case eParts.GEM:
                partsItem = new PartsItem();
                partsItem.InPart = eParts.GEM;
                partsItem.Item_Name = "10jem";
                partsItem.Item_StrongLv = 1;
                partsItem.item_Grade = eItemClass.S;
                return partsItem;
        }
        // Reached only for eParts values without a case, and it returns null there, since every
        // case returns its own item.
        return partsItem;
    }
}
