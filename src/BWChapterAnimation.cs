/*
 * Loops a chapter character between its idle and attack clips. A coroutine started in Start keeps
 * idle playing for two seconds, then attack for one second, then waits half a second, and repeats
 * until OnDestroy clears the flag.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class BWChapterAnimation : MonoBehaviour 
{
    public string attack = "atk01";
    public string idle = "idle01";
	bool bWorking;
	void Start () 
	{
		bWorking = true;
		StartCoroutine("OnAnimation");
	}
	void Update () 
	{
		
	}
	IEnumerator OnAnimation()
	{
		yield return new WaitForEndOfFrame();
		float ftime = Time.time + 2.0f;
		while(bWorking)
		{
			ftime = Time.time + 2.0f;
			while (ftime - Time.time > 0.0f)
			{
				// The clip is replayed only when it has stopped, so a clip shorter than its window
				// restarts without being cut off mid-play.
				if (!animation.IsPlaying(idle))
				{
                    animation.Play(idle);
						
				}
				yield return new WaitForEndOfFrame();
			}
			ftime = Time.time + 1.0f;
			while (ftime - Time.time > 0.0f)
			{
				if (!animation.IsPlaying(attack))
				{
                    animation.Play(attack);
					
				}
				yield return new WaitForEndOfFrame();
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
	void OnDestroy ()
	{
		bWorking = false;
	}
}
