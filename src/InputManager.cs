/*
 * Samples a set of configurable keys once per frame into read-only flags, which gameplay scripts
 * such as Revolver and Roullete read through InputManager.Instance. Awake keeps the first instance
 * as the shared one and destroys the GameObject of any later duplicate. Each Pressed flag is true
 * only in the frame its key went down, and AlwaysShootReleased only in the frame it came up.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
    public static InputManager Instance;

    [SerializeField] public KeyCode spinWheelKey = KeyCode.P;
    [SerializeField] public KeyCode loadKey = KeyCode.R;
    [SerializeField] public KeyCode spinChamberKey = KeyCode.S;
    [SerializeField] public KeyCode pullTriggerKey = KeyCode.F;
    [SerializeField] public KeyCode alwaysshootKey = KeyCode.LeftShift;
    [SerializeField] public KeyCode endRound = KeyCode.Space;
    /// <summary>
    /// Shop and spinChamberKey both default to S, so one press sets ShopPressed and
    /// SpinChamberPressed in the same frame.
    /// </summary>
    [SerializeField] public KeyCode Shop = KeyCode.S;
    [SerializeField] public KeyCode GoNextRound = KeyCode.N;
    [SerializeField] public KeyCode shootself = KeyCode.M;



    // Exposed properties for input state
    public bool SpinWheelPressed { get; private set; }
    public bool LoadPressed { get; private set; }
    public bool SpinChamberPressed { get; private set; }
    public bool PullTriggerPressed { get; private set; }
    public bool AlwaysShootPressed { get; private set; }
    public bool AlwaysShootReleased { get; private set; }
    public bool EndRoundPressed { get; private set; }
    public bool ShopPressed { get; private set; }
    public bool GoNextRoundPressed { get; private set; }

    public bool ShootSelfPressed { get; private set; }
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        if (Instance == null)
        {
            Debug.LogError("InputManager.Instance is null");
            return;
        }
        // Update input states
        EndRoundPressed = Input.GetKeyDown(endRound);
        AlwaysShootReleased = Input.GetKeyUp(alwaysshootKey);
        AlwaysShootPressed = Input.GetKeyDown(alwaysshootKey);
        SpinWheelPressed = Input.GetKeyDown(spinWheelKey);
        LoadPressed = Input.GetKeyDown(loadKey);
        SpinChamberPressed = Input.GetKeyDown(spinChamberKey);
        PullTriggerPressed = Input.GetKeyDown(pullTriggerKey);
        ShopPressed = Input.GetKeyDown(Shop);
        GoNextRoundPressed = Input.GetKeyDown(GoNextRound);
        ShootSelfPressed = Input.GetKeyDown(shootself);
       

    }
}
