using UnityEngine;

public class DHItemShop_Loading : MonoBehaviour {

	public UILabel m_Text;
	public UISprite m_sprLoagding;
	float t = 0.0f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// The spinner turns about 100 degrees per second, and the negative angle turns it
		// clockwise on screen.
		t += Time.deltaTime * 100;
		m_sprLoagding.transform.rotation = Quaternion.Euler(0, 0, -t);
	}

	public void OnShowMessage_NetWoking(string n)
	{
		m_Text.text = n;
	}
}
