using UnityEngine;

public class DHCritical : MonoBehaviour {
    public UILabel m_UIDemage   = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetDemagePoint(float InDemage)
    {
        // Shows one decimal and at least one integer digit, so 12.34 shows as "12.3" and 0.5 as
        // "0.5".
        m_UIDemage.text = string.Format("{0:#0.0}", InDemage );
    }
}
