/*
 * Full-screen flash effect: every frame the camera image is passed through a tinted material into
 * a temporary texture and then copied to the screen. OnThunder steps the tint through five colours
 * over 0.7 seconds and then disables the component, which ends the image pass. OnThunders
 * re-enables the component before starting the sequence.
 */
using UnityEngine;
using System.Collections;

public class DHThunderEffect : MonoBehaviour {
	/// <summary>
	/// These eighth-of-screen sizes are replaced by the full screen size in Setup.
	/// </summary>
	int Width = Screen.width/8;
	int Height = Screen.height/8;
	private RenderTexture tempRTLowB;
	public Material m_LightMaterial;
	Color m_TintColor;
	RenderTextureFormat m_Render = RenderTextureFormat.Default;
	// Use this for initialization
	void Start () {
		Setup();
	}
	
	void Setup() {
		m_TintColor = new Color(0.5f,0.5f,0.5f,0.5f);
		Width = Screen.width;
		Height = Screen.height;
		
		// Loads the material from Resources, replacing any material assigned in the Inspector.
		m_LightMaterial = (Material)Resources.Load("plane-lambert2",typeof(Material));
		
		if(Supported()) {
			tempRTLowB = RenderTexture.GetTemporary(Width, Height, 0, m_Render);
			RenderTexture.ReleaseTemporary(tempRTLowB);
		}
	}
	
	bool Supported() {
		// Requires image effect and render texture support and a loaded material; the Unity object
		// converts to false when it is missing.
		return SystemInfo.supportsImageEffects && SystemInfo.supportsRenderTextures && m_LightMaterial;
	}
	
	/// <summary>
	/// Disables the component on unsupported hardware, and otherwise prefers the RGB565 format when
	/// the device supports it.
	/// </summary>
	bool CheckedSupport() {
		if(!Supported()) {
			enabled = false;
			return false;
		}
		
		if(SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.RGB565)) {
			m_Render = RenderTextureFormat.RGB565;
		}
		else {
			m_Render = RenderTextureFormat.Default;
		}
		
		return true;
	}
	
	void OnRenderImage(RenderTexture src, RenderTexture dest) {
		// A temporary texture is taken and released each frame, so no render texture stays held
		// between frames.
		tempRTLowB = RenderTexture.GetTemporary(Width, Height, 0, m_Render);
		m_LightMaterial.SetColor("_TintColor",m_TintColor);
		Graphics.Blit(src, tempRTLowB,m_LightMaterial);
		Graphics.Blit(tempRTLowB, dest);
		RenderTexture.ReleaseTemporary(tempRTLowB);
		 
	}
	
	
	void OnGUI()
	{
    	
		// An on-screen test button that starts the flash without re-enabling the component.
		if(GUI.Button(new Rect(10,10,150,100), "I am a button"))
		{
			StartCoroutine("OnThunder");
		}
	}
	
	public void OnThunders()
	{
		enabled = true;
		StartCoroutine("OnThunder");
	}
	
	IEnumerator OnThunder()
	{
		Color _tmpColor1 = new Color(1.0f,1.0f,1.0f,1.0f);
		float nTime = 0.1f;
		
		m_TintColor = _tmpColor1;
		yield return new WaitForSeconds(nTime);
		
		Color _tmpColor2 = new Color(1.0f,1.0f,1.0f,0.8f);
		nTime = 0.2f;
		m_TintColor = _tmpColor2;
		yield return new WaitForSeconds(nTime);
		
		
		Color _tmpColor3 = new Color(0.15f,0.15f,0.15f,0.5f);
		nTime = 0.05f;
		m_TintColor = _tmpColor3;
		yield return new WaitForSeconds(nTime);

		Color _tmpColor4 = new Color(0.8f,0.8f,0.8f,1.0f);
		nTime = 0.25f;
		m_TintColor = _tmpColor4;
		yield return new WaitForSeconds(nTime);

		Color _tmpColor7 = new Color(0.5f,0.5f,0.5f,1.0f);
		nTime = 0.1f;
		m_TintColor = _tmpColor7;
		yield return new WaitForSeconds(nTime);
		
		this.enabled = false;
		
	}
	
}
