using UnityEngine;

public class DHItemEquipAtlas : MonoBehaviour {
	public UIAtlas[] m_uiAtlas;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Returns null for any index outside m_uiAtlas instead of throwing.
	/// </summary>
	public UIAtlas GetAtals(int Order)
	{
		if( Order < 0 || Order >= m_uiAtlas.Length )
		{
			return null;
		}
		return m_uiAtlas[Order];
	}
}
