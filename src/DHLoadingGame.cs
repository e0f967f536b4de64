/*
 * On Awake instantiates the network-check UI root and lobby prefabs through PNGResourceLoader and
 * keeps them in SceenPrefabs; OnDestroy calls the global OnDestoryCenter, destroys each instance
 * still listed and drops the list. OnEnable reads the stored s3_iads value into iIndexAds.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHLoadingGame : MonoBehaviour {

    public List<GameObject> SceenPrefabs    = null;
    public eSCENE_NAME m_eSceneName;
    int iIndexAds                           = 0;
    bool isshown                            = false;

    private void OnEnable() {
        iIndexAds = TPlayerPrefs.GetInt("s3_iads", 0);
    }

	void Start () 
    {
       
	}

    void Awake()
    {
        // The list must exist before LoadSceneAsset adds to it.
        SceenPrefabs = new List<GameObject>();
        LoadSceneAsset();
    }

    void Update()
    {
    }
    
    void ShowInterstitial()
    {
       

    }


	void OnDestroy()
    {
        SingltonBase<DHGlobal>.Instance.OnDestoryCenter();

        for (int i = 0; i < SceenPrefabs.Count; ++i)
        {
            if (SceenPrefabs[i] != null)
            {
                Destroy(SceenPrefabs[i]);
                SceenPrefabs[i] = null;
            }
        }
        SceenPrefabs = null;
    }

    void LoadSceneAsset()
    {
      
        string strLevel = Application.loadedLevelName;
        GameObject go2D = (GameObject)Instantiate(PNGResourceLoader.GetPrefabAsset("UIRoot_2d_NetWorkCheck_ON"));
        SceenPrefabs.Add(go2D);
		
        // 로비   
        GameObject goLobby = (GameObject)Instantiate(PNGResourceLoader.GetPrefabAsset("Lobby_elements"));
        SceenPrefabs.Add(goLobby);
       
    }
}
