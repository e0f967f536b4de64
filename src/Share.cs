using UnityEngine;

/// <summary>
/// Screenshot sharing of the lobby, town, inventory and dungeon screens. ScreenShot captures the
/// screen before the popup opens, OnShowSharePopUp shows the capture in m_ShowSharePhoto,
/// GotoScreenShot hands the picture on and OnExit closes the popup. The owners check
/// m_ShowSharePhoto.activeInHierarchy to let the back key close it.
/// </summary>
public class Share : MonoBehaviour
{
	public GameObject m_ShowSharePhoto;
	public UITexture m_uiPhoto;

	// File the shared picture is written to, inside Application.persistentDataPath.
	const string SHARE_FILE_NAME = "ScreenShot.png";

	Texture2D m_ScreenImage;

	void Start()
	{
		m_ShowSharePhoto.SetActive(false);
	}

	public void ScreenShot()
	{
		m_ScreenImage = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		m_ScreenImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		m_ScreenImage.Apply();
	}

	public void OnShowSharePopUp()
	{
		m_ShowSharePhoto.SetActive(true);
		m_uiPhoto.mainTexture = m_ScreenImage;
	}

	/// <summary>
	/// On the phone this opened the system share sheet with the picture; here the picture is saved
	/// as a PNG in the data folder. The popup stays open: its exit button (OnShareExit of the
	/// owner) closes it and restores the time scale.
	/// </summary>
	public void GotoScreenShot()
	{
		if (m_ScreenImage != null)
		{
			string strPath = System.IO.Path.Combine(Application.persistentDataPath, SHARE_FILE_NAME);
			System.IO.File.WriteAllBytes(strPath, m_ScreenImage.EncodeToPNG());
			Debug.Log("Share: " + strPath);
		}
	}

	public void OnExit()
	{
		m_ShowSharePhoto.SetActive(false);
	}
}
