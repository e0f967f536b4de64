/*
 * Static stopwatch on real time since startup: each UpdateTimer call adds the real time since the
 * previous call, scaled by 1.1, to fCurrentTime while running. GetFormattedTime refreshes the
 * count and splits it into minute, second and hundredths fields read by GetMinute and GetSecond.
 * ResetTimer should come before StartTimer, or the first update counts real time from before the
 * start.
 */
using UnityEngine;

public class DHGameTimer
{
	protected static float fTimeElapsed = 0.0f;
	protected static float fTimeScaleFacter = 1.1f;
	protected static float fCurrentTime = 0.0f;
	protected static float fLastTime = 0.0f;
	
	protected static bool isTimerRunning = false;
	
	protected static int aHour = 0;
	protected static int aMinute = 0;
	protected static int aSecond = 0;
	protected static int aMillis = 0;
	
	public static void UpdateTimer()
	{
		fTimeElapsed = Mathf.Abs(Time.realtimeSinceStartup - fLastTime);
		
		if(isTimerRunning)
		{
			fCurrentTime += fTimeElapsed * fTimeScaleFacter;
		}
		
		fLastTime = Time.realtimeSinceStartup;
	}
	
	public static void ResetTimer()
	{
		aHour = 0;
		aMinute = 0;
		aSecond = 0;
		aMillis = 0;
		
		fTimeElapsed = 0.0f;
		fCurrentTime = 0.0f;
		fLastTime = Time.realtimeSinceStartup;
	}
	
	public static void StartTimer()
	{
		isTimerRunning = true;
	}
	
	public static void StopTimer()
	{
		isTimerRunning = false;
	}
	
	public static void GetFormattedTime()
	{
		UpdateTimer();
		
		// Example: fCurrentTime 125.5 gives minute 2, second 5 and hundredths 50.
		aMinute = (int)fCurrentTime /60;
		aMinute %= 60;
		aSecond = (int)fCurrentTime %60;
		aMillis = (int)(fCurrentTime*100)%100;
		
		if(aMinute >= 60)
		{
			aHour++;
			if(aHour > 24)
			{
				aHour = 24;
			}
			
			ResetTimer();
		}
	}
	
	public static int GetTotalTime()
	{
		return (int)fCurrentTime;
	}
	
	public static  float GetMinute()
	{
		return aMinute;
	}
	
	public static  float GetSecond()
	{
		return aSecond;
	}
}
