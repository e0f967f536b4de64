/*
 * Shows the player's saved rank, name and score together with either their social profile photo or
 * a class-based fallback icon.
 */
using UnityEngine;

public class GMyRank : MonoBehaviour {
	private float fLoadingCircle;
	public UILabel				m_uiRank;
	public UILabel				m_uiName;
	public UILabel				m_uiScore;
	public UISprite				m_sprBGLevel;
	public UISprite				m_sprFace;
	public UITexture			m_imgPhoto;
	public UILabel				m_uiRankDebug				;

	float fr, fg, fb;
	float fT;
	// Use this for initialization
	void Start () {
		MyRank();
	}

	public void MyRank()
	{
		m_uiRank.text = TPlayerPrefs.GetInt("MyRank",0).ToString();
		m_uiName.text = TPlayerPrefs.GetString("MyName",string.Empty);
		m_uiScore.text = TPlayerPrefs.GetLong("MyScore",0).ToString();
		m_uiRankDebug.text = "rank:" + TPlayerPrefs.GetInt("MyRank",0) + "name:" + TPlayerPrefs.GetString("MyName",string.Empty) + "myscore:" + TPlayerPrefs.GetLong("MyScore",0);

		// A profile image from the social platform replaces the global photo; when none is
		// available now, a photo stored earlier in DHGlobal is still used below.
		if(Social.localUser.image != null ) {
			SingltonBase<DHGlobal>.Instance.g_MyUIPhoto = new Texture2D(Social.localUser.image.width, Social.localUser.image.height,TextureFormat.RGB24, false);
			SingltonBase<DHGlobal>.Instance.g_MyUIPhoto = Social.localUser.image;
		}


		if(SingltonBase<DHGlobal>.Instance.g_MyUIPhoto != null ) {
			m_sprBGLevel.enabled = false;
			m_sprFace.enabled = false;

			m_imgPhoto.enabled = true;
			m_imgPhoto.mainTexture = SingltonBase<DHGlobal>.Instance.g_MyUIPhoto;
		}
		else {
			// With no photo, the background sprite comes from the saved W_HM_Grade class and the
			// face sprite from the saved W_HM_ItemName, with class 0 and an empty name as the
			// defaults.
			m_imgPhoto.enabled = false;
			m_sprBGLevel.enabled= true;
			m_sprFace.enabled= true;
			eItemClass nITemClass = (eItemClass)TPlayerPrefs.GetInt("W_HM_Grade",0);
			m_sprBGLevel.spriteName = DHReInforce.GetSprClassName(nITemClass, false);
			m_sprFace.spriteName =TPlayerPrefs.GetString("W_HM_ItemName",string.Empty);
		}
	}	
	// Update is called once per frame
	void Update () {
	}
}
