/*
 * Posts Wwise events assigned in the Inspector on this object, so other scripts can start music,
 * ambience and voice cues with one call each. The win and tutorial calls first post a stop event,
 * then the voice line.
 */
using UnityEngine;
using AK.Wwise;
using DefaultNamespace;


public class BackgroundSound : MonoBehaviour
{
    [SerializeField]
    private AK.Wwise.Event _akPlayBackgroundSound;
   
    [SerializeField]
    private AK.Wwise.Event _akStopBackgroundSound;

    [SerializeField]
    private AK.Wwise.Event _akPlayBackgroundMusic;

    [SerializeField]
    private AK.Wwise.Event _akStopBackgroundMusic;

    [SerializeField]
    private AK.Wwise.Event _akPlayerEliminated;

    [SerializeField]
    private AK.Wwise.Event _akPlayerWon;

    [SerializeField]
    private AK.Wwise.Event _aKPTutorial;





    public void BackgroundMusic()
    {
        if(_akPlayBackgroundMusic != null)
        {
            _akPlayBackgroundMusic?.Post(gameObject);
        }
    }


    public void BackgroundSounds()
    {
        if(_akPlayBackgroundSound != null)
        {
            _akPlayBackgroundSound?.Post(gameObject);
        }
    }
    public void BackgroundVoicePE()
    {
        _akPlayerEliminated?.Post(gameObject);
    }


    public void BackgroundVoicePW()
    {
        // Posting the stop event first ends the ambience before the win voice line starts.
        _akStopBackgroundSound?.Post(gameObject);
        _akPlayerWon?.Post(gameObject);
    }

    public void TutorialVoice()
    {
        // The music is stopped before the tutorial voice is posted.
        _akStopBackgroundMusic?.Post(gameObject);
        _aKPTutorial?.Post(gameObject);
    }













}
