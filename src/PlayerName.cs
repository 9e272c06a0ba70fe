/*
 * Each frame, writes one player's lives and money from Globaldata into this object's
 * TextMeshProUGUI, choosing the fields by playerNumber.
 */
using DefaultNamespace;
using TMPro;
using UnityEngine;

public class PlayerName : MonoBehaviour
{
    TextMeshProUGUI PLives;

    public int playerNumber; // Set this in the Inspector for each text object
    public bool isText;
    void Start()
    {
        // PLives is fetched only when isText is set, and Update reads it under the same flag.
        if (isText)

        {
            PLives = GetComponent<TextMeshProUGUI>();
        }
    }

    void Update()
    {
        if (isText)
        {
            // A playerNumber outside 1 to 3 leaves the text unchanged.
            if (playerNumber == 1)
            {
                PLives.text = $"P1 Lives: {Globaldata.Spieler1Leben}\n P1 Money: {Globaldata.Spieler1Money}";
            }
            else if (playerNumber == 2)
            {
                PLives.text = $"P2 Lives: {Globaldata.Spieler2Leben}\n P2 Money: {Globaldata.Spieler2Money}";
            }
            else if (playerNumber == 3)
            {
                PLives.text = $"P3 Lives: {Globaldata.Spieler3Leben}\n P3 Money: {Globaldata.Spieler3Money}";
            }
        }
    }
}
