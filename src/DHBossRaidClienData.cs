/*
 * Declares only empty Start and Update methods and holds no data.
 */
using UnityEngine;

public class DHBossRaidClienData
{
    void Start()
    {
	
    }
	
    void Update()
    {
	
    }
}
