/*
 * Swaps the menu between a credits view and its normal objects. OpenCredits hides every object in
 * objList and the mini controls and shows the credits with a close button; CloseCredits undoes
 * each change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class CreditScript : MonoBehaviour
{
    public GameObject Credits;
    public GameObject CloseButton;
    public GameObject MiniControls;
    public List<GameObject> objList = new List<GameObject>();

    public void OpenCredits()
    {
        for (int i = 0; i < objList.Count; i++)
        {
            objList[i].SetActive(false);
        }

        Credits.SetActive(true);
        CloseButton.SetActive(true);
        MiniControls.SetActive(false);

    }
    public void CloseCredits()
    {
        for (int i = 0; i < objList.Count; i++)
        {
            objList[i].SetActive(true);
        }

        Credits.SetActive(false);
        CloseButton.SetActive(false);
        MiniControls.SetActive(true);

    }
    public void OpenControls()
    {
        // The credits and close button are hidden inside the loop, so with an empty objList they
        // stay as they were.
        for (int i = 0; i < objList.Count; i++)
        {
            objList[i].SetActive(true);
            Credits.SetActive(false);
            CloseButton.SetActive(false);

        }

    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
