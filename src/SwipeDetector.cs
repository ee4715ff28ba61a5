using System;
using UnityEngine;

/// <summary>
/// A press, a move past minDistanceForSwipe pixels and a release make one swipe, raised with the
/// object whose 2D collider was under the press. A tap, or a swipe that starts on nothing, raises
/// nothing.
/// </summary>
public class SwipeDetector : MonoBehaviour
{
    public static event Action<SwipeData> OnSwipe;

    public float minDistanceForSwipe = 20f;

    Vector2 fingerDownPosition;
    GameObject fingerDownObject;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            fingerDownPosition = Input.mousePosition;
            RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
            fingerDownObject = hit.collider != null ? hit.collider.gameObject : null;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (fingerDownObject != null && Vector2.Distance(fingerDownPosition, Input.mousePosition) > minDistanceForSwipe)
            {
                if (OnSwipe != null)
                {
                    OnSwipe(new SwipeData { clickObject = fingerDownObject });
                }
            }
            fingerDownObject = null;
        }
    }
}
