/*
 * Runs the revolver of a turn-based game. The Load methods fill Catridge at random positions.
 * PullTrigger and the ShootSelf coroutine fire the chamber at currentChamber, and a live shot
 * lowers a Spieler*Leben counter in Globaldata. Start caches the animators, Sounds,
 * BackgroundSound, StartGameTransition and NextRound that these need, then loads the first round.
 * Update turns input into shots and shop purchases, and calls CheckObTot every frame.
 */
using System.Collections;
using UnityEngine;
using DefaultNamespace;

public class Revolver : MonoBehaviour
{
    /// <summary>
    /// Length of Catridge on each reload; Random.Range with int arguments excludes the upper bound,
    /// so positions run 0 to 5 by default.
    /// </summary>
    public int numberOfChambers = 6;
    private Animator anim;
    private Animator player1anim;
    private Animator player2anim;
    private Animator player3anim;

    public Transform camera;
    private BackgroundSound BackSound;

    
    private Sounds sounds;

    public bool isLoaded = false; //Revolver wird beim Start doch geladen
    public bool isSpinning = false;
    /// <summary>
    /// True where a round sits; each Load method rebuilds it from scratch, so earlier rounds never
    /// carry over.
    /// </summary>
    public bool[] Catridge;

    public bool CurrentChamberLoaded;
    /// <summary>
    /// Advances by one on each empty pull and returns to 0 on every reload.
    /// </summary>
    public int currentChamber = 0;
    /// <summary>
    /// The field initializer reads Globaldata.PlayerCount when the component is created; CheckObTot
    /// lowers it once per removed player.
    /// </summary>
    private int aliveCount = Globaldata.PlayerCount; // Number of alive players

    public GameObject spinningWheelObject;

    private SpinningWheelScript spinningWheelScript;

    private bool alwaysShoot = false;
    private bool shootself = false;

    private DefaultNamespace.NextRound nextRound;

    private StartGameTransition startGameTransition;

    void Start()
    {
       
        // GameObject.Find needs active objects with these exact names present when Start runs; the
        // lookups happen only once.
        player1anim = GameObject.Find("player1anim").GetComponent<Animator>();
        player2anim = GameObject.Find("player2anim").GetComponent<Animator>();
        player3anim = GameObject.Find("player3anim").GetComponent<Animator>();
        anim = GetComponent<Animator>();
        spinningWheelScript = spinningWheelObject.GetComponent<SpinningWheelScript>();
        GameObject sound = GameObject.Find("Noise");
        sounds = sound.GetComponent<Sounds>();
        startGameTransition = GetComponent<StartGameTransition>();
        // This assignment replaces the one above, so the StartGameTransition found in the scene is
        // the one used.
        startGameTransition = FindObjectOfType<StartGameTransition>();

        GameObject BackgroundSound = GameObject.Find("BackgroundNoise");
        BackSound = BackgroundSound.GetComponent<BackgroundSound>();
        nextRound = FindObjectOfType<DefaultNamespace.NextRound>();
        LoadChamber();
    }

    void Update()
    {
        // If shootself key pressed, perform shoot self operation
        if (InputManager.Instance.ShootSelfPressed && !shootself)
        {
            // Set before the coroutine starts, so presses during its waits are ignored.
            shootself = true;
            StartCoroutine(ShootSelf());
        }

        // The pressed and released flags last one frame each, so alwaysShoot holds from key down
        // until key up.
        if (InputManager.Instance.AlwaysShootPressed)
        {
            alwaysShoot = true;

        }
        if(InputManager.Instance.AlwaysShootReleased)
        {
            alwaysShoot = false;
        }
        Debug.DrawRay(camera.position, camera.forward * 100000f, Color.green);


        CheckObTot();


        // Each purchase checks the current player's view name and money, deducts the price and
        // applies the effect; for example, pview2 with 150 pressing H pays 100, keeps 50 and gets
        // a two-round reload.
        if(Input.GetKeyUp(KeyCode.H))
        { 
            if(DefaultNamespace.Globaldata.currentPlayer.name == "pview1" && DefaultNamespace.Globaldata.Spieler1Money>=100)
            {
                DefaultNamespace.Globaldata.Spieler1Money -= 100;
                LoadTwoChambers();  
            }
            if(DefaultNamespace.Globaldata.currentPlayer.name == "pview2" && DefaultNamespace.Globaldata.Spieler2Money>= 100)
            {
                DefaultNamespace.Globaldata.Spieler2Money-=100;
                LoadTwoChambers();
            }
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview3" && DefaultNamespace.Globaldata.Spieler3Money >= 100)
            {
                DefaultNamespace.Globaldata.Spieler3Money -= 100;
                LoadTwoChambers();
            }

        }

        if(Input.GetKeyUp(KeyCode.J))
        {
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview1" && DefaultNamespace.Globaldata.Spieler1Money >= 200)
            {
                DefaultNamespace.Globaldata.Spieler1Money -= 200;
                LoadThreeChambers();
            }
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview2" && DefaultNamespace.Globaldata.Spieler2Money >= 200)
            {
                DefaultNamespace.Globaldata.Spieler2Money -= 200;
                LoadThreeChambers();
            }
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview3" && DefaultNamespace.Globaldata.Spieler3Money >= 200)
            {
                DefaultNamespace.Globaldata.Spieler3Money -= 200;
                LoadThreeChambers();
            }
        }

        // InputManager's default shootself key is also M, so the same keystroke reaches ShootSelf
        // on key down and this purchase on key up.
        if (Input.GetKeyUp(KeyCode.M))
        {
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview1" && DefaultNamespace.Globaldata.Spieler1Money>=300)
            {
                DefaultNamespace.Globaldata.Spieler1Money-=300;
                GainHp();
            }
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview2" && DefaultNamespace.Globaldata.Spieler2Money>=300)
            {
                DefaultNamespace.Globaldata.Spieler2Money-=300;
                GainHp();
            }
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview3" && DefaultNamespace.Globaldata.Spieler3Money>=300)
            {
                DefaultNamespace.Globaldata.Spieler3Money-=300;
                GainHp();
            }
        }



    }

    /// <summary>
    /// Plays the reload and spin sounds, puts one round at a random index and rewinds
    /// currentChamber to 0. Example: if the draw is 3, pulls at chambers 0, 1 and 2 are empty and
    /// the fourth fires.
    /// </summary>
    public void LoadChamber()
    {
        sounds.ReloadRevolver();
        sounds.SpinRevolver();
        isLoaded = true;
        int loadCatridgeInChamber = Random.Range(0, numberOfChambers);
        currentChamber = 0;
        Catridge = new bool[numberOfChambers];
        Catridge[loadCatridgeInChamber] = true;
        Debug.Log(string.Format("Bullet loaded in chamber: {0}", loadCatridgeInChamber));
        // SpinChamber has an empty body, so the random index alone decides the order.
        SpinChamber();

    }

    public void LoadTwoChambers()
    {
        sounds.ReloadRevolver();
        sounds.SpinRevolver();
        isLoaded = true;
        int loadCatridgeInChamber = Random.Range(0, numberOfChambers);
        int loadCatridgeInChamber2 = Random.Range(0, numberOfChambers);
        // Redraws both positions until they differ, so two distinct chambers hold a round; draws
        // of 2 and 2 are rejected, while 4 and 1 are kept.
        while (loadCatridgeInChamber == loadCatridgeInChamber2)
        {
            loadCatridgeInChamber = Random.Range(0, numberOfChambers);
            loadCatridgeInChamber2 = Random.Range(0, numberOfChambers);
        }
        currentChamber = 0;
        Catridge = new bool[numberOfChambers];
        Catridge[loadCatridgeInChamber] = true;
        Catridge[loadCatridgeInChamber2] = true;
        Debug.Log(string.Format("Bullet loaded in chamber: {0}, {1}", loadCatridgeInChamber, loadCatridgeInChamber2));
        SpinChamber();
    }
    public void LoadThreeChambers()
    {
        sounds.ReloadRevolver();
        sounds.SpinRevolver();
        isLoaded = true;
        int loadCatridgeInChamber = Random.Range(0, numberOfChambers);
        int loadCatridgeInChamber2 = Random.Range(0, numberOfChambers);
        int loadCatridgeInChamber3 = Random.Range(0, numberOfChambers);
        // Redraws all three until no two match, giving three distinct loaded chambers.
        while (loadCatridgeInChamber == loadCatridgeInChamber2 || loadCatridgeInChamber == loadCatridgeInChamber3 || loadCatridgeInChamber2 == loadCatridgeInChamber3)
        {
            loadCatridgeInChamber = Random.Range(0, numberOfChambers);
            loadCatridgeInChamber2 = Random.Range(0, numberOfChambers);
            loadCatridgeInChamber3 = Random.Range(0, numberOfChambers);
        }
        currentChamber = 0;
        Catridge = new bool[numberOfChambers];
        Catridge[loadCatridgeInChamber] = true;
        Catridge[loadCatridgeInChamber2] = true;
        Catridge[loadCatridgeInChamber3] = true;
        Debug.Log(string.Format("Bullet loaded in chamber: {0}, {1}, {2}", loadCatridgeInChamber, loadCatridgeInChamber2, loadCatridgeInChamber3));
        SpinChamber();
    }



    public void SpinChamber()
    {
    }


    public void Reset()
    {

    }

    public void HoldTrigger()//cursor
    {
        Debug.Log("Trigger held");


    }


    /// <summary>
    /// Returns true only when a live round fires. While the start transition is running, it does
    /// nothing and returns false.
    /// </summary>
    public bool PullTrigger()
    {
        if (!startGameTransition.isTransitioning)
        {//shooting animation
            // An unloaded revolver clicks blank without passing the turn or moving the chamber.
            if (!isLoaded)
            {
                anim.Play("Armature|ShootBlank");
                sounds.BlankRevolver();
                return false;
            }
            else if ((Catridge[currentChamber] && isLoaded) || alwaysShoot)
            {
                anim.Play("Armature|ShootLive");
                isLoaded = false;
                Debug.Log("Trigger Pulled: Bullet fired");
                sounds.Revolver();
                nextRound.GoNextRound();
                // Raycast hit
                if (Physics.Raycast(camera.position, camera.forward, out RaycastHit hit))
                {
                    
                    // StartCoroutine runs HandleRaycastHit up to its first yield at once, and with
                    // shootself false there is none. So damage and its reload finish before this
                    // LoadChamber, which draws a fresh position again.
                    StartCoroutine(HandleRaycastHit(hit));
                    LoadChamber();
                }
                else
                {
                    LoadChamber();
                }
                return true;
            }
            else
            {                
                nextRound.GoNextRound();
                anim.Play("Armature|ShootBlank");
                sounds.BlankRevolver();
                // An empty pull moves to the next chamber after passing the turn.
                currentChamber += 1;
                Debug.Log("Trigger Pulled: Empty chamber");
                return false;
            }
        }
        return false;
    }


    /// <summary>
    /// The waits let the self-shot animation play before the sound and its effects. On a live
    /// round, the counter lowered depends on the holder: pview1 lowers Spieler3Leben, pview2 lowers
    /// Spieler1Leben and pview3 lowers Spieler2Leben, each only while above zero. An empty chamber
    /// advances currentChamber, passes the turn and spins the wheel.
    /// </summary>
    public System.Collections.IEnumerator ShootSelf()
    {
        if (!isLoaded)
        {
            anim.Play("Armature|ShootSelfBlank");
            yield return new WaitForSeconds(1);
            sounds.BlankRevolver();
        }
        else if ((Catridge[currentChamber] && isLoaded) || alwaysShoot)
        {
            anim.Play("Armature|ShootSelf");
            yield return new WaitForSeconds(1.45f);
            sounds.Revolver();
            nextRound.GoNextRound();
            if (DefaultNamespace.Globaldata.currentPlayer.name == "pview1" && DefaultNamespace.Globaldata.Spieler3Leben > 0)
            {
                DefaultNamespace.Globaldata.Spieler3Leben -= 1;
                player3anim.Play("metarig|TakeDamageAberSoForreal");
                

            }
            else if (DefaultNamespace.Globaldata.currentPlayer.name == "pview2" && DefaultNamespace.Globaldata.Spieler1Leben > 0)
            {
                DefaultNamespace.Globaldata.Spieler1Leben -= 1;
                player1anim.Play("metarig|TakeDamageAberSoForreal");

            }
            else if (DefaultNamespace.Globaldata.currentPlayer.name == "pview3" && DefaultNamespace.Globaldata.Spieler2Leben > 0)
            {
                DefaultNamespace.Globaldata.Spieler2Leben -= 1;
                player2anim.Play("metarig|TakeDamageAberSoForreal");

            }

            LoadChamber();
        }
        else
        {
            nextRound.GoNextRound();
            anim.Play("Armature|ShootSelfBlank");
            yield return new WaitForSeconds(1);
            sounds.BlankRevolver();
            currentChamber += 1;
            spinningWheelScript.SpinWheel();
        }

        // Cleared on every path, so the next shootself press can start a new run.
        shootself = false;
    }

    /// <summary>
    /// Applies a live hit by the collider's tag: player1 to player3 each lose one from their own
    /// counter, and any other tag changes nothing before the reload. The pain sound and damage
    /// animation play only above 1, so a drop from 1 to 0 is left to CheckObTot's death animation.
    /// </summary>
    private System.Collections.IEnumerator HandleRaycastHit(RaycastHit hit)
    {
        Debug.Log(
       "Hit: " + hit.collider.tag + "curentplayer" + DefaultNamespace.Globaldata.currentPlayer);
        // The half-second wait applies only while a ShootSelf run is in progress.
        if (shootself)
        {
            yield return new WaitForSeconds(0.5f);
        }
        if (hit.collider.tag == "player1")
        {
   
            if(DefaultNamespace.Globaldata.Spieler1Leben>1)
            {
                sounds.PlayerPain();
                 player1anim.Play("metarig|TakeDamageAberSoForreal");
            }
            
          
            DefaultNamespace.Globaldata.Spieler1Leben -= 1;
            

        }
        else if (hit.collider.tag == "player2")
        {
            if(DefaultNamespace.Globaldata.Spieler2Leben>1)
            {
                sounds.PlayerPain();
                player2anim.Play("metarig|TakeDamageAberSoForreal");
            }
           
            DefaultNamespace.Globaldata.Spieler2Leben -= 1;

        }
        else if (hit.collider.tag == "player3")
        {
            if(DefaultNamespace.Globaldata.Spieler3Leben>1)
            {
                sounds.PlayerPain();
                 player3anim.Play("metarig|TakeDamageAberSoForreal");
            }
           
           

            DefaultNamespace.Globaldata.Spieler3Leben -= 1;

        }
        LoadChamber();
    }

    /// <summary>
    /// Handles each player once: the counter must be exactly 0 and the scene object must still
    /// exist, and Destroy removes that object so later frames skip it. When aliveCount reaches 1,
    /// it is set to 0, so the win cue is posted once; with PlayerCount 3, two removals trigger it.
    /// </summary>
    void CheckObTot()
    {

        GameObject p1 = GameObject.Find("player1");
        GameObject p2 = GameObject.Find("player2");
        GameObject p3 = GameObject.Find("player3");

        if (DefaultNamespace.Globaldata.Spieler1Leben == 0 && p1 != null)
        {
            BackSound.BackgroundVoicePE();
            Destroy(p1);
            aliveCount -= 1;
            player1anim.Play("metarig|Die");

        }
        if (DefaultNamespace.Globaldata.Spieler2Leben == 0 && p2 != null) 
        {
            BackSound.BackgroundVoicePE();
            Destroy(p2);
            aliveCount -= 1;
            player2anim.Play("metarig|Die");
        }
        if (DefaultNamespace.Globaldata.Spieler3Leben == 0 && p3 != null)
        {
            BackSound.BackgroundVoicePE();
            Destroy(p3);
            player3anim.Play("metarig|Die");

            aliveCount -= 1;
        }

        if (aliveCount == 1)
        {
            aliveCount = 0;
            BackSound.BackgroundVoicePW();

        }
    }

    /// <summary>
    /// Resets Globaldata for a new match: leben to 5, each counter copied from it, each player's
    /// money to 100, currentChamber to 0 and atShop off. This component's own fields, such as
    /// aliveCount, stay unchanged.
    /// </summary>
    public void Win()
    {
        
        Globaldata.leben = 5;
        Globaldata.Spieler1Leben = Globaldata.leben;
        Globaldata.Spieler2Leben = Globaldata.leben;
        Globaldata.Spieler3Leben = Globaldata.leben;
       
        Globaldata.Spieler1Money = 100;
        Globaldata.Spieler2Money = 100;
        Globaldata.Spieler3Money	= 100;

        
        Globaldata.currentChamber = 0;
        Globaldata.atShop = false;
    }

    /// <summary>
    /// Adds one to the counter of whichever view currentPlayer is, and only logs for any other
    /// name; Update charges 300 before calling it.
    /// </summary>
    public void GainHp()
    {
        Debug.Log(Globaldata.currentPlayer);
        Debug.Log(Globaldata.currentPlayer.transform.position);
        Debug.Log(Globaldata.currentPlayer.name);
        if (Globaldata.currentPlayer.name == "pview1")
        {
            Globaldata.Spieler1Leben++;
            Debug.Log("Player 1 healed by one Hp");

        }
        else if (Globaldata.currentPlayer.name == "pview2")
        {
            Globaldata.Spieler2Leben++;
            Debug.Log("Player 2 healed by one Hp");

        }
        else if (Globaldata.currentPlayer.name == "pview3")
        {
            Globaldata.Spieler3Leben++;
            Debug.Log("Player 3 healed by one Hp");

        }
        else
            Debug.Log("No Player found!");

    }
}
