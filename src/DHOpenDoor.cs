using UnityEngine;

public class DHOpenDoor : MonoBehaviour {

	public string m_open = null;
	public string m_close = null;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

	void OnTriggerEnter( Collider col)
	{
		if(col.tag.Contains("Player"))
		{
			// Contains matches any tag that includes "Player".
			animation.CrossFade(m_open, 0.2f );
		}
		
    }

	void OnTriggerExit( Collider col)
	{
		// Closing is skipped when m_close is null.
		if(col.tag.Contains("Player") && m_close != null )
		{
			animation.CrossFade(m_close, 0.2f );
		}	
    }

}
