/*
 * Gives gameplay and UI scripts one place to trigger Wwise audio: each public method posts one
 * Wwise event on this GameObject. The methods that take a value first set an RTPC, so the event
 * starts with that value. Other scripts find this component on the object named Noise and call it
 * directly. Looping sounds come in start and stop pairs, and the wheel sound keeps a flag so a
 * caller that runs every frame posts it only once per spin.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{
    [SerializeField] private AK.Wwise.Event RevolverShoot, RevolverBlank, RevolverReload,RevolverSpin, ChangingPlayer,
        Pain, UiClicked, UITriggered, SpinningWheel, StopSpinningWheel;

    [SerializeField] private AK.Wwise.RTPC Wheeler;


    [SerializeField] private AK.Wwise.Event Player1Breathing;

    [SerializeField] private AK.Wwise.RTPC _akPHBreathingOne;
    [SerializeField] private AK.Wwise.Event StopPlayer1Breathing;

    [SerializeField] private AK.Wwise.Event Player2Breathing;

    [SerializeField] private AK.Wwise.RTPC _akPHBreathingTwo;
    [SerializeField] private AK.Wwise.Event StopPlayer2Breathing;

    [SerializeField] private AK.Wwise.Event Player3Breathing;

    [SerializeField] private AK.Wwise.RTPC _akPHBreathingThree;
    [SerializeField] private AK.Wwise.Event StopPlayer3Breathing;

    [SerializeField] private AK.Wwise.Event PlayerHeartBeat;

    [SerializeField] private AK.Wwise.RTPC _akPHBreathing;

    [SerializeField] private AK.Wwise.Event StopPlayerHeartBeat;



    /// <summary>
    /// Set by the first SpinnerWheel call of a spin and cleared only by StopSpinnerWheel.
    /// </summary>
    private bool wheelSoundPlaying = false;

    void Start()
    {

    }

    void Update()
    {
    }


    public void Revolver()
    {
        // The ?. operator skips the post when the event field is null, and every posting method
        // here uses it the same way.
        RevolverShoot?.Post(gameObject);
    }

    public void BlankRevolver()
    {
        RevolverBlank?.Post(gameObject);
    }

    public void ReloadRevolver()
    {
        RevolverReload?.Post(gameObject);
    }
    
    public void SpinRevolver()
    {
        RevolverSpin?.Post(gameObject);
    }

    public void PlayerPain()
    {
        Pain?.Post(gameObject);
    }

    public void ClickedUI()
    {
        UiClicked?.Post(gameObject);
    }

    public void TriggerUI()
    {
        UITriggered?.Post(gameObject);
    }

    /// <summary>
    /// Posts the same event as PlayerOneBreathing but leaves the _akPHBreathingOne RTPC at its last
    /// value.
    /// </summary>
    public void BreathingOne()
    {
        Player1Breathing?.Post(gameObject);
    }

    public void BreathingTwo()
    {
        Player2Breathing?.Post(gameObject);
    }

    public void BreathingThree()
    {
        Player3Breathing?.Post(gameObject);
    }

    public void HeartBeat(float healthRatio)
    {
        // healthRatio goes to the _akPHBreathing RTPC before the heartbeat event is posted, so the
        // event starts with the current value.
        _akPHBreathing.SetValue(gameObject, healthRatio);

        PlayerHeartBeat?.Post(gameObject);
    }

    public void StopHeartBeat()
    {
        StopPlayerHeartBeat?.Post(gameObject);
    }

    public void PlayerOneBreathing(float breathRatio)
    {
        
        // Each player's breathing has its own RTPC, and each is set before its event is posted.
        _akPHBreathingOne.SetValue(gameObject, breathRatio);
        
        Player1Breathing?.Post(gameObject);
    }

    public void Stop1PlayerBreathing()
    {
        StopPlayer1Breathing?.Post(gameObject);
    }

    public void PlayerTwoBreathing(float breathRatio)
    {
        _akPHBreathingTwo.SetValue(gameObject, breathRatio);

        Player2Breathing?.Post(gameObject);
    }

    public void Stop2PlayerBreathing()
    {
        StopPlayer2Breathing?.Post(gameObject);
    }

    public void PlayerThreeBreathing(float breathRatio)
    {
        _akPHBreathingThree.SetValue(gameObject, breathRatio);

        Player3Breathing?.Post(gameObject);
    }

    public void Stop3PlayerBreathing()
    {
        StopPlayer3Breathing?.Post(gameObject);
    }

    /// <summary>
    /// Called every frame while the wheel turns: the speed RTPC updates each call, but the spin
    /// sound is posted only once until StopSpinnerWheel resets the flag.
    /// </summary>
    public void SpinnerWheel(float speed)
    {
        Wheeler.SetValue(gameObject, speed);

        if (wheelSoundPlaying == false)
        {
            wheelSoundPlaying = true;
            SpinningWheel?.Post(gameObject);
        }
    }

    public void StopSpinnerWheel()
    {
        // Cleared before the stop event so that the next SpinnerWheel call posts the spin sound
        // again.
        wheelSoundPlaying = false;
        StopSpinningWheel?.Post(gameObject);
    }

    public void PlayerChange()
    {
        ChangingPlayer?.Post(gameObject);

    }
}
