/*
 * Animates a connecting indicator: LateUpdate spins the loading image about Z at 100 degrees per
 * second and cycles the label through the four Connect strings, adding a dot every half second.
 */
using UnityEngine;

public class DHCommnunication : MonoBehaviour
{
    public UISprite UILoadingImage  = null;
    public UILabel m_text           = null;
    string[] m_str = new string[4]{"Connect", "Connect." , "Connect..", "Connect..."};

    float t         = 0.0f;
    float df        = 0.0f;
    int nCount      = 0;


	// Use this for initialization
	void Start () 
    {
        t = 0.0f;
        nCount = 0;
        df = 0.0f;
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void LateUpdate()
    {
        t += Time.deltaTime * 100.0f;
        df += Time.deltaTime;

        // df wraps after 2.05 s so the dot cycle repeats; nCount is chosen after the label is set,
        // so the text lags by one frame.
        if (df > 2.05f)
        {
            df = 0.0f;
        }


        UILoadingImage.transform.rotation = Quaternion.Euler(0.0f, 0.0f, t);

        m_text.text = m_str[nCount];

        if (df > 0.5f)
        {
            nCount = 1;
        }

        if (df > 1.0f)
        {
            nCount = 2;
        }

        if (df > 1.5f)
        {
            nCount = 3;
        }

        if(df <= 0.5f)
        {
            nCount = 0;
        }

    }
}
