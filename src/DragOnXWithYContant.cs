/*
 * Drag handler for the object whose name equals CurrentObjectName. It slides that object along x
 * at startPos.y, and once x reaches 2.5 it removes this component, sends SendMethodName to
 * MessageGameObject and shrinks the object to zero. Each new rightmost x moves MaskObjectMove to
 * that x minus 6 and shrinks the object slightly. Other objects move to the pointer only while
 * Dragging is false. Subscribers to ActionDownEvent, ActionMoveEvent and ActionUpEvent are called
 * on press, on every drag frame and on release.
 */
using UnityEngine;
using DG.Tweening;
using System;

[RequireComponent(typeof(BoxCollider))]
public class DragOnXWithYContant : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    private float LastPosition;
    public float curpos;
    private bool Dragging;
    public float BoundOnY = 1.39f;
    public GameObject MessageGameObject;
    public string SendMethodName;
    public string CurrentObjectName;
    public Vector2 startPos;
    public bool firstTime;
    public GameObject MaskObjectMove;
    Vector2 MaxPosition;

    public bool isPlayHint;
    public GameObject[] hintSet;

    void OnMouseDown()
    {
        // screenPoint keeps its default value, so the pointer is projected at a z of 0.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        Dragging = true;

        // Places the object at startPos on the first press only.
        if (firstTime)
        {
            firstTime = false;
            gameObject.transform.position = new Vector3(startPos.x, startPos.y, 0);
        }

        // MaxPosition starts at zero, so the first press records the current position as the
        // rightmost point reached.
        if (MaxPosition.Equals(Vector2.zero))
        {
            MaxPosition = gameObject.transform.position;
        }
        if (isPlayHint)
        {
            hintSet[0].transform.localScale = new Vector2(1, 1);
            hintSet[0].GetComponent<DOTweenAnimation>().DOPlay();
            hintSet[1].GetComponent<SpriteRenderer>().enabled = true;
        }

    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 v3 = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;


        if (gameObject.transform.name == CurrentObjectName)
        {
            // Only movement past the previous rightmost x moves the mask and shrinks the object,
            // by 0.001 per new maximum. For example, starting from scale 1, ten such frames give
            // 0.99.
            if (v3.x > MaxPosition.x)
            {
                MaxPosition = v3;

                Debug.Log("Its time to Move");

                MaskObjectMove.transform.position = new Vector3(v3.x - 6, BoundOnY, 0);
                gameObject.transform.localScale = new Vector2(gameObject.transform.localScale.x - 0.001f, gameObject.transform.localScale.y - 0.001f);

            }
            else
            {
                Debug.Log("its time to stop");

            }
            gameObject.transform.position = new Vector3(v3.x, startPos.y, 0);

            LastPosition = gameObject.transform.position.x;


            if (this.gameObject.transform.position.x < 0.5)
            {
                if (!GameObject.Find("ColorSwipe").GetComponent<AudioSource>().isPlaying)
                    GameObject.Find("ColorSwipe").GetComponent<AudioSource>().Play();
            }

            // At x of 2.5 or more the drag completes. Removing this component ends further drag
            // handling on the object, so the message is sent once.
            if (gameObject.transform.position.x < 2.5f)
            {

            }
            else
            {
                Debug.Log("Complete");
                Destroy(gameObject.GetComponent<DragOnXWithYContant>());
                MessageGameObject.SendMessage(SendMethodName);
                gameObject.transform.localScale = Vector2.zero;

                if (isPlayHint)
                {
                    hintSet[0].SetActive(false);
                    hintSet[1].SetActive(false);
                    hintSet[2].SetActive(false);

                }
            }

        }
        else
        {
            Debug.Log("Ohter calling");

            if (!Dragging)
            {
                transform.position = v3;
            }


        }

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }



    private void OnMouseUp()
    {
        Dragging = false;

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
