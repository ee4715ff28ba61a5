using UnityEngine;

/// <summary>
/// What SwipeDetector.OnSwipe hands on: the object the swipe started on.
/// </summary>
public struct SwipeData
{
    public GameObject clickObject;
}
