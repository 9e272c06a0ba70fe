using UnityEngine;
using DefaultNamespace;

public class MusicPlayer : MonoBehaviour
{
    BackgroundSound sound;
    // Start is called before the first frame update
    void Start()
    {
        GameObject noise = GameObject.Find("BackgroundNoise");
        // Needs a BackgroundSound on this same object; the found "BackgroundNoise" object is not
        // used.
        sound = GetComponent<BackgroundSound>();
        sound.BackgroundMusic();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
