using UnityEngine;

/// <summary>
/// Abstract base for usable items: subclasses give a name, a description and what Use does to a
/// player.
/// </summary>
public abstract class Items : MonoBehaviour
{
    // Abstract properties
    public abstract string ItemName { get; }
    public abstract string Description { get; }
    

    // Abstract methods
    public abstract void Use(GameObject player);
}
