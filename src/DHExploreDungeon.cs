/*
 * Returns a random exploration scene name "DHChapter{chapter}_{level}", with chapter 1–5 and level
 * 1–9 because the int Random.Range excludes its top, and stores it in prevScene. Each five-draw
 * loop keeps only its last draw.
 */
using UnityEngine;

public class DHExploreDungeon
{
	private static int CurrentScene;


	private static string prevScene = null;

	public static string GetExplreScene()
	{
		int nChapter = 1;
		int nLevel = 1;
		
		
		for(int InCount = 0; InCount < 5; InCount++)
		{
			nChapter = Random.Range(1, 6);	
		}
		
		for(int InCount = 0; InCount < 5; InCount++)
		{
			nLevel 	= Random.Range(1, 10);
		}
		
		
		
		if(nChapter>5)
		{
			nChapter = 5;
		}
		
		
		if(nLevel > 9)
		{
			nLevel = 9;
		}
		
		
		string scene = "DHChapter" + nChapter+"_"+nLevel;
		Debug.Log("prevScene:"+prevScene+"nNextCahpter:"+scene);
		
		//이전 지역과 겹치면 한번 다시.
		if(prevScene != null && scene == prevScene)
		{
			
			// Only one reroll is made, so the same scene can still repeat.
			for(int InCount = 0; InCount < 5; InCount++)
			{
				nChapter = Random.Range(1, 6);	
			}
			
			for(int InCount = 0; InCount < 5; InCount++)
			{
				nLevel 	= Random.Range(1, 10);
			}
			scene = "DHChapter" + nChapter+"_"+nLevel;
		}
		
		prevScene = scene;
		Debug.Log("prevScene:"+prevScene);
		return scene;
	}


}
