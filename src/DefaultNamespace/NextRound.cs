/*
 * Passes the turn to the next seat that still has lives when the next-round input fires. It swaps
 * the heartbeat and breathing sounds to that seat, pans the camera there through
 * StartGameTransition, and records the seat in Globaldata. Update only acts while no camera move
 * or transition is running, and GoNextRound raises the transition flag itself, so each turn change
 * waits for that flag to clear. GoNextRoundLogik picks a player from the camera's current position
 * and slides the camera there, holding isMoving until the camera arrives.
 */
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using JetBrains.Annotations;
using UnityEngine;

namespace DefaultNamespace
{
    public class NextRound : MonoBehaviour
    {
        /// <summary>
        /// Looked up in Start from the scene object named "Noise"; that object must carry a Sounds
        /// component.
        /// </summary>
        private Sounds sound;
        [SerializeField]private Transform _camera; //Camera
        [SerializeField] public List<Transform> players; //positionen der Spieler
        [SerializeField] private GameObject player1;
        [SerializeField] private GameObject player2;
        [SerializeField] private GameObject player3;
        /// <summary>
        /// Zero-based seat index; starting at 0 means the first call moves to index 1, player2, if
        /// that seat is alive.
        /// </summary>
        public int currentPlayerIndex = 0;
        /// <summary>
        /// Set by GoNextRoundLogik and cleared when MoveCameraToPlayer arrives; while true, Update
        /// ignores the input.
        /// </summary>
        private bool isMoving; // Da Kameraschwenk noch nicht flu?ssig
        private StartGameTransition startGameTransition;


        // Start is called before the first frame update
        void Start()
        {
            // StartGameTransition must sit on the same GameObject, since Update and GoNextRound
            // use it without a null check.
            startGameTransition = GetComponent<StartGameTransition>();
            GameObject geraeuschevent = GameObject.Find("Noise");
            sound = geraeuschevent.GetComponent<Sounds>();
        }

        // Update is called once per frame
        void Update()
        {
            // All three conditions must hold: the input was pressed, no camera move is running,
            // and no transition is running.
            if (InputManager.Instance.GoNextRoundPressed && !isMoving && !startGameTransition.isTransitioning) 
            {
                GoNextRound(); //Nach jedem Schuss erh?lt es den linken Nachbarn den Startpunkt
            }
            
        }

        public void GoNextRound()
        {
            sound.PlayerChange();
            // Raised before the seat search, so further presses are ignored until isTransitioning
            // is cleared again.
            startGameTransition.isTransitioning = true;
  
            // The loop ends through a break once a seat with lives above zero is found, or after
            // one step when no seat has lives left.
            do
            {
                // Wraps around the seats. With 3 seats, index 2 becomes (2+1)%3 = 0, which is
                // player1. If that seat has no lives, the next pass tries index 1.
                currentPlayerIndex = (currentPlayerIndex+1)%Globaldata.PlayerCount;
            
                // Each branch pans from the seat just before it in order, here player3 to player1,
                // even if the seat before it was skipped as dead.
                if (currentPlayerIndex == 0 && Globaldata.Spieler1Leben > 0)
                {
                    // Stops the running heartbeat before starting one for this seat's lives. The
                    // other two seats' breathing is also stopped.
                    sound.StopHeartBeat();
                    sound.HeartBeat(Globaldata.Spieler1Leben);
                    sound.Stop2PlayerBreathing();
                    sound.Stop3PlayerBreathing();
                    sound.PlayerOneBreathing(Globaldata.Spieler1Leben);
                    Debug.Log("Calling HeartBeat with: " + Globaldata.Spieler1Leben);
                    StartCoroutine(startGameTransition.PanPlayerCamera(player3.transform.position, player1.transform.position, player3.transform.rotation, player1.transform.rotation));
                    Globaldata.currentPlayer = player1;
                    // Stores the chosen player in the shared array at its seat index.
                    Globaldata.players[currentPlayerIndex] = player1;
                    break; // Geht zu Spieler 1
                }
                else if (currentPlayerIndex == 1 && Globaldata.Spieler2Leben > 0)
                {
                    sound.StopHeartBeat();
                    sound.HeartBeat(Globaldata.Spieler2Leben);
                    sound.Stop1PlayerBreathing();
                    sound.Stop3PlayerBreathing();
                    sound.PlayerTwoBreathing(Globaldata.Spieler2Leben);
                    Debug.Log("Calling HeartBeat with: " + Globaldata.Spieler2Leben);
                    StartCoroutine(startGameTransition.PanPlayerCamera(player1.transform.position, player2.transform.position, player1.transform.rotation, player2.transform.rotation));
                    Globaldata.currentPlayer = player2;
                    Globaldata.players[currentPlayerIndex] = player2;
                    break; // Geht zu Spieler 2
                }
                else if (currentPlayerIndex == 2 && Globaldata.Spieler3Leben > 0 )
                {
                    sound.StopHeartBeat();
                    sound.HeartBeat(Globaldata.Spieler3Leben);
                    sound.Stop1PlayerBreathing();
                    sound.Stop2PlayerBreathing();
                    sound.PlayerThreeBreathing(Globaldata.Spieler3Leben);
                    Debug.Log("Calling HeartBeat with: " + Globaldata.Spieler3Leben);
                    StartCoroutine(startGameTransition.PanPlayerCamera(player2.transform.position, player3.transform.position, player2.transform.rotation, player3.transform.rotation));
                    Globaldata.currentPlayer = player3;
                    Globaldata.players[currentPlayerIndex] = player3;
                    break; // Geht zu Spieler 3
                }
            } while (Globaldata.Spieler1Leben > 0 || Globaldata.Spieler2Leben > 0 || Globaldata.Spieler3Leben > 0);
            
            Debug.Log(Globaldata.currentPlayer);
            // Globaldata.currentpos must already be assigned, because its position and rotation
            // are read here.
            Debug.Log(Globaldata.currentpos.position);
            Debug.Log(Globaldata.currentpos.rotation);
            Debug.Log($" current {Globaldata.currentPlayer.transform.rotation}");
           
        }
        /// <summary>
        /// Picks the target player by checking the camera's x and z against fixed ranges around
        /// each seat. It raises isMoving before starting the slide.
        /// </summary>
        void GoNextRoundLogik()
        {
            
            isMoving = true;// Kameraschwankung fehlerfrei
            //Vom GunMan acht seine position 
            if (_camera.position.x <= -7 && _camera.position.x >= -9 && _camera.position.z <=-14 && _camera.position.z >=16)// Player 1 -8, -14.6, 16.8 Also Player 1 
            {
                StartCoroutine(MoveCameraToPlayer(player1.transform));
                return;
            }
            else if (_camera.position.x <= -11 && _camera.position.x >= -13 && _camera.position.z >=-6 && _camera.position.z >=-8) // Player 2 position -12, -6.92, -7.5// Also player 2
            {
                StartCoroutine(MoveCameraToPlayer(player2.transform));
                return;
            }
            else if(_camera.position.x >=-2 && _camera.position.x >=-4 && _camera.position.z >=-6 && _camera.position.z >=-8) // Player 3 Position -3.3, -6.92, -7.5 // Also Player 3 
            {
                StartCoroutine(MoveCameraToPlayer(player3.transform));
                return;
            }
            else
            {
                // Reached when the camera lies in none of the three ranges; no move is started.
                Debug.Log("Kein Spieler gefunden");
            }
        }

        /// <summary>
        /// Moves only the camera's position, not its rotation, at 1.5 units per second. For
        /// example, a 3-unit gap at 60 frames per second moves 0.025 each frame and takes about 2
        /// seconds.
        /// </summary>
        private IEnumerator MoveCameraToPlayer(Transform targetPlayer)
        {
            float moveSpeed = 1.5f;
            // Stops within 0.1 units rather than at an exact match, since floating-point steps may
            // never land exactly on the target.
            while (Vector3.Distance(_camera.position, targetPlayer.position) > 0.1f) // Abstand kleine toleranz
            {
                // Bewegung an den anderen Spieler 
                _camera.position = Vector3.MoveTowards(_camera.position, targetPlayer.position, moveSpeed * Time.deltaTime);
                yield return null; // Wartet bis zum n?chsten Frame
            }

            // Reached only after arrival, so Update accepts the next-round input again from the
            // following frame.
            isMoving = false; // Man kann mit der Kammer rotieren 
        }
        
    }
}
