/*
 * The E key uses whatever Items component is set as currentItem, if any.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Items currentItem;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
            currentItem?.Use(gameObject);

    }
}
