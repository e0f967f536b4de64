/*
 * Draws a minimap in OnGUI around a character found by the name "@Character". A scrolled quarter
 * of a background texture is drawn first. A small dot follows for every object tagged with
 * tagFilter within maxDist, placed relative to the character's position and heading. The player
 * icon is drawn last on top. GetTarget is checked first in each draw path, so nothing is drawn
 * until the character exists.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]

public class Radar : MonoBehaviour
{
	public Texture texplayer;	
	public Texture blip;	
	public Texture radarBG;	
	public Transform centerObject;
	private Vector3 offset;
	private float miniWidth;
	private float miniHeight;
	public Terrain terrain;
	public float mapScaleX		=	0.3f;
	public float mapScaleZ		=	0.3f;
	public Vector2 mapCenter	=	new Vector2( Screen.width - 128, Screen.height - 128 );
	public string tagFilter		=	"enemy";
	public float maxDist			=	200f;
	
	
	private float mapWidth		=	512f;
	private float mapHeight		=	512f;
	private float screenSizeX	=	128f;
	private float screenSizeY	=	128f;
	
	
	void Start()
	{
		if( !terrain ) terrain = Terrain.activeTerrain;
		
		// Start overrides any inspector value for both scales with 0.015, which maps 100 world
		// units to 1.5 pixels.
		mapScaleX = 0.015f;
		mapScaleZ = 0.015f;
		
		// Must find the character before offset is taken from its position. Without an object
		// named "@Character" yet, OnGUI keeps looking and draws nothing until it appears.
		GetTarget();
		
		if( centerObject != null ) offset = centerObject.position - terrain.GetPosition();
		
		// This replaces the field initializer, anchoring the map 256 pixels from the right edge
		// and 128 from the top.
		mapCenter = new Vector2( Screen.width - 256, 128);
		
		Debug.Log("offset:" + offset);
	}
	
	void OnGUI ()
	{
		// GetTarget also returns true on the call that finds the character, so drawing starts on
		// the following OnGUI call.
		if( GetTarget() ) return;
		
		float x				=	centerObject.transform.position.x * mapScaleX;
		float z				=	centerObject.transform.position.z * mapScaleZ;
		
		
		// The source rect is in UV units, so a quarter of the background texture is shown, shifted
		// by the character's scaled x and z, while the destination moves the opposite way.
		Graphics.DrawTexture(	new Rect(mapCenter.x - mapWidth / 4f - x, mapCenter.y - mapHeight / 4f + z, screenSizeX, screenSizeY), 
								radarBG, 
								new Rect(x, z, 0.25f, 0.25f), 
								0, 0, 0, 0);
		
		DrawBlipsFor( tagFilter );
		
		GUI.DrawTexture(	new Rect(mapCenter.x - screenSizeX / 2f - offset.x, mapCenter.y - screenSizeY / 2f - offset.z, 15, 15), 
							texplayer ) ;
	}
	
	
	/// <summary>
	/// Returns false only when a center object is already set. Finding one also records its offset
	/// from the terrain origin but still returns true.
	/// </summary>
	bool GetTarget()
	{
		if(centerObject == null)
		{
			GameObject character = GameObject.Find("@Character");
			if(character == null) return true;
			centerObject = character.transform;
			offset = centerObject.position - terrain.GetPosition();
			return true;
			
		}
		return false;
	}
	
	
	private void DrawBlipsFor( string tagName )
	{
		if( GetTarget() ) return;
		
		GameObject[] goArray	=	GameObject.FindGameObjectsWithTag( tagName );
		foreach( GameObject go in goArray)
		{
			drawBlip( go, blip );
		}
	}
	
	private void drawBlip( GameObject go, Texture aTexture ) 
	{
		Vector3 playerPos		=	centerObject.position;
		Vector3 blipPos		=	go.transform.position;
		
		float actualDist		=	Vector3.Distance( playerPos, blipPos);
		float realDiffX		=	playerPos.x - blipPos.x;
		float realDiffZ		=	playerPos.z - blipPos.z;
		
		// 57.29578 converts radians to degrees. Subtracting 270 and the character's yaw rotates
		// each blip into the player's facing frame before it is projected back with cos and sin.
		float dist			=	Mathf.Atan2( realDiffX, realDiffZ) * 57.29578f - 270f - centerObject.eulerAngles.y ;
		float diffX			=	actualDist * Mathf.Cos( dist * Mathf.Deg2Rad );
		float diffZ			=	actualDist * Mathf.Sin( dist * Mathf.Deg2Rad );
		
		diffX *= mapScaleX;
		diffZ *= mapScaleZ;
		
		// The range check uses the unscaled world distance, so with maxDist 200 the farthest blip
		// lands 3 pixels from mapCenter.
		if( actualDist <= maxDist )
		{
			 GUI.DrawTexture( new Rect( mapCenter.x + diffX, mapCenter.y + diffZ, 3f, 3f) , aTexture );	
		}
	}	      
}	      
