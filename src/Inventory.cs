/*
 * Keeps a list of item GameObjects for each player, keyed by player name. Start adds entries named
 * "Player 1" to "Player 3". addItem and removeItem find a player by exact name and return false
 * when no entry matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inventory : MonoBehaviour
{
    /// <summary>
    /// Start appends to this list, so any entries set in the Inspector stay ahead of the three it
    /// adds.
    /// </summary>
    public List<PlayerInventory> players = new List<PlayerInventory>();
    private int currentPlayerIndex = 0;

    [System.Serializable]
    public class PlayerInventory
    {
     public string playerName;
     public List<GameObject> items;
    }

    // Start is called before the first frame update
    void Start()
    {

      players.Add(new PlayerInventory { playerName = "Player 1", items = new List<GameObject>() });
      players.Add(new PlayerInventory { playerName = "Player 2", items = new List<GameObject>() });
      players.Add(new PlayerInventory { playerName = "Player 3", items = new List<GameObject>() });

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public bool addItem(string playerName, GameObject item)
    {
        // Find returns the first entry with this name, so a later entry with the same name is
        // never reached.
        PlayerInventory player = players.Find(x => x.playerName == playerName);
        if(player != null)
        {
        player.items.Add(item);
        Debug.Log(string.Format("{0} added from {1}'s inventory.", item, player.playerName));
        return true;

        }
        return false;
    }

    public bool removeItem(string playerName, GameObject item)
    {
       PlayerInventory player = players.Find(x => x.playerName == playerName);
        // Also returns false when the item isn't held; Remove deletes only the first copy of an
        // item that was added twice.
        if(player != null && player.items.Contains(item))
        {
            player.items.Remove(item);
            Debug.Log(string.Format("{0} removed from {1}'s inventory.", item, player.playerName));
            return true;
        }

            return false;
    }
}
