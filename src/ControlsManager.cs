/*
 * Toggles the ControlObject1 panel with Escape, and behaves differently before and after
 * StartGame. Before the game starts, opening the panel hides every object in buttons and closing
 * it shows them again. Afterwards, Escape only toggles the panel. StartGame switches the mode,
 * hides the panel, clears both toggle flags and shows the three name objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlsManager : MonoBehaviour
{
    public GameObject ControlObject1;
    /// <summary>
    /// isActive1 tracks the panel before the game starts and isActive2 tracks it afterwards; each
    /// mode reads and writes only its own flag.
    /// </summary>
    bool isActive1 = false;
    bool isActive2 = false;
    public bool gameStarted = false;
    public List<GameObject> buttons = new List<GameObject>();

    public GameObject P1Name;
    public GameObject P2Name;
    public GameObject P3Name;




    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (gameStarted == true)
        {
            if (isActive2 == false && Input.GetKeyDown(KeyCode.Escape))
        {
            ControlObject1.SetActive(true);
            isActive2 = true;
            }
            
        else if (isActive2 == true && Input.GetKeyDown(KeyCode.Escape))
        {
            ControlObject1.SetActive(false);
            isActive2 = false;
            }
        }
        if (gameStarted == false)
        {
            if (isActive1 == false && Input.GetKeyDown(KeyCode.Escape))
            {
                ControlObject1.SetActive(true);
                isActive1 = true;
                for (int i = 0; i < buttons.Count; i++)
                {
                    buttons[i].SetActive(false);
                }
            }

            else if (isActive1 == true && Input.GetKeyDown(KeyCode.Escape))
            {
                ControlObject1.SetActive(false);
                isActive1 = false;
                for (int i = 0; i < buttons.Count; i++)
                {
                    buttons[i].SetActive(true);
                }
            }
        }

    }
    public void StartGame()
    {
        gameStarted = true;
        ControlObject1.SetActive(false);
        // With both flags cleared and the panel hidden, the first Escape after starting always
        // opens the panel.
        isActive1 = false;
        isActive2 = false;
        P1Name.SetActive(true);
        P2Name.SetActive(true);
        P3Name.SetActive(true);

    }
}
