using System.Collections;
using UnityEngine;
using DefaultNamespace;

/// <summary>
/// Moves cameras by lerping over transitionDuration seconds; isTransitioning guards against
/// overlapping pans.
/// </summary>
public class StartGameTransition : MonoBehaviour
{
    public Camera mainCamera;
    public Camera playerCamer1;
    
    
    public Transform topDownPosition; // Starting position (top-down view)
    public Transform playerViewPosition; // Target position (first-person view)
    public float transitionDuration = 0.1f; // Duration of the transition
    
    public bool isTransitioning = false;
    public bool movingToShop = false;
    
    private float t;

    public void StartGame(Vector3 startPos, Vector3 endPos, Quaternion startRot, Quaternion endRot)
    {
        // Ensure the main camera is active
        mainCamera.gameObject.SetActive(true);

        if (!isTransitioning)
        {
            StartCoroutine(PanCamera(startPos, endPos, startRot, endRot));
        }
    }
    
    public void ChangePlayerPosition(Vector3 startPos, Vector3 endPos, Quaternion startRot, Quaternion endRot)
    {
        // Start the transition to the new camera position
        if (!isTransitioning)
        {
            StartCoroutine(PanPlayerCamera(startPos, endPos, startRot, endRot));
        }
    }

    public IEnumerator PanCamera(Vector3 startPos, Vector3 endPos, Quaternion startRot, Quaternion endRot)
    {
        isTransitioning = true;

        // Interpolate camera position and rotation over time
        while (t < 1f)
        {   
            // At the default 0.1 seconds, t reaches 1 within about six frames at 60 fps; t can
            // pass 1, and Lerp clamps it.
            t += Time.deltaTime / transitionDuration;
            mainCamera.transform.position = Vector3.Lerp(startPos, endPos, t);
            mainCamera.transform.rotation = Quaternion.Slerp(startRot, endRot, t); // Use spherical interpolation for rotation
            yield return null;
        }
        
        // Switch to the player camera and set the final position and rotation
        playerCamer1.gameObject.SetActive(true);
        mainCamera.gameObject.SetActive(false);
        // After the opening pan the player camera becomes the saved seat pose that later shop
        // trips start from.
        Globaldata.currentpos = playerCamer1.gameObject.transform;
        // t is shared with PanPlayerCamera, so it is reset here; PanPlayerCamera also resets it
        // itself.
        t = 0;
        
        mainCamera.transform.position = endPos;
        mainCamera.transform.rotation = endRot;
        
        isTransitioning = false;
    }
    
    public IEnumerator PanPlayerCamera(Vector3 startPos, Vector3 endPos, Quaternion startRot, Quaternion endRot)
    {
        // Set before the wait, so a second call within it is refused.
        isTransitioning = true;
        // Any pan not marked as a shop trip waits two seconds first.
        if (!movingToShop)
        {
            // Wait for 2 seconds before moving
            yield return new WaitForSeconds(2f);
        }
        movingToShop = false;

        
        t = 0f;

        // Interpolate camera position and rotation over time
        while (t < 1f)
        {
            t += Time.deltaTime / transitionDuration;
            playerCamer1.transform.position = Vector3.Lerp(startPos, endPos, t);
            playerCamer1.transform.rotation = Quaternion.Slerp(startRot, endRot, t); // Use spherical interpolation for rotation
            yield return null;
        }

        // Set the final position and rotation
        playerCamer1.transform.position = endPos;
        playerCamer1.transform.rotation = endRot;
        
        isTransitioning = false;
    
    }
}
