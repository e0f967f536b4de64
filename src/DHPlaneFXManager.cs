/*
 * Plays sprite-sequence slash effects by swapping textures frame by frame on two quad renderers:
 * this object's own and the one on m_LefttTransform. It also shows and hides a whirlwind dust
 * object. Non-AI instances subscribe to the "OnSequencFX" notification in Awake and unsubscribe on
 * destroy, while AI instances must call OnSequenceTextureForAI or PlayWhirlWindFXAI directly.
 * Start loads the texture sequences from Resources, and OnSequencTextureFX then routes each eID to
 * the whirlwind toggle, the back-door coroutine, the die flag or the general OnPlayLoop coroutine.
 * OnPlayLoop relies on SetPosition to pose the quads and choose TextureLength, then advances
 * frameCounter with per-ID waits until the sequence ends or the flag is cleared.
 */
using UnityEngine;
using System.Collections;
using DungeonDLL;

public class DHPlaneFXManager : MonoBehaviour {
	/// <summary>
	/// When true, the component skips subscribing to and unsubscribing from the notification
	/// center, so its effects can only be driven through the public AI entry points.
	/// </summary>
	public bool m_bAIPlayer = false;
	public GameObject m_objUnlimitMode;
	
	private Object[] objects_sp1;
	private Object[] objects_sp2;
	public Texture[] textures;
	public Texture[] textures_ver;
	public Texture[] textures_BackDoor;
	
	/// <summary>
	/// Loop flag for OnPlayLoop. Each loop sets it true when it starts, and it is cleared by
	/// PLAYER_DIE or when the frame count reaches its end; a running loop checks it once per frame
	/// step.
	/// </summary>
	bool isExecute_default_swing = true;
	private int frameCounter=0;
	private Transform m_Transform;
	public Transform m_LefttTransform;
	public GameObject objWhirlWindFX;
	public Color tempColor;
	/// <summary>
	/// Frame limit for OnPlayLoop, set by SetPosition to the length of the array the chosen effect
	/// plays.
	/// </summary>
	private int TextureLength;
	
	void OnDestroy() {
		Destroy();
	}
	void Destroy() {
		// Uses the same condition as Awake, so only instances that subscribed try to remove
		// themselves.
		if(m_bAIPlayer == false)
			DHNotificationCenter.instance.RemoveObserver(this,"OnSequencFX");
		
		objects_sp1 = null;
		objects_sp2 = null;
		textures = null;
		textures_ver = null;
		textures_BackDoor = null;
	}
	void Awake() {
		if(m_bAIPlayer == false)
			DHNotificationCenter.instance.AddObserver(this, OnSequencTextureFX, "OnSequencFX");
		m_Transform = transform;
		m_LefttTransform.renderer.enabled = false;
		SetEnable(false, false);
	}
	public void OnSwing(bool ison) {
		
	}
	private void SetEnable(bool bRight, bool bLeft) {
		renderer.enabled = bRight;
		m_LefttTransform.renderer.enabled = bLeft;
	}
	void Start() {
		// Resources.LoadAll returns untyped Object entries, so each one is cast into a Texture
		// array; the array order is the order in which the frames play.
		objects_sp1 = Resources.LoadAll("Texture/Sequence5", typeof(Texture));
		textures_ver = new Texture[objects_sp1.Length];
		
		for (int i = 0; i < objects_sp1.Length; i++) {
			textures_ver[i] = (Texture)objects_sp1[i];
		}
		m_objUnlimitMode.SetActive(false);
		
		OnBackDoorResouseLoading();
		
		// Running the end path at start deactivates objWhirlWindFX after its 0.5 s end animation
		// if it was left active; if it is inactive, nothing visible happens.
		PlayWhirlWindFX(eID.ATTACK_WHIRL_WIND_END);
	}
	
	private void OnBackDoorResouseLoading() {
		objects_sp2 = Resources.LoadAll("Texture/Sequence", typeof(Texture));	
		textures_BackDoor = new Texture[objects_sp2.Length];
		var TempLength = objects_sp2.Length;
		for (int i = 0; i < TempLength; i++) {
			textures_BackDoor[i] = (Texture)objects_sp2[i];
		}
	}
	
	public void OnSequenceTextureForAI(eID IneID) {
		OnSequencTextureFX(IneID);
	}
	
	private void OnSequencTextureFX(object obj) {
		
		// The payload arrives boxed; unboxing to int works for both a boxed int and a boxed eID,
		// because the runtime allows unboxing an enum to its underlying type.
		eID ID = (eID)(int)obj;
		
		switch(ID)
		{
			case eID.ATTACK_WHIRL_WIND:{
				PlayWhirlWindFX(ID);
			}
			break;
		case eID.ATTACK_WHIRL_WIND_END:{
				PlayWhirlWindFX(ID);
			}
			break;
			
		// This only clears the flag, so a running OnPlayLoop finishes its current wait, exits the
		// loop and hides both renderers.
		case eID.PLAYER_DIE:{
				isExecute_default_swing = false;	
			}
			break;
			
			case eID.ATTACK_HOR_LEFT_HAND:{
				StartCoroutine("OnCountAttack_BackDoor");
			}
			break;
			
			
		default:{
				// Every ID not listed above starts a new OnPlayLoop, including IDs that
				// SetPosition does not handle.
				StartCoroutine(OnPlayLoop(ID));
			}
			break;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	private void SetPositionRIght(Vector3 Pos, Vector3 Rot) {
		m_Transform.localPosition = Pos;
		m_Transform.localRotation = Quaternion.Euler(Rot.x, Rot.y, Rot.z);
		
	}
	private void SetPositionLeft(Vector3 Pos, Vector3 Rot) {
		m_LefttTransform.localPosition = Pos;
		m_LefttTransform.localRotation = Quaternion.Euler(Rot.x, Rot.y, Rot.z);

	}
	
	public void PlayWhirlWindFXAI(eID IneId) {
		PlayWhirlWindFX(IneId);
	}
	
	private void PlayWhirlWindFX(eID IneID) {
		if (IneID == eID.ATTACK_WHIRL_WIND) {
			objWhirlWindFX.SetActive(true);
			objWhirlWindFX.GetComponent<DHWhirlWindDustPos>().SetStart();
		}
		else if (IneID == eID.ATTACK_WHIRL_WIND_END) {
			StartCoroutine("Whirl_WindEnd");
		}
	}
	
	IEnumerator Whirl_WindStart() {
		yield return new WaitForEndOfFrame();
	}
	
	IEnumerator Whirl_WindEnd() {
		// Only an active whirlwind gets the SetEnd call and the 0.5 s delay before it is
		// deactivated; an inactive one just waits one frame.
		if (objWhirlWindFX.activeSelf) {
			objWhirlWindFX.GetComponent<DHWhirlWindDustPos>().SetEnd();
			yield return new WaitForSeconds(0.5f);	
			objWhirlWindFX.SetActive(false);
		}
		yield return new WaitForEndOfFrame();
	}
	
	IEnumerator OnCountAttack_BackDoor() {
		// Shows one texture per physics step, so at a 0.02 s fixed step a 20-texture sequence
		// lasts about 0.4 s.
		int countAttackTotal = textures_BackDoor.Length;
		int count = 0;
		
		renderer.enabled = true;
		SetPositionRIght(new Vector3(0, 1.2f, 0.5f), new Vector3(-90f, -100f, 0f));
		// This 1.5 scale stays after the effect ends, until SetPosition sets another scale for the
		// right quad.
		m_Transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);	
		while(countAttackTotal > count) {
			renderer.material.mainTexture = textures_BackDoor[count];
			count++;
			yield return new WaitForFixedUpdate();
		}	
		renderer.enabled = false;
	}
	
	IEnumerator OnPlayLoop(eID IneID){
		// frameCounter and the flag are fields, so starting a loop resets them for any other loop
		// still running.
		isExecute_default_swing = true;
		frameCounter = 0;
		SetPosition(IneID);
		while(isExecute_default_swing){
			switch (IneID) {
				case eID.ATTACK_HOR_LEFT_HAND:
				break;
				
				case eID.ATTACK_HOR_RIGHT:
				break;
				
				
				case eID.ATTACK_SD_DASH_SKILL:
					
					// The dash skill writes the same frame to both quads and then waits 0.05 s in
					// the second switch.
					m_LefttTransform.renderer.material.mainTexture = textures_ver[frameCounter];
					renderer.material.mainTexture = textures_ver[frameCounter];
				break;
				
				case eID.ATTACK_SECOND_SKILL:
					
					m_LefttTransform.renderer.material.mainTexture = textures_ver[frameCounter];
					// The second skill waits 0.025 s here and then one more end-of-frame below, so
					// each of its frames lasts about 0.025 s plus one frame.
					yield return new WaitForSeconds(0.025f);
				break;
			}
			
			++frameCounter;
			// The check comes after the increment. With TextureLength 10, indices 0 through 8 are
			// shown, and the loop stops when frameCounter reaches 9.
			if ( frameCounter >= TextureLength-1) {
				isExecute_default_swing = false;
			}
			
			switch (IneID)
			{
			case eID.ATTACK_HOR_LEFT_HAND:
				//왼손 슬래시
				yield return new WaitForSeconds(0.02f);	
				break;
				
			case eID.ATTACK_HOR_RIGHT:
				//오른손슬래시
				yield return new WaitForEndOfFrame();
				break;
			
					
			case eID.ATTACK_SD_DASH_SKILL:
				yield return new WaitForSeconds(0.05f);	
			break;
			
			case eID.ATTACK_SECOND_SKILL:
				
				yield return new WaitForEndOfFrame();	
			break;
			
			default:
				yield return new WaitForSeconds(0.05f);	
				break;
			} //swith
		}
		
		// Hides both quads whichever effect was shown.
		SetEnable(false, false);
		StopCoroutine("OnPlayLoop");
	}
	
	/// <summary>
	/// Any ID not listed falls back to 0.2 s.
	/// </summary>
	float GetDleayTime(eID IneID) {
		
		switch (IneID) {
			case eID.ATTACK_HOR_LEFT_HAND:
			return 0.18f;
		
			case eID.ATTACK_HOR_RIGHT:
			return 0.18f;
			case eID.ATTACK_SD_DASH_SKILL:
			return 0.6f;
		
			case eID.ATTACK_SECOND_SKILL:
			return 0.5f;
		default:
			break;	
		}
		
		return 0.2f;
	}
	
	/// <summary>
	/// Decides which quads are visible, their pose and scale, and TextureLength. For IDs not
	/// listed, renderers and TextureLength keep whatever the previous call left.
	/// </summary>
	void SetPosition(eID IneID) {
		switch (IneID) {
			case eID.ATTACK_HOR_LEFT_HAND:
				SetEnable(false, true);
				TextureLength = textures.Length;
				m_LefttTransform.localScale = new Vector3(1.42f, 1.42f, 1f);	
				// The yaw works out to -153 degrees.
				SetPositionLeft(new Vector3(0, 1.2f, 0f), new Vector3(-75f, -(180 -27), -80f));
				break;			
			case eID.ATTACK_SD_DASH_SKILL:
				renderer.material.mainTexture = textures_ver[0];
				TextureLength = textures_ver.Length;
				SetEnable(true, true);
				SetPositionRIght(new Vector3(0.1f, 1.2f, -0.35f), new Vector3(45f, 90f, 0f));
				SetPositionLeft(Vector3.zero, new Vector3(83f, 0f, 0f));
				// The negative Y scale mirrors the right quad vertically for the dash.
				m_Transform.localScale = new Vector3(1f, -1f, 1f);
				m_LefttTransform.localScale = new Vector3(1f, 1f, 1f);
				break;
			case eID.ATTACK_SECOND_SKILL:
				m_LefttTransform.renderer.material.mainTexture = textures_ver[0];
				TextureLength = textures_ver.Length;
				SetEnable(false, true);
				SetPositionLeft(new Vector3(0.5f, 1.25f, 0.75f), new Vector3(20f, -90f, -90f));	
				m_LefttTransform.localScale = new Vector3(1.25f, 1.25f, 1.25f);	
				break;	
				
			default:
				break;	
		}		
	}
}
