using UnityEngine;
using DefaultNamespace;

/// <summary>
/// Turns the camera 30 degrees left or right of the current player's facing with A or D, easing
/// toward the target.
/// </summary>
public class Umschauen : MonoBehaviour
{
    public Transform camera;  // Referenz auf die Kamera-Transform
    public float rotationsGeschwindigkeit = 2f;  // Geschwindigkeit der Rotation anpassbar im Inspector

    private Quaternion wohinRotieren;  // Ziel-Rotation der Kamera
    private bool rotiert;              // Status der aktuellen Rotation

    void Start()
    {
        // Die initiale Rotation der Kamera beim Start festlegen
        wohinRotieren = camera.transform.rotation;
    }

    void Update()
    {
        // Eingabe prüfen, ob sich die Kamera bewegen soll
        UmschauenMitKeys();
        
        // Kamera-Rotation weich interpolieren (mit Slerp)
        SlerpBewegung();
    }

    private void UmschauenMitKeys()
    {
        // Y-Achse der aktuellen Spieler-Rotation erfassen
        float yRotation = Globaldata.currentPlayer.transform.eulerAngles.y;
        // Rechte Taste: Drehe Kamera nach rechts
        if (Input.GetKeyDown(KeyCode.D))
        {
            // New presses are ignored until the current turn finishes.
            if (!rotiert)
            {
                wohinRotieren = Quaternion.Euler(Globaldata.currentPlayer.transform.eulerAngles.x, yRotation + 30f, 0f);
                rotiert = true;
            }
        }
        // Linke Taste: Drehe Kamera nach links
        else if (Input.GetKeyDown(KeyCode.A))
        {
            if (!rotiert)
            {
                wohinRotieren = Quaternion.Euler(Globaldata.currentPlayer.transform.eulerAngles.x, yRotation - 30f, 0f);
                rotiert = true;
            }
        }
    }

    // Interpolation zwischen aktueller Kamera-Rotation und Ziel-Rotation
    private void SlerpBewegung()
    {
        if (rotiert)
        {
            // Slerp by deltaTime times speed eases in and never quite arrives, so the angle check
            // below ends the turn.
            camera.transform.rotation = Quaternion.Slerp(camera.transform.rotation, wohinRotieren, Time.deltaTime * rotationsGeschwindigkeit).normalized;
            
            // Prüfen, ob die Kamera nahe am Ziel ist
            if (Quaternion.Angle(camera.transform.rotation, wohinRotieren) < 0.1f)
            {
                rotiert = false;  // Rotation ist abgeschlossen
            }
        }
    }
}
