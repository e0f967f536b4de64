/*
 * Static helpers for item drops: they roll whether a drop happens, which part it is, and what
 * level it has, then record the item in the shared DHGlobal singleton or in persisted TPlayerPrefs
 * counters. Randomness comes from UnityEngine.Random. The level path reads the current chapter and
 * stage from TPlayerPrefs and adds a chapter offset from GetChapterLevel to a stage roll from
 * GetZoneItemNumber. GetEquipItem keeps one static field across calls, and the add methods append
 * to whichever slot DHGlobal.g_CurrentPlayerIndex names at the time of the call.
 */
using UnityEngine;

public class DHUtilityItem
{
	/// <summary>
	/// Last index returned by GetEquipItem, shared by every caller; it lowers the chance of the
	/// same part coming twice in a row.
	/// </summary>
	private static int prevnum = 0;

	//확률에 의한 장비 아이템 획득
	public static bool GetPercentGift(int InwayPointStage)
	{
		// Each stage maps to a drop chance in percent; stage 7 and above, and negative stages,
		// give 100.
		int Rendom = 0;
		switch (InwayPointStage)
		{
			case 0: Rendom = 20; break;
			case 1: Rendom = 20; break;
			case 2: Rendom = 40; break;
			case 3: Rendom = 50; break;
			case 4: Rendom = 65; break;
			case 5: Rendom = 80; break;
			case 6: Rendom = 90; break;
			default: Rendom = 100; break;
		}

		// The integer overload excludes its maximum, so Result is 0..99. It is drawn before the
		// count check, so a call uses up one random value even when that check refuses the drop.
		int Result = UnityEngine.Random.Range(0, 100);

		//4개를 넘어가면 못얻게
		if (SingltonBase<DHGlobal>.Instance.g_ItemCount >= 4)
			return false;

		// Rendom is the number of winning results out of 100. For example, stage 3 gives 50, so a
		// Result of 49 succeeds and a Result of 50 fails.
		if (Rendom > Result)
			return true;

		return false;
	}

	//장비 장착부위
	public static eParts GetEquipItem(int InItemLevel = 1, int MaxCount = 10)
	{
		// The result is 0..MaxCount-1. If it equals the previous index it is rerolled, but at most
		// twice, so a repeat can still come through.
		int result = UnityEngine.Random.Range(0, MaxCount);
		if (prevnum == result)
			result = UnityEngine.Random.Range(0, MaxCount);

		if (prevnum == result)
			result = UnityEngine.Random.Range(0, MaxCount);

		prevnum = result;

		// With the default MaxCount of 10, the results are 0..9. Index 8, and any index without a
		// case, falls through to WEAPON; 10 and 11 can only come up when MaxCount is larger.
		switch (result)
		{
			case 1: return eParts.HELMET;
			case 2: return eParts.SHOULDER;
			case 3: return eParts.ARMOR;
			case 4: return eParts.SHIELD;
			case 0: return eParts.WEAPON;
			case 7: return eParts.NECKLARE;
			case 6: return eParts.RING;
			case 5: return eParts.FOOT;
			case 9: return eParts.POTION;
			case 11: return eParts.MANA;
			case 10: return eParts.STONE;
		}

		return eParts.WEAPON;
	}

	/// <summary>
	/// Stores an existing item. Equipment is appended to the matching list of the current player's
	/// slot, and consumables only raise a persisted counter. Unlike the other overload, it adds
	/// nothing to fMountOfExpArr. A part with no case is dropped silently.
	/// </summary>
	public static void AddItemToPlayer(PartsItem InPartsItem)
	{
		int slotindex = (int)DHGlobal.g_CurrentPlayerIndex;
		switch (InPartsItem.InPart)
		{
			case eParts.HELMET: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Helmet.Add(InPartsItem); break;
			case eParts.SHOULDER: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Soulder.Add(InPartsItem); break;
			// ARMOR items are stored in SlotPartItem_Pants.
			case eParts.ARMOR: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Pants.Add(InPartsItem); break;
			case eParts.SHIELD: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Shield.Add(InPartsItem); break;
			case eParts.WEAPON: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_WP.Add(InPartsItem); break;

			case eParts.RING: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Ring.Add(InPartsItem); break;
			case eParts.NECKLARE: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Necklare.Add(InPartsItem); break;
			case eParts.FOOT: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Foot.Add(InPartsItem); break;
			case eParts.WING: SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Wing.Add(InPartsItem); break;

			// Consumables are kept as counts under the keys h_potion, m_potion and mystone, not as
			// PartsItem objects.
			case eParts.POTION:
				int pot = TPlayerPrefs.GetInt("h_potion", 0);
				pot++;
				TPlayerPrefs.SetInt("h_potion", pot);
				break;
			case eParts.MANA:
				int mn = TPlayerPrefs.GetInt("m_potion", 0);
				mn++;
				TPlayerPrefs.SetInt("m_potion", mn);
				break;
			case eParts.STONE:
				int stn = TPlayerPrefs.GetInt("mystone", 0);
				stn++;
				TPlayerPrefs.SetInt("mystone", stn);
				break;
		}
	}

	//장비아이템 획득.
	public static void TempAddItemToPlayer(eParts Inpart, int InItemLevel)
	{
		PartsItem temp = null;
		switch (Inpart)
		{
			case eParts.HELMET:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.HELMET, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.SHOULDER:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHOULDER, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.ARMOR:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.ARMOR, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.SHIELD:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHIELD, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.WEAPON:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WEAPON, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;

			case eParts.RING:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.RING, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.NECKLARE:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.NECKLARE, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.FOOT:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.FOOT, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.WING:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WING, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;

			case eParts.POTION:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.POTION, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.MANA:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.MANA, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.STONE:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.STONE, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
		}
	}

	//장비아이템 획득.
	public static void AddItemToPlayer(eParts Inpart, int InItemLevel)
	{
		int slotindex = (int)DHGlobal.g_CurrentPlayerIndex;
		PartsItem temp = null;
		switch (Inpart)
		{
			case eParts.HELMET:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.HELMET, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Helmet.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.SHOULDER:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHOULDER, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Soulder.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.ARMOR:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.ARMOR, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Pants.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.SHIELD:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.SHIELD, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Shield.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.WEAPON:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WEAPON, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_WP.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.RING:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.RING, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Ring.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.NECKLARE:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.NECKLARE, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Necklare.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.FOOT:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.FOOT, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Foot.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;
			case eParts.WING:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.WING, true, false);
				SingltonBase<DHGlobal>.Instance.g_Aquired_SlotList[slotindex].SlotPartItem_Wing.Add(temp);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				break;

			case eParts.POTION:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.POTION, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				int HpStone_cnt = TPlayerPrefs.GetInt("h_potion", 0);
				HpStone_cnt++;
				TPlayerPrefs.SetInt("h_potion", HpStone_cnt);
				break;
			case eParts.MANA:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.MANA, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				int MnStone_cnt = TPlayerPrefs.GetInt("m_potion", 0);
				MnStone_cnt++;
				TPlayerPrefs.SetInt("m_potion", MnStone_cnt);
				break;
			case eParts.STONE:
				temp = DHUtility.OnCreateBasicPartsItem(InItemLevel, eParts.STONE, true, false);
				SingltonBase<DHGlobal>.Instance.fMountOfExpArr.Add(temp);
				int stone_cnt = TPlayerPrefs.GetInt("mystone", 0);
				stone_cnt++;
				TPlayerPrefs.SetInt("mystone", stone_cnt);
				break;
		}
	}

	public static int GetItemRandge(int InLv)
	{
		// The window is ±5 around InLv, clamped to 1..1000. The max is exclusive, so InLv 20 gives
		// 15..24 and InLv 3 gives 1..7.
		int min = InLv - 5;
		if (min <= 1)
			min = 1;

		int max = InLv + 5;
		if (max >= 1000)
			max = 1000;

		int result = UnityEngine.Random.Range(min, max);
		return result;
	}

	public static Color GetLvColor(int InLv)
	{
		// Maps grades 0..5 to colours; grade 3 uses a custom RGB value. Any other value gives
		// white.
		switch (InLv)
		{
			case 0: return Color.cyan;
			case 1: return Color.green;
			case 2: return Color.yellow;
			case 3:
				Color c = new Color(0.97f, 0.67f, 0.29f, 1);
				return c;
			case 4: return Color.magenta;
			case 5: return Color.red;
		}

		return Color.white;
	}

	/// <summary>
	/// Returns the stage roll plus the chapter offset. The stage roll comes from the stage number
	/// when StageClear is false, and from the stored score for this chapter and stage when it is
	/// true. For example, chapter 3 adds 200, and a stage-2 roll of 17 gives 217.
	/// </summary>
	public static int GetCurrentItemLevel(bool StageClear = false)
	{
		int curChapter = TPlayerPrefs.GetInt("cur_chap_normal", 0);
		int curStage = TPlayerPrefs.GetInt("cur_stag_normal", 0);
		int Chapter = 0;
		int ItemLevel = 1;

		// Chapter offset added at the end, e.g. chapter 4 → 300.
		Chapter = GetChapterLevel(curChapter);

		if (!StageClear)
		{
			// Each pass overwrites ItemLevel, so only the third roll is kept; the earlier passes
			// only use up random values. The stage_cnt resets use i == 2 so that they follow only
			// the kept roll.
			for (int i = 0; i < 3; i++)
			{
				switch (curStage)
				{
					// Upper bounds are exclusive, so stages 0 and 1 give 1..24, stage 5 gives
					// 1..50, and so on.
					case 0: case 1: ItemLevel = GetZoneItemNumber(1, 25); break;
					case 2: ItemLevel = GetZoneItemNumber(1, 30); break;
					case 3: ItemLevel = GetZoneItemNumber(1, 35); break;
					case 4: ItemLevel = GetZoneItemNumber(1, 40); break;
					case 5: ItemLevel = GetZoneItemNumber(1, 51); break;
					case 6: ItemLevel = GetZoneItemNumber(1, 55); break;
					case 7: ItemLevel = GetZoneItemNumber(1, 60); break;
					// stage_cnt is read here and reset to 0 but never raised in this method. Until
					// it reaches 10, stages 8 and 9 stay at 1..50.
					case 8:
						// Below 10 on stage_cnt the roll stays low; a final roll of 76 or more
						// resets stage_cnt to 0.
						if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
						{
							// This break leaves the switch, skipping the else branch.
							ItemLevel = GetZoneItemNumber(1, 51); break;
						}
						else
						{
							ItemLevel = GetZoneItemNumber(1, 79);
							if (i == 2 && ItemLevel >= 76)
								TPlayerPrefs.SetInt("stage_cnt", 0);
						}
						break;
					case 9:
						if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
						{
							ItemLevel = GetZoneItemNumber(1, 51); break;
						}
						else
						{
							ItemLevel = GetZoneItemNumber(1, 81);
							if (i == 2 && ItemLevel >= 76)
								TPlayerPrefs.SetInt("stage_cnt", 0);
						}
						break;
					default:
						// For stages 10 and up, or a negative stage, the bound is 1..80 below a
						// stage_cnt of 10 and 1..99 at 10 or more.
						if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
						{
							ItemLevel = GetZoneItemNumber(1, 81);
							if (i == 2 && ItemLevel >= 76)
								TPlayerPrefs.SetInt("stage_cnt", 0);
						}
						else
						{
							ItemLevel = GetZoneItemNumber(1, 100);
							if (i == 2 && ItemLevel >= 76)
								TPlayerPrefs.SetInt("stage_cnt", 0);
						}
						break;
				}
			}

			// Second pass on the kept roll. For stages 6 and 7, a roll of 51 or more is redrawn
			// from 51..75; stage 6 can reach this because its first roll goes up to 54.
			switch (curStage)
			{
				case 6: case 7:
					if (ItemLevel >= 51)
					{
						ItemLevel = GetZoneItemNumber(51, 76);
					}
					break;
				// For stages 8 and 9, a kept roll of 76 or more leads to stage_cnt being read
				// again. Below 10, the level is rerolled from 1..80, and a result of 76 or more
				// resets the count. Otherwise the count is reset and the level rolled from 76..99.
				case 8: case 9:
					if (ItemLevel >= 76)
					{
						if (TPlayerPrefs.GetInt("stage_cnt", 0) < 10)
						{
							ItemLevel = GetZoneItemNumber(1, 81);
							if (ItemLevel >= 76)
								TPlayerPrefs.SetInt("stage_cnt", 0);
						}
						else
						{
							TPlayerPrefs.SetInt("stage_cnt", 0);
							ItemLevel = GetZoneItemNumber(76, 100);
						}
					}
					break;
			}
		}
		else
		{
			// The score key joins mode, chapter and stage, e.g. chapter 2 stage 5 in normal mode
			// reads curr_normal_score2_5. Scores 4, 3 and 2 give 35..99, 25..75 and 20..50; any
			// other score leaves ItemLevel at 1. Only the last pass of each loop is kept.
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				if (TPlayerPrefs.GetInt("curr_hard_score" + curChapter + "_" + curStage, 0) == 4)
				{
					for (int i = 0; i < 3; i++)
					{
						ItemLevel = GetZoneItemNumber(35, 100);
					}
				}
				else if (TPlayerPrefs.GetInt("curr_hard_score" + curChapter + "_" + curStage, 0) == 3)
				{
					for (int i = 0; i < 3; i++)
					{
						ItemLevel = GetZoneItemNumber(25, 76);
					}
				}
				else if (TPlayerPrefs.GetInt("curr_hard_score" + curChapter + "_" + curStage, 0) == 2)
				{
					ItemLevel = GetZoneItemNumber(20, 51);
				}
			}
			else
			{
				if (TPlayerPrefs.GetInt("curr_normal_score" + curChapter + "_" + curStage, 0) == 4)
				{
					for (int i = 0; i < 3; i++)
					{
						ItemLevel = GetZoneItemNumber(35, 100);
					}
				}
				else if (TPlayerPrefs.GetInt("curr_normal_score" + curChapter + "_" + curStage, 0) == 3)
				{
					for (int i = 0; i < 3; i++)
					{
						ItemLevel = GetZoneItemNumber(25, 76);
					}
				}
				else if (TPlayerPrefs.GetInt("curr_normal_score" + curChapter + "_" + curStage, 0) == 2)
				{
					ItemLevel = GetZoneItemNumber(20, 51);
				}
			}
		}

		int totalLevel = ItemLevel + Chapter;

		return totalLevel;
	}

	/// <summary>
	/// Returns an integer in min..max-1. Both bounds are scaled by 10 before the draw and the
	/// result is divided by 10 after it, truncating. For example, (1, 25) draws 10..249 and returns
	/// 1..24, with ten draw values per result. Five draws are made and only the last is kept.
	/// </summary>
	private static int GetZoneItemNumber(int min, int max)
	{
		int Rendom = 0;

		min *= 10;
		max *= 10;

		for (int i = 0; i < 5; i++)
		{
			Rendom = UnityEngine.Random.Range(min, max);
		}
			
		Rendom /= 10;

		return Rendom;
	}

	//아이템 레벨
	public static int GetChapterLevel(int InChapterLevel)
	{
		int dropLevel = 0;

		// Chapters 0 and 1 add nothing, and chapter n in 2..10 adds (n-1)*100. Any other chapter,
		// negative ones included, logs an error and returns a random 1..999.
		switch (InChapterLevel)
		{
			case 0: case 1: dropLevel = 0; break;
			case 2: dropLevel = 100; break;
			case 3: dropLevel = 200; break;
			case 4: dropLevel = 300; break;
			case 5: dropLevel = 400; break;
			case 6: dropLevel = 500; break;
			case 7: dropLevel = 600; break;
			case 8: dropLevel = 700; break;
			case 9: dropLevel = 800; break;
			case 10: dropLevel = 900; break;
				default:
					dropLevel = UnityEngine.Random.Range(1, 1000);
					Debug.LogError("this is error>>>>>>>>>");
					break;
		}
		return dropLevel;
	}


}
