using DefaultNamespace;
using UnityEngine;

/// <summary>
/// Routes the key presses for load and trigger to the revolver.
/// </summary>
public class Roullete : MonoBehaviour
{

    private StartGameTransition startGameTransition;

    private Object pview1;
    private Object pview2;
    private Object pview3;

    private SpinningWheelScript spinningWheelScript;

    public GameObject spinningWheelObject;

    private bool fired = false;

    public Revolver revolver;
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        Debug.Log("Roulette script started");
        spinningWheelScript = spinningWheelObject.GetComponent<SpinningWheelScript>();
        startGameTransition = GetComponent<StartGameTransition>();
        // Overrides any revolver set in the Inspector, so a Revolver component must sit on this
        // same object.
        revolver = GetComponent<Revolver>();
    }

    // Update is called once per frame
    void Update()
    {
        if (InputManager.Instance.LoadPressed)
        {
            revolver.LoadChamber();
        }
        if (InputManager.Instance.SpinChamberPressed)
        {
         
        }
        if (InputManager.Instance.PullTriggerPressed)
        {
            // Holds the result of the last pull.
            fired = revolver.PullTrigger();
        }

    }
}
