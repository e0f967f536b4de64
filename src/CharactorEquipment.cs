/*
 * Pairs a player id with the parts items attached to it. Each instance starts with its own empty
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharactorEquipment
{
    public eID eidPlayer;
    public List<PartsItem> Attached_PartsItem = new List<PartsItem>();
    public CharactorEquipment(eID InPlayer)
    {
        this.eidPlayer = InPlayer;
    }
}
