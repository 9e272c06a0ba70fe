/*
 * Moves the player camera between its current seat and a fixed shop viewpoint, toggling direction
 * on each shop press. Update reads the shared Globaldata.atShop flag to pick the direction and
 * saves the camera pose on the way out. It hands the motion to StartGameTransition on the same
 * GameObject, whose isTransitioning flag blocks a new toggle while a pan runs. The revolver is
 * hidden during the shop visit and shown again on return.
 */
using UnityEngine;


public class Shop : MonoBehaviour
{
    private Vector3 lastPosition;
    private Quaternion lastRotation;
    
    
    public Revolver revolver;
    /// <summary>
    /// Must sit on the same GameObject as this component, because Update dereferences it every
    /// frame.
    /// </summary>
    private StartGameTransition startGameTransition;
    public Transform shoppos;
    
    void Start()
    {
        
        // Get the StartGameTransition component attached to the GameObject
        startGameTransition = GetComponent<StartGameTransition>();
            
        if (startGameTransition == null)
        {
            Debug.LogError("StartGameTransition component not found on the GameObject.");
        }
        
        
        // Ensure the shoppos Transform is not null
        if (shoppos != null)
        {
            // Set the shoppos Transform to the desired position and rotation
            shoppos.position = new Vector3(8f, 5.5f, 1.25f);
            shoppos.rotation = Quaternion.Euler(0f, 90f, 0f);
        }
        else
        {
            Debug.LogError("shoppos Transform is not assigned.");
        }
    }

    
    void Update()
    {
        
        
        if (InputManager.Instance.ShopPressed && !DefaultNamespace.Globaldata.atShop && !startGameTransition.isTransitioning)
        {
            
            revolver.gameObject.SetActive(false);
            Debug.Log(DefaultNamespace.Globaldata.atShop);
            if (!DefaultNamespace.Globaldata.atShop)
            {
                // Globaldata.currentpos is the player camera transform once the opening pan has
                // finished, so this saves the seat pose that the return trip goes back to.
                lastPosition = DefaultNamespace.Globaldata.currentpos.transform.position;
                lastRotation = DefaultNamespace.Globaldata.currentpos.transform.rotation;
            }
            
            Debug.Log($"currentPos:  {DefaultNamespace.Globaldata.currentpos.transform.position}  shoppos {shoppos.position}  currentrot: {DefaultNamespace.Globaldata.currentpos.transform.rotation}   shoprot: {shoppos.rotation}  transition  {startGameTransition}");
            
            
            // Makes PanPlayerCamera skip its two-second wait, and PanPlayerCamera clears the flag
            // itself before it starts moving.
            startGameTransition.movingToShop = true;
            StartCoroutine(startGameTransition.PanPlayerCamera(DefaultNamespace.Globaldata.currentpos.transform.position, shoppos.position, DefaultNamespace.Globaldata.currentpos.transform.rotation, shoppos.rotation));
            DefaultNamespace.Globaldata.atShop = true;
        }
        
        else if (InputManager.Instance.ShopPressed && DefaultNamespace.Globaldata.atShop && !startGameTransition.isTransitioning)
        {
            
            revolver.gameObject.SetActive(true);
            
            Debug.Log($"Last:  {lastPosition}  shoppos {shoppos.position}  lastrot: {lastRotation}   shoprot: {shoppos.rotation}  transition  {startGameTransition}");
            
            startGameTransition.movingToShop = true;
            // ChangePlayerPosition starts the pan only when no transition is running, which the
            // condition above already ensures.
            startGameTransition.ChangePlayerPosition(shoppos.position, lastPosition, shoppos.rotation, lastRotation);
            DefaultNamespace.Globaldata.atShop = false;
            Debug.Log(DefaultNamespace.Globaldata.atShop);
        }
    }
}
