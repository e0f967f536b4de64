using UnityEngine;
using System.Collections;
using DungeonDLL;

/// <summary>
/// Time-attack leaderboard of the crack-of-time lobby. Each time it is shown it loads the rank
/// list, one row per record (the row's info button sends OnShowPlayer with the player's name),
/// tells the lobby the record count ("OnFinisiList"), then loads the player's own rank.
/// </summary>
public class UIGridInfiteRank : MonoBehaviour
{
    public UIGrid m_grid;
    public UILabel uiMyRank;
    public UILabel uiMyName;

    void OnEnable()
    {
        // Destroy is deferred to the end of the frame; the rows of the last visit go before the new
        // ones arrive.
        foreach (Transform t in m_grid.transform)
            Destroy(t.gameObject);
        StartCoroutine("ReceiveData");
    }

    /// <summary>
    /// Records are "name:hm_lv:player_lv:kill_count:chpter:country_code", each closed by '$'; the
    /// own rank reply is "name:rank", or the name alone when the player has no record.
    /// </summary>
    IEnumerator ReceiveData()
    {
        WWW receive_data = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.LOAD_TIME_ATTACK_RANK_LIST));
        yield return receive_data;
        if (!string.IsNullOrEmpty(receive_data.error))
        {
            print("There was an error getting the time attack ranks: " + receive_data.error);
            yield break;
        }

        string[] records = receive_data.text.Split('$');
        int count = 0;
        // The last piece follows the final '$' and is skipped; pieces of fewer than 6 fields are
        // dropped.
        for (int i = 0; i < records.Length - 1; ++i)
        {
            string[] rankList = records[i].Split(':');
            if (rankList.Length >= 6)
            {
                count++;
                OnShowRow(count, rankList[0], rankList[2], rankList[3], rankList[4], rankList[5]);
            }
        }
        DHNotificationCenter.instance.PostNotification("OnFinisiList", count);

        WWWForm form = new WWWForm();
        string name = TPlayerPrefs.GetString("PlayerName", string.Empty);
        form.AddField("name", name);
        WWW webRequest = new WWW(SingltonBase<DHGlobal>.Instance.GetURL(eURLMode.TIME_ATTACK_LOBBY_MY_LIST), form);
        yield return webRequest;
        if (webRequest.error != null)
        {
            print("There was an error getting the time attack rank: " + webRequest.error);
        }
        else
        {
            string[] myInfo = webRequest.text.Split(':');
            uiMyRank.text = myInfo.Length > 1 ? myInfo[1] : "-";
            uiMyName.text = name;
        }
        webRequest.Dispose();
    }

    void OnShowRow(int iRank, string user_name, string player_lv, string kill_count, string chpter, string nationcode)
    {
        GameObject newGrid = (GameObject)Instantiate(PNGResourceLoader.GetPrefab("UIGrid/InfiteRankElement"), Vector3.zero, Quaternion.identity);
        DHRankListBase row = newGrid.GetComponent<DHRankListBase>();
        row.uirank.text = iRank.ToString();
        row.uiLabelName.text = user_name;
        row.uilabelNo.text = "Lv." + player_lv;
        row.uiKillCount.text = kill_count;
        row.uilabechp.text = chpter;
        row.m_sprNation.spriteName = nationcode;
        row.m_sprShowInfo.GetComponent<LVUIEventListener>().m_OnClickParam = user_name;
        newGrid.transform.parent = m_grid.transform;
        newGrid.transform.localScale = Vector3.one;
        newGrid.transform.localPosition = Vector3.zero;
        newGrid.transform.localRotation = Quaternion.identity;
        newGrid.layer = m_grid.gameObject.layer;
        m_grid.repositionNow = true;
    }
}
