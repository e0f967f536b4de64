using System;
using UnityEngine;

/// <summary>
/// Refills the entry keys (TPlayerPrefs "enterkey") one at a time up to MAX_COUNT_15 while fewer
/// than that are held, and counts down the boss-raid wait (TPlayerPrefs "BossRaidLimitTime", whole
/// seconds left) and the item shop's free reward delays (TPlayerPrefs Free_Key/Gem/Gold_DelayTime,
/// whole seconds left, which the town, world map and inventory marks read). While a scene runs,
/// time is taken from Time.realtimeSinceStartup on each OnUpdateTimer; while paused (scene change,
/// app in background, app closed) the wall clock is used: OnPauseTimer(true) saves the seconds
/// left to the next key ("key_time") and the moment ("paused_keytime", seconds since 2015-01-01
/// like the mail box), OnPauseTimer(false) or the next OnUpdateTimer adds the time passed since.
/// </summary>
public static class DHStaminaTimer
{
	public const int MAX_COUNT_15 = 15;

	// Nothing in the game states the refill time; one key every 10 minutes.
	public const float KEY_CHARGE_SECONDS = 600f;

	// Nothing in the game states the boss-raid wait; 10 minutes after a raid.
	public const int BOSS_RAID_WAIT_SECONDS = 600;

	/// <summary>
	/// Set when keys were added; the town and world map refresh their key label and clear it.
	/// </summary>
	public static bool m_bUpdateTime = false;

	/// <summary>
	/// True when no boss-raid wait is running.
	/// </summary>
	public static bool m_Finish_BossRaidWaitingTime = true;

	private static bool		s_bLoaded = false;
	private static bool		s_bPaused = false;
	private static int		s_iPausedStamp = 0;
	private static float	s_fLeft = KEY_CHARGE_SECONDS;
	private static float	s_fBossLeft = 0f;
	private static float	s_fLastTick = 0f;
	// Part of a second not yet taken from the free reward delays.
	private static float	s_fFreeSpent = 0f;

	/// <summary>
	/// Called when a key is spent from a full stock: the next key comes a full interval later.
	/// </summary>
	public static void OnStartTimer()
	{
		Load();
		s_fLeft = KEY_CHARGE_SECONDS;
		s_fLastTick = Time.realtimeSinceStartup;
	}

	public static void OnPauseTimer(bool InPause)
	{
		Load();
		if (InPause)
		{
			if (s_bPaused)
				return;
			Tick();
			s_bPaused = true;
			s_iPausedStamp = GetTimeStamp();
			TPlayerPrefs.SetFloat("key_time", s_fLeft);
			TPlayerPrefs.SetInt("paused_keytime", s_iPausedStamp);
		}
		else
		{
			Resume();
		}
	}

	/// <summary>
	/// Advances the timers. Returns true when the keys are full (nothing to count); the call that
	/// adds the last key still returns false, so the caller refreshes its key label once more.
	/// </summary>
	public static bool OnUpdateTimer()
	{
		Load();
		bool bFull = TPlayerPrefs.GetInt("enterkey", 0) >= MAX_COUNT_15;
		Resume();
		return bFull;
	}

	/// <summary>
	/// Seconds left until the next key.
	/// </summary>
	public static float GetCurrentSeconde()
	{
		Load();
		return s_fLeft;
	}

	/// <summary>
	/// Starts the boss-raid wait after a raid.
	/// </summary>
	public static void SetBossRaidEnterTime()
	{
		Load();
		s_fBossLeft = BOSS_RAID_WAIT_SECONDS;
		// Time already spent paused is subtracted on resume; it must not shorten this new wait.
		if (s_bPaused)
			s_fBossLeft += Math.Max(0, GetTimeStamp() - s_iPausedStamp);
		m_Finish_BossRaidWaitingTime = false;
		TPlayerPrefs.SetInt("BossRaidLimitTime", BOSS_RAID_WAIT_SECONDS);
	}

	private static void Load()
	{
		if (s_bLoaded)
			return;
		s_bLoaded = true;

		s_fLeft = TPlayerPrefs.GetFloat("key_time", KEY_CHARGE_SECONDS);
		if (s_fLeft <= 0f || s_fLeft > KEY_CHARGE_SECONDS)
			s_fLeft = KEY_CHARGE_SECONDS;

		s_fBossLeft = TPlayerPrefs.GetInt("BossRaidLimitTime", 0);
		m_Finish_BossRaidWaitingTime = s_fBossLeft <= 0f;

		// A pause saved by the last session is resumed by the next OnPauseTimer(false) or
		// OnUpdateTimer, which adds the time the game was closed.
		s_iPausedStamp = TPlayerPrefs.GetInt("paused_keytime", 0);
		s_bPaused = s_iPausedStamp > 0;
		s_fLastTick = Time.realtimeSinceStartup;
	}

	// Adds the wall-clock time spent paused; when not paused, the scene time since the last tick
	// (also across scenes that never tick, such as a battle).
	private static void Resume()
	{
		if (!s_bPaused)
		{
			Tick();
			return;
		}
		s_fLastTick = Time.realtimeSinceStartup;
		s_bPaused = false;
		int nElapsed = GetTimeStamp() - s_iPausedStamp;
		TPlayerPrefs.SetInt("paused_keytime", 0);
		Advance(Math.Max(0, nElapsed));
	}

	private static void Tick()
	{
		float fNow = Time.realtimeSinceStartup;
		float fDelta = fNow - s_fLastTick;
		s_fLastTick = fNow;
		if (fDelta > 0f)
			Advance(fDelta);
	}

	private static void Advance(float InSeconds)
	{
		int nKeys = TPlayerPrefs.GetInt("enterkey", 0);
		if (nKeys < MAX_COUNT_15)
		{
			s_fLeft -= InSeconds;
			int nAdded = 0;
			while (s_fLeft <= 0f && nKeys < MAX_COUNT_15)
			{
				nKeys++;
				nAdded++;
				s_fLeft += KEY_CHARGE_SECONDS;
			}
			if (nAdded > 0)
			{
				TPlayerPrefs.SetInt("enterkey", nKeys);
				m_bUpdateTime = true;
			}
		}
		if (nKeys >= MAX_COUNT_15)
			s_fLeft = KEY_CHARGE_SECONDS;

		if (s_fBossLeft > 0f)
		{
			int nBefore = (int)Math.Ceiling(s_fBossLeft);
			s_fBossLeft -= InSeconds;
			if (s_fBossLeft <= 0f)
			{
				s_fBossLeft = 0f;
				m_Finish_BossRaidWaitingTime = true;
			}
			int nAfter = (int)Math.Ceiling(s_fBossLeft);
			if (nAfter != nBefore)
				TPlayerPrefs.SetInt("BossRaidLimitTime", nAfter);
		}

		s_fFreeSpent += InSeconds;
		int nSeconds = (int)s_fFreeSpent;
		if (nSeconds > 0)
		{
			s_fFreeSpent -= nSeconds;
			CountDown("Free_Key_DelayTime", nSeconds);
			CountDown("Free_Gem_DelayTime", nSeconds);
			CountDown("Free_Gold_DelayTime", nSeconds);
		}
	}

	private static void CountDown(string InKey, int InSeconds)
	{
		int nLeft = TPlayerPrefs.GetInt(InKey, 0);
		if (nLeft > 0)
			TPlayerPrefs.SetInt(InKey, Math.Max(0, nLeft - InSeconds));
	}

	// Whole seconds since 2015-01-01 local time, the scale the mail box uses.
	private static int GetTimeStamp()
	{
		TimeSpan span = DateTime.Now.ToLocalTime() - new DateTime(2015, 1, 1, 0, 0, 0, 0).ToLocalTime();
		return (int)span.TotalSeconds;
	}
}
