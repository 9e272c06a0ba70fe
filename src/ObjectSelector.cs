/*
 * Each frame, casts a ray from myCamera through the mouse against selectableLayer. It tints the
 * object it hits red and turns the previous one white when the hover moves or ends. A left click
 * on a hovered object that has an Items component calls Use with the object tagged "player1".
 */
using UnityEngine;


public class ObjectSelector : MonoBehaviour
{
    public LayerMask selectableLayer;


    private GameObject highlightedObject;

    public Camera myCamera;


    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        if (Physics.Raycast(myCamera.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, selectableLayer))
        {
            // Re-tinting only when the hit object changes keeps the material untouched while the
            // mouse rests on one object.
            if (highlightedObject != hit.collider.gameObject)
            {
                if (highlightedObject != null)
                {
                    ResetHighlight();
                }

                highlightedObject = hit.collider.gameObject;
                HighlightObject(highlightedObject);
            }
            if(Input.GetMouseButtonDown(0))
            {
                Items item = hit.collider.GetComponent<Items>();
                if (item != null)
                {
                    item.Use(GameObject.FindWithTag("player1"));
                    Debug.Log("Item " +  item.ItemName + " benutzt!");
                }
            }
        }
        else
        {
            ResetHighlight();
        }
    }

    private void HighlightObject(GameObject obj)
    {
        Renderer renderer = obj.GetComponent<Renderer>();
        if (renderer != null)
        {
            // Renderer.material gives this renderer its own material instance, so only this object
            // changes colour.
            renderer.material.color = Color.red;  
        }
    }


    private void ResetHighlight()
    {
        if(highlightedObject != null)
        {
            Renderer renderer = highlightedObject.GetComponent<Renderer>();
            if (renderer != null)
            {
                renderer.material.color = Color.white;

            }
            highlightedObject = null;
        }
    }

}
