using UnityEngine;
using DefaultNamespace;

public class MusicPlayer : MonoBehaviour
{
    BackgroundSound sound;
    // Start is called before the first frame update
    void Start()
    {
        // Needs a BackgroundSound on this same object.
        sound = GetComponent<BackgroundSound>();
        sound.BackgroundMusic();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
