/*
 * Spins a wheel with a random start speed and deceleration, then turns its final angle into a
 * section index. The prize for that index is added to a player's money in Globaldata. SpinWheel
 * picks the speeds and starts SpinWheelCoroutine, which rotates the transform each frame, feeds
 * the speed to the Sounds wheel RTPC and stops the wheel sound at the end.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using DefaultNamespace;
using Random = UnityEngine.Random;

public class SpinningWheelScript : MonoBehaviour
{
    private Sounds sound;
    public string[] sectionLabels;
    public int sectionIndex;
    public Inventory inventory;
    
    private bool isSpinning;
    public float spinSpeed = 500f;
    public float deceleration = 200f;
    public int numberOfSections = 12;
    private float currentSpeed;
    
    public int[] prizes;

    void Start()
    {
        
        // Replaces any inspector array with one slot per section. prizes is not resized and needs
        // an entry for every index below numberOfSections.
        sectionLabels = new string[numberOfSections];
        Debug.Log($"Wheel has {numberOfSections} sections");
        
        
        GameObject noiseObject = GameObject.Find("Noise");
        
        sound = noiseObject.GetComponent<Sounds>();
    }

    void Update()
    {
        
    }

    public int SpinWheel()
    {
        // Integer arguments give an int from 200 to 699, and the deceleration below likewise lies
        // from 100 to 199.
        spinSpeed = Random.Range(200, 700);
        deceleration = Random.Range(100, 200);
        Debug.Log($"Spinning wheel at speed: {spinSpeed} with deceleration: {deceleration}");
        isSpinning = true;
        
        // start the wheel at max speed
        currentSpeed = spinSpeed;
        
        StartCoroutine(SpinWheelCoroutine());

        // Returns sectionIndex as it stands at this call; the coroutine assigns the new index on a
        // later frame, once the speed reaches zero.
        return sectionIndex;
        
    }
    
    public void Test()
    {
        Debug.Log("Test");
    }

    public IEnumerator SpinWheelCoroutine()
    {
        // Speed falls linearly, so a spin lasts spinSpeed / deceleration seconds, for example 500
        // / 200 = 2.5 seconds.
        while (isSpinning)
        {
            // Apply rotation to the wheel
            transform.Rotate(Vector3.forward, currentSpeed * Time.deltaTime);

            // Reduce the current speed to simulate friction
            currentSpeed -= deceleration * Time.deltaTime;

            sound.SpinnerWheel(currentSpeed);
            
            // Stop the wheel when it reaches zero speed
            if (currentSpeed <= 0)
            {
                isSpinning = false;
                currentSpeed = 0;
                Debug.Log("Wheel stopped spinning");

                float segmentAngle = 360f / numberOfSections;
                float denominator = 10f;
                float roundedAngle = Mathf.Round(transform.eulerAngles.y / denominator) * denominator;

                // The angle is first rounded to the nearest 10 degrees. With 12 sections each
                // spans 30 degrees, so 47 rounds to 50 and gives index 1, while 357 rounds to 360
                // and the modulo wraps 12 to 0.
                sectionIndex = Mathf.FloorToInt(roundedAngle / segmentAngle) % numberOfSections;

                sectionLabels[sectionIndex] = sectionIndex.ToString();

                Debug.Log($"Section label: {sectionLabels[sectionIndex]}; Rounded angle: {roundedAngle}; Final angle: {transform.eulerAngles.y}; prize {prizes[sectionIndex]}");

                // pview1 credits Spieler3Money, pview2 credits Spieler1Money and pview3 credits
                // Spieler2Money; any other name credits nobody.
                if (Globaldata.currentPlayer.name == "pview1")
                {
                    Globaldata.Spieler3Money += prizes[sectionIndex];
                }
                
                else if (Globaldata.currentPlayer.name == "pview2")
                {
                    Globaldata.Spieler1Money += prizes[sectionIndex];
                }
                
                else if (Globaldata.currentPlayer.name == "pview3")
                {
                    Globaldata.Spieler2Money += prizes[sectionIndex];
                }
                

                Debug.Log($"Player 1 money: {Globaldata.Spieler1Money}; Player 2 money: {Globaldata.Spieler2Money}; Player 3 money: {Globaldata.Spieler3Money}");

                sound.StopSpinnerWheel();
                
                yield break;
            }
            yield return null;
        }
    }
}
