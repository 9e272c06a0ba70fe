/*
 * Static game state shared across scripts: the seat count, each seat's lives and money, the
 * current chamber, the current player and position, the seat array, and a shop flag.
 */
using UnityEngine;

namespace DefaultNamespace
{
    public static class Globaldata
    {
        /// <summary>
        /// Seat count the turn order is built around; NextRound has one branch for each of three
        /// seats.
        /// </summary>
        public static int PlayerCount { get; set; } = 3;
        /// <summary>
        /// Static initializers run in textual order, so this stays above the three life properties
        /// that copy it; each seat starts with 5 lives.
        /// </summary>
        public static int leben = 5;
        public static int Spieler1Leben { get; set; } =leben;
        public static int Spieler2Leben { get; set; } =leben;
        public static int Spieler3Leben { get; set; } =leben;
        public static int Spieler1Money { get; set; } = 100;
        public static int Spieler2Money { get; set; } = 100;
        public static int Spieler3Money { get; set; } = 100;
        public static int currentChamber { get; set; } = 0;
        public static GameObject currentPlayer { get; set; }= null;
        public static Transform currentpos { get; set; } = null;
        /// <summary>
        /// Sized from PlayerCount once, when the class initializes; changing PlayerCount later does
        /// not resize it.
        /// </summary>
        public static GameObject[] players = new GameObject[PlayerCount];
        
        public static bool atShop = false;
        
    }
    
}
