/*
 * Lets a 2D object be dragged with the mouse and raises down, move and up events for any
 * subscribers. Unity calls OnMouseDown, then OnMouseDrag each frame, then OnMouseUp, and the
 * offset recorded on press is reused on every drag frame. The cursor is hidden during the drag and
 * shown again on release. Objects named "Cleaner" get a rotation tween on press and release, and
 * objects named "Magnet" shift a UI bar and show a sprite.
 */
using System;
using DG.Tweening;
using UnityEngine;


[RequireComponent(typeof(BoxCollider2D))]
public class Drag2d : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private void OnMouseDown()
    {
        // Records the gap between the object and the pointer's world point so the object keeps its
        // grab point instead of jumping to the cursor, e.g. object at (2,1) and pointer at (1.5,1)
        // give offset (0.5,0).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        if (gameObject.name == "Cleaner")
        {
            // Pauses tweens already running on this transform before the new rotation to z 175
            // over one second starts.
            gameObject.transform.DOPause();
            gameObject.transform.DORotate(new Vector3(0, 0, 175f), 1f);
        }
        if (gameObject.name == "Magnet")
        {
            // Objects are found by name on every press, so "Bar" and "TextRead" must exist in the
            // scene or GetComponent is called on null and throws.
            GameObject.Find("Bar").GetComponent<RectTransform>().anchoredPosition = new Vector2(-200, 0);
            GameObject.Find("TextRead").GetComponent<SpriteRenderer>().enabled = true;
        }
    }


    private void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        // Adding the stored offset keeps the same relative grab point throughout the drag.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        gameObject.transform.position = curPosition;
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }
    private void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

        if (gameObject.name == "Cleaner")
        {
            gameObject.transform.DOPause();
            // The release rotation goes to z -175 in half the time of the press rotation.
            gameObject.transform.DORotate(new Vector3(0, 0, -175f), .5f);
        }

        if (gameObject.name == "Magnet")
        {
            // Only the bar is reset here, so the TextRead sprite stays enabled after release.
            GameObject.Find("Bar").GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        }
    }
}
