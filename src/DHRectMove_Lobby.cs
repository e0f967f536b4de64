using UnityEngine;

public class DHRectMove_Lobby : MonoBehaviour
{
	private float FT;
	private UITexture m_texture;
	
    // Use this for initialization
    void Start ()
    {
        m_texture = GetComponent<UITexture>();
    }
   
	
    // Update is called once per frame
    void Update ()
    {
		// Scroll speed 0.05 UV per second; the reset at 100 comes after 2000 seconds.
		FT += Time.deltaTime * 0.05f;
		
		m_texture.uvRect = new Rect(-FT, 0f, 1f, 1f);
		
		if (FT >= 100f) {
			FT = 0f;
		}
    }
}
