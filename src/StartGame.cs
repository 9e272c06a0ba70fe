/*
 * Runs the start menu. Start looks up shared scene objects by name, stores them in Globaldata, and
 * records the main camera pose and the player camera pose as the two ends of the opening pan. The
 * start button hands those poses to StartGameTransition. Update also replays background sounds
 * every 30 seconds and lets T play a tutorial voice that pushes that timer back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DefaultNamespace;

public class StartGame : MonoBehaviour
{
    public GameObject startMenuCanvas; // Reference to the start menu canvas
    public GameObject gameplayCanvas; // Reference to the gameplay UI canvas
    
    public Camera mainCamera;
    public Camera playerCamera;
    
    public Vector3 startPos;
    public Vector3 endPos;
    public Quaternion startRot;
    public Quaternion endRot; 

    private bool tutorialPlaying;
    
    private BackgroundSound BackSound;

    private Sounds sound;

    float targetTime = 30.0f;
    
    
    // Start is called before the first frame update
    void Start()
    {
        GameObject noiseObject = GameObject.Find("Noise");
        
        sound = noiseObject.GetComponent<Sounds>();
        Globaldata.currentPlayer = GameObject.Find("pview1");
        Debug.Log(Globaldata.currentPlayer.name);

        GameObject BackObject = GameObject.Find("BackgroundNoise");
        
        BackSound = BackObject.GetComponent<BackgroundSound>();
        
        
        // Globaldata.players must already hold at least three slots; they are filled by GameObject
        // name.
        Globaldata.players[0] = GameObject.Find("player1");
        Globaldata.players[1] = GameObject.Find("player2");
        Globaldata.players[2] = GameObject.Find("player3");

        mainCamera.gameObject.SetActive(true);
        
        //Saving start and end positions aswell as roations
        startPos = mainCamera.transform.position;
        startRot = mainCamera.transform.rotation;

        endPos = playerCamera.transform.position;
        endRot = playerCamera.transform.rotation;
        
    }

    // Update is called once per frame
    void Update()
    {

        targetTime -= Time.deltaTime;

        if (targetTime < 0.0f)
        {
            BackSound.BackgroundSounds();
            // Reset to a full 30 rather than carried over, so the frame's overshoot below zero is
            // dropped.
            targetTime = 30.0f;
        }

        // The tutorialPlaying flag keeps T from restarting the tutorial while it plays.
        if (!tutorialPlaying && Input.GetKeyDown(KeyCode.T))
        {
            StartCoroutine(PlayTutorial());
        }
       
    }
    
    public void OnStartButtonClicked()
    {
        // Disable the start menu canvas
        startMenuCanvas.SetActive(false);
        
        // Finds the first active StartGameTransition in the scene, which ignores the request if a
        // pan is already running.
        FindObjectOfType<StartGameTransition>().StartGame(startPos, endPos, startRot, endRot);

    }
    
    private IEnumerator PlayTutorial()
    {
        tutorialPlaying = true;

        // Pushes the background timer past the tutorial. With 10 seconds left it becomes 70, so no
        // background sound plays during the 60.5 seconds of waiting below.
        targetTime += 60.0f;
        
        yield return new WaitForSeconds(0.5f);
        BackSound.TutorialVoice();
        
        yield return new WaitForSeconds(60);
        BackSound.BackgroundMusic();
        
        tutorialPlaying = false;
    }
    
    
    public void OnExitButtonClicked()
    {   
        Application.Quit();
    }
    
    public void OnOptionsButtonClick()
    {
        startMenuCanvas.SetActive(false);

        
    }

    public void TriggerButton()
    {
        sound.TriggerUI();
    }
    
    public void UIClickedButton()
    {
        sound.ClickedUI();
    }
}
