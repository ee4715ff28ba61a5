/*
 * Moves an object downward in fixed steps while the pointer is dragged below it, keeping x at
 * startPos.x. Once its y reaches -2.5 or lower, it destroys itself and sends SendMethodName to
 * MessageGameObject. Only an object whose name equals CurrentObjectName takes this path. Optional
 * down, move and up events let other scripts follow the press.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(BoxCollider))]
public class OneSideDrag : MonoBehaviour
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
        // The offset between object and pointer is taken at press time, so curPosition tracks the
        // pointer without the object jumping to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        Dragging = true;
        if (firstTime)
        {
            // On the first press only, the object snaps to startPos before LastPosition records
            // its y.
            firstTime = false;
            gameObject.transform.position = new Vector3(startPos.x, startPos.y, 0);
        }
        LastPosition = gameObject.transform.position.y;
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        if (gameObject.transform.name == CurrentObjectName)
        {
            if(GameObject.Find("knife-slide"))
            {
                // The knife-slide sound restarts only when it is not already playing, so repeated
                // drag frames do not retrigger it.
                if(!GameObject.Find("knife-slide").GetComponent<AudioSource>().isPlaying)
                {
                    GameObject.Find("knife-slide").GetComponent<AudioSource>().Play();
                }
            }
            
            // An upward drag is ignored. While the pointer is below the object, it moves 0.05 down
            // from its last y, so each drag frame moves it down by a fixed step.
            if (curPosition.y < LastPosition)
            {
                Debug.Log("Incrementing");
                curpos = LastPosition - 0.05f;
                gameObject.transform.position = new Vector3(startPos.x, curpos, 0);
            }
            LastPosition = gameObject.transform.position.y;

            // With startPos.y at 0, about 50 downward frames reach -2.5 and trigger completion.
            if (gameObject.transform.position.y > -2.5f)
            {
                Debug.Log("In-Complete");
            }
            else
            {
                Debug.Log("Complete");
                // Destroy takes effect at the end of the frame, so SendMessage and ActionMoveEvent
                // below still run on this object.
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

        // Raised on every drag frame in both branches; the null check skips it when nothing has
        // subscribed.
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Dragging = false;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }

}
