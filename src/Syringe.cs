/*
 * Item that restores one life point to the player it is used on, chosen by GameObject name, with
 * lives capped at 5.
 */
using DefaultNamespace;
using UnityEngine;

public class Syringe : Items
{
    public override string ItemName => "Syringe";
    public override string Description => "heals the player by 1hp";

    public override void Use(GameObject player)
    {
        switch (player.name)
        {
            case "player1":
                // Mathf.Min caps the result: 3 becomes 4, but 5 stays 5.
                Globaldata.Spieler1Leben = Mathf.Min(Globaldata.Spieler1Leben + 1, 5);
                break;
            case "player2":
                Globaldata.Spieler2Leben = Mathf.Min(Globaldata.Spieler2Leben + 1, 5);
                break;
            case "player3":
                Globaldata.Spieler3Leben = Mathf.Min(Globaldata.Spieler3Leben + 1, 5);
                break;
            default:
                Debug.LogError("player not found yayayayayayayayaya");
                // Returns early so the success log below runs only for a known player.
                return;
        }
        
        Debug.Log(player.name + " was healed by 1hp");
    }
}
