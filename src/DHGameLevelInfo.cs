/// <summary>
/// Sets up one game stage from its loading scene name, given in the form DHChapterC_S. SetGameMode
/// switches on that name and first writes the play mode into the DHGlobal singleton. It then
/// branches on the singleton's hard-mode flag to write the level number and the next-chapter name.
/// Last, it records the current chapter and stage, and raises the stored maximum-chapter values,
/// through TPlayerPrefs. The hard-mode flag has to be set before the call, because it alone picks
/// which branch runs. A name with no matching case leaves both the singleton and the stored values
/// as they were.
/// </summary>
public class DHGameLevelInfo
{
	/// <summary>
	/// The class has no fields, and SetGameMode is static, so this constructor sets up nothing the
	/// method depends on.
	/// </summary>
	public DHGameLevelInfo()
	{
	}

	/// <summary>
	/// Covers chapters 1 to 5 with stages 1 to 9 each, so there are 45 cases. Every case follows
	/// one pattern: set the mode, then branch on m_bHardMode. Normal level numbers run from 1 to 45
	/// as (chapter - 1) * 9 + stage, and hard levels add 45, giving 46 to 90. For DHChapter2_3 that
	/// is 9 + 3 = 12 (0xc) in normal play and 57 (0x39) in hard play. The saved current chapter is
	/// the chapter number in normal play and the chapter number plus 5 in hard play, so hard
	/// chapter 2 is stored as 7.
	/// </summary>
	public static void SetGameMode(string m_LoadingSceneName)
	{
		// The switch has no default branch. A name outside DHChapter1_1 to DHChapter5_9, a name
		// with different letter case, or null changes nothing: in C#, a null string matches no
		// case label. The mode, level, next name and saved progress then keep whatever values they
		// had before the call.
		switch (m_LoadingSceneName)
		{
		// Stage 1 of chapter 1. Normal play gives level 1, saved as chapter 1, stage 1. Hard play
		// gives level 46 (0x2e), saved as chapter 6, stage 1.
		case "DHChapter1_1":
			// Stages 1 to 8 of every chapter set SINGLE here; only the ninth stage of each chapter
			// sets a different mode.
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			// The flag is read from the singleton at this point, so it must already hold the
			// intended difficulty. Changing it after SetGameMode returns does not redo any of the
			// writes below.
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_2";
				// 46 is normal level 1 plus the hard offset of 45, which keeps the two level
				// ranges from overlapping.
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2e;
				// Hard play writes to the same cur_chap_normal and cur_stag_normal keys as normal
				// play. The two are told apart only by the chapter offset of 5, so readers of this
				// key see 6 to 10 for hard stages and 1 to 5 for normal ones.
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				// The stored maximum is only ever raised here, never lowered. GetInt is passed 0
				// as its default, so a missing value reads as 0 and becomes 6. A stored 9 stays 9,
				// because 9 < 6 is false.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				// max_chap_lv goes through the same compare-then-raise step with the same number,
				// so after this branch both keys hold at least 6.
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_2";
				// Level 1 is the lowest level number this method assigns; the normal sequence
				// climbs by one per stage up to 45.
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x1;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				// The stage value is the plain stage number 1 to 9 in both difficulties; only the
				// chapter value differs between them.
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				// Here the threshold is 1, so any stored maximum of 1 or more is kept. Only a
				// first visit with nothing saved, which reads as 0, writes 1.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 2 of chapter 1 gives normal level 2 and hard level 2 + 45 = 47 (0x2f). The stage
		// value 2 is saved the same way in both branches.
		case "DHChapter1_2":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2f;
				// Hard chapter 1 is saved as 6 again, matching the first stage, so every hard
				// stage of chapter 1 shares the chapter value 6.
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_3";
				// (1 - 1) * 9 + 2 = 2, the level for normal stage 1_2.
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 3 of chapter 1: normal level (1 - 1) * 9 + 3 = 3, and hard level 3 + 45 = 48
		// (0x30). The next names point at stage 4 of the same chapter.
		case "DHChapter1_3":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x30;
				// The saved chapter stays 6 for all nine hard stages of chapter 1; only
				// cur_stag_normal moves, here to 3.
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x3;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 4 of chapter 1 gives level 4 in normal play and 49 (0x31) in hard play. Both
		// branches name stage 1_5 of their own difficulty as the next one.
		case "DHChapter1_4":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x31;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				// Replaying an earlier hard stage cannot lower max_chap_normal, because the write
				// happens only when the stored value is below 6.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x4;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 5 of chapter 1 gives level 5 in normal play and 50 (0x32) in hard play, saved as
		// stage 5 of chapter 1 or of chapter 6.
		case "DHChapter1_5":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x32;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x5;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				// In normal chapter 1 the threshold is always 1, so after the first recorded stage
				// these two checks no longer write anything.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 6 of chapter 1 gives level 6 in normal play and 51 (0x33) in hard play. The next
		// name moves on to stage 1_7.
		case "DHChapter1_6":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x33;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x6;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 7 of chapter 1. The level left in place after the branch is 7 in normal play and
		// 52 (0x34) in hard play, because each branch assigns m_iGameLevel itself.
		case "DHChapter1_7":
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x7;
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x34;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x7;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 8 of chapter 1, the last SINGLE stage of this chapter, gives level 8 in normal
		// play and 53 (0x35) in hard play.
		case "DHChapter1_8":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x35;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_1_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x8;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Stage 9 closes chapter 1 and is the first case to set STAGE_BOSS instead of SINGLE. Each
		// DHChapterC_9 case does the same, and all other cases use SINGLE.
		case "DHChapter1_9":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.STAGE_BOSS;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				// After a ninth stage there is no tenth: the next name moves to stage 1 of the
				// following chapter, here chapter 2.
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_1";
				// Level 54 (0x36) is 9 + 45, the hard counterpart of normal level 9 set in the
				// other branch.
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x36;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x6);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x6);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x6)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x6);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x9;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x1);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x1);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x1)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x1);
				}
			}
			break;

		// Chapter 2 begins. The saved chapter becomes 2 in normal play and 7 in hard play. The
		// level carries on from chapter 1: 9 * 1 + 1 = 10 (0xa) in normal play, or 55 (0x37) in
		// hard play.
		case "DHChapter2_1":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x37;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				// Reaching hard chapter 2 raises max_chap_normal to at least 7. That is above
				// every normal chapter value (1 to 5) this method writes, so later normal stages
				// cannot pull it back down.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0xa;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				// Normal chapter 2 raises the stored maximum to 2. A maximum already at 7 from
				// hard play stays 7, since 7 < 2 is false.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Stage 2 of chapter 2 gives level 11 (0xb) in normal play and 56 (0x38) in hard play,
		// saved as chapter 2 or 7 with stage 2.
		case "DHChapter2_2":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x38;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0xb;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Stage 3 of chapter 2: 9 + 3 = 12 (0xc) in normal play and 12 + 45 = 57 (0x39) in hard
		// play. The next names point at stage 2_4.
		case "DHChapter2_3":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x39;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0xc;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Stage 4 of chapter 2 gives level 13 (0xd) in normal play and 58 (0x3a) in hard play.
		case "DHChapter2_4":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x3a;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0xd;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Stage 5 of chapter 2 gives level 14 (0xe) in normal play and 59 (0x3b) in hard play,
		// with stage value 5 in both branches.
		case "DHChapter2_5":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x3b;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0xe;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Stage 6 of chapter 2 gives level 15 (0xf) in normal play and 60 (0x3c) in hard play.
		case "DHChapter2_6":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x3c;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0xf;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Stage 7 of chapter 2 gives level 16 (0x10) in normal play and 61 (0x3d) in hard play.
		// The next names point at stage 2_8.
		case "DHChapter2_7":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x3d;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x10;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Stage 8 of chapter 2, the last SINGLE stage before the chapter's ninth, gives level 17
		// (0x11) in normal play and 62 (0x3e) in hard play.
		case "DHChapter2_8":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_2_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x3e;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_2_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x11;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Boss stage of chapter 2, again set to STAGE_BOSS. It gives level 18 (0x12) in normal
		// play and 63 (0x3f) in hard play, and the next name rolls over to stage 1 of chapter 3.
		case "DHChapter2_9":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.STAGE_BOSS;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x3f;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x7);
				// Stage 9 is saved with the chapter value of the chapter it ends (7 here), not the
				// next one; the chapter value changes only when a stage of chapter 3 is set up.
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x7);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x7)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x7);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x12;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x2);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x2);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x2)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x2);
				}
			}
			break;

		// Chapter 3 begins: 2 * 9 + 1 = 19 (0x13) in normal play and 64 (0x40) in hard play. The
		// saved chapter becomes 3 or 8.
		case "DHChapter3_1":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x40;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				// A hard player in chapter 3 has max_chap_normal raised to at least 8.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x13;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Stage 2 of chapter 3 gives level 20 (0x14) in normal play and 65 (0x41) in hard play.
		case "DHChapter3_2":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x41;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x14;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				// In this normal branch only max_chap_normal goes through the compare-then-raise
				// step; max_chap_lv is not read or written.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
			}
			break;

		// Stage 3 of chapter 3 gives level 21 (0x15) in normal play and 66 (0x42) in hard play.
		case "DHChapter3_3":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x42;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				// In this hard branch only max_chap_normal is compared and raised; max_chap_lv is
				// left as stored.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x15;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Stage 4 of chapter 3 gives level 22 (0x16) in normal play and 67 (0x43) in hard play.
		// Both keys are raised to 3 or 8 as needed.
		case "DHChapter3_4":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x43;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x16;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Stage 5 of chapter 3: 18 + 5 = 23 (0x17) in normal play and 23 + 45 = 68 (0x44) in hard
		// play.
		case "DHChapter3_5":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x44;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x17;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Stage 6 of chapter 3 gives level 24 (0x18) in normal play and 69 (0x45) in hard play.
		case "DHChapter3_6":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x45;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x18;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Stage 7 of chapter 3 gives level 25 (0x19) in normal play and 70 (0x46) in hard play.
		case "DHChapter3_7":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x46;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x19;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Stage 8 of chapter 3 gives level 26 (0x1a) in normal play and 71 (0x47) in hard play.
		// The next names point at the boss stage 3_9.
		case "DHChapter3_8":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_3_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x47;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_3_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x1a;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Boss stage of chapter 3, set to STAGE_BOSS. It gives level 27 (0x1b) in normal play and
		// 72 (0x48) in hard play, and the next name moves to chapter 4.
		case "DHChapter3_9":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.STAGE_BOSS;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x48;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x8);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x8);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x8)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x8);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x1b;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x3);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x3);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x3)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x3);
				}
			}
			break;

		// Chapter 4 begins: 3 * 9 + 1 = 28 (0x1c) in normal play and 73 (0x49) in hard play. The
		// saved chapter becomes 4 or 9.
		case "DHChapter4_1":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x49;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				// For hard chapter 4 the maximum is raised to 9 when it is lower; a value of 10
				// from hard chapter 5 is kept.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x1c;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Stage 2 of chapter 4 gives level 29 (0x1d) in normal play and 74 (0x4a) in hard play.
		case "DHChapter4_2":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x4a;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x1d;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Stage 3 of chapter 4 gives level 30 (0x1e) in normal play and 75 (0x4b) in hard play.
		case "DHChapter4_3":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x4b;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x1e;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Stage 4 of chapter 4 gives level 31 (0x1f) in normal play and 76 (0x4c) in hard play.
		case "DHChapter4_4":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x4c;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x1f;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Stage 5 of chapter 4 gives level 32 (0x20) in normal play and 77 (0x4d) in hard play.
		// The stage value 5 is saved in both branches.
		case "DHChapter4_5":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x4d;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x20;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Stage 6 of chapter 4: 27 + 6 = 33 (0x21) in normal play and 78 (0x4e) in hard play.
		case "DHChapter4_6":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x4e;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x21;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Stage 7 of chapter 4 gives level 34 (0x22) in normal play and 79 (0x4f) in hard play.
		case "DHChapter4_7":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x4f;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x22;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Stage 8 of chapter 4. The level left after the branch is 35 (0x23) in normal play and 80
		// (0x50) in hard play, since each branch assigns it.
		case "DHChapter4_8":
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x23;
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_4_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x50;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_4_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x23;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Boss stage of chapter 4, set to STAGE_BOSS. It gives level 36 (0x24) in normal play and
		// 81 (0x51) in hard play, and the next name moves to chapter 5.
		case "DHChapter4_9":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.STAGE_BOSS;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x51;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x9);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x9);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x9)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x9);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x24;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x4);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x4);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x4)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x4);
				}
			}
			break;

		// Chapter 5, the last chapter handled here, begins: 4 * 9 + 1 = 37 (0x25) in normal play
		// and 82 (0x52) in hard play. The saved chapter becomes 5 or 10.
		case "DHChapter5_1":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x52;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				// 10 is the highest chapter value this method writes, so a stored maximum of 10 is
				// never changed by any case.
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_2";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x25;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x1);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// Stage 2 of chapter 5 gives level 38 (0x26) in normal play and 83 (0x53) in hard play.
		case "DHChapter5_2":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x53;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_3";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x26;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x2);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// Stage 3 of chapter 5 gives level 39 (0x27) in normal play and 84 (0x54) in hard play.
		case "DHChapter5_3":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x54;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_4";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x27;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x3);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// Stage 4 of chapter 5 gives level 40 (0x28) in normal play and 85 (0x55) in hard play.
		case "DHChapter5_4":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x55;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_5";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x28;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x4);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// Stage 5 of chapter 5 gives level 41 (0x29) in normal play and 86 (0x56) in hard play.
		case "DHChapter5_5":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x56;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_6";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x29;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x5);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// Stage 6 of chapter 5. The level left after the branch is 36 + 6 = 42 (0x2a) in normal
		// play and 87 (0x57) in hard play.
		case "DHChapter5_6":
			SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2a;
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x57;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_7";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2a;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x6);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// Stage 7 of chapter 5 gives level 43 (0x2b) in normal play and 88 (0x58) in hard play.
		case "DHChapter5_7":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x58;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_8";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2b;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x7);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// Stage 8 of chapter 5, the final SINGLE stage in the table, gives level 44 (0x2c) in
		// normal play and 89 (0x59) in hard play.
		case "DHChapter5_8":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.SINGLE;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_5_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x59;
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_normal_5_9";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2c;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x8);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		// The last case handled, and the fifth STAGE_BOSS case. It gives the top level in each
		// range: 45 (0x2d) in normal play and 90 (0x5a) in hard play.
		case "DHChapter5_9":
			SingltonBase<DHGlobal>.Instance.g_eGameMode = eGameMode.STAGE_BOSS;
			if (SingltonBase<DHGlobal>.Instance.m_bHardMode)
			{
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_6_10";
				// 90 = 45 + 45 is the largest level number this method assigns.
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x5a;
				// Hard chapter 5 is saved as 10, the top of the 6-to-10 range that hard play uses
				// for cur_chap_normal.
				TPlayerPrefs.SetInt("cur_chap_normal", 0xa);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_normal", 0xa);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0xa)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0xa);
				}
			}
			else
			{
				// Unlike every other normal branch, this one names a hard stage, chap_hard_1_1, as
				// the next one. That stage's own case sets level 46 in hard play, one past the 45
				// set just below.
				SingltonBase<DHGlobal>.Instance.m_NextChapterOpenName = "chap_hard_1_1";
				SingltonBase<DHGlobal>.Instance.m_iGameLevel = 0x2d;
				TPlayerPrefs.SetInt("cur_chap_normal", 0x5);
				TPlayerPrefs.SetInt("cur_stag_normal", 0x9);
				if (TPlayerPrefs.GetInt("max_chap_normal", 0x0) < 0x5)
				{
					// Finishing normal play raises the stored maximum only to 5; it reaches 6 to
					// 10 only through the hard branches.
					TPlayerPrefs.SetInt("max_chap_normal", 0x5);
				}
				if (TPlayerPrefs.GetInt("max_chap_lv", 0x0) < 0x5)
				{
					TPlayerPrefs.SetInt("max_chap_lv", 0x5);
				}
			}
			break;

		}
	}
}
