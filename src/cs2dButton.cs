using UnityEngine;

/// <summary>
/// A button on a 2D collider. A press sends SendMethodName with SendValue to MessageGameObject,
/// which reaches private handlers too. Mouse messages still arrive while the button is disabled,
/// so a disabled button checks enabled and ignores the press.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class cs2dButton : MonoBehaviour
{
    public GameObject MessageGameObject;
    public string SendMethodName;
    public int SendValue;

    void OnMouseDown()
    {
        if (!enabled)
        {
            return;
        }
        MessageGameObject.SendMessage(SendMethodName, SendValue);
    }
}
