/*
 * Drags a named object vertically with its x pinned to startPos.x, following the pointer's y. Once
 * its y reaches -2.5 or lower, it destroys itself and sends SendMethodName to MessageGameObject.
 * Objects whose name differs from CurrentObjectName take the other branch. Down, move and up
 * events let other scripts react to the press.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(BoxCollider))]
public class OneSideDragX : MonoBehaviour
{

    public float BoundOnY = 1.39f;
    private Vector3 screenPoint;
    private Vector3 offset;
    private float LastPosition;
    private float curpos;
    bool Dragging = false;

    public GameObject MessageGameObject;
    public string SendMethodName;
    public string CurrentObjectName;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    public Vector2 startPos;
    public bool firstTime;
    void OnMouseDown()
    {
        // The pointer offset is captured at press time, so the object keeps its grip point instead
        // of jumping to the pointer.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        Dragging = true;
        if (firstTime)
        {
            // Only the first press snaps the object to startPos.
            firstTime = false;
            gameObject.transform.position = new Vector3(startPos.x, startPos.y, 0);
        }


    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        if (gameObject.transform.name == CurrentObjectName)
        {
            if(GameObject.Find("knife-slide"))
            {
                // The knife-slide sound restarts only when it is not already playing, so each drag
                // frame does not retrigger it.
                if(!GameObject.Find("knife-slide").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("knife-slide").GetComponent<AudioSource>().Play();
                }
            }
            if (curPosition.y > LastPosition)
            {
                Debug.Log("Incrementing");
                curpos = LastPosition - 0.05f;
                gameObject.transform.position = new Vector3(curpos, startPos.y, 0);
            }
            // The object ends each frame at startPos.x with the pointer's y plus offset, so it
            // tracks vertical motion in either direction.
            gameObject.transform.position = new Vector3(startPos.x, curPosition.y, 0);
            LastPosition = gameObject.transform.position.y;

            if (gameObject.transform.position.y > -2.5f)
            {
                Debug.Log("In-Complete");
            }
            else
            {
                Debug.Log("Complete");
                // Destroy is deferred to the end of the frame, so the message and ActionMoveEvent
                // still fire from this object.
                Destroy(gameObject.GetComponent<Drag2d>());
                Destroy(gameObject);
                MessageGameObject.SendMessage(SendMethodName);
            }

        }
        else
        {
            Debug.Log("Ohter calling");
            if (!Dragging)
            {
                transform.position = curPosition;
            }
        }

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        // Clearing Dragging here marks the press as over before ActionUpEvent runs.
        Dragging = false;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }

    }




}
