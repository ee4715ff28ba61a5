/*
 * Drags a mixing tool inside a fixed box from x -1.5 to 1.5 and y 0 to 1.5. XArea/YArea only
 * decide where the "Mixing" bool and animator speed are switched on. While the tool is strictly
 * inside that area, each drag frame checks whether the current clip has run past its length. When
 * it has, the component removes itself, slides the object to local (10,0) and can notify a
 * receiver. Removing the component is what keeps completion from firing again.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
[RequireComponent(typeof(BoxCollider))]
public class MixerinRectDrag : MonoBehaviour
{
    public bool isDragWork;
    [Header("Bowl Positions")]
    public GameObject bowlPostionParent;
    [Header("First x for minimum Value and second one for max value. and same as for YArea")]
    public Vector2 XArea;
    public Vector2 YArea;
    private Vector3 screenPoint;
    private Vector3 offset;

    [Header("Function Calling")]
    public GameObject reciverObject;
    public string MethodName;

    public Animator anim;

    private AnimationEvent _AnimateEv;
    private AnimationClip _aniclip;
    private Animation _animtion;

    public AnimatorStateInfo _animationStateinfo;

    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private void Awake()
    {
        _aniclip = anim.runtimeAnimatorController.animationClips[0];
    }
    public void AnimationStateCheck()
    {

        _animationStateinfo = anim.GetCurrentAnimatorStateInfo(0);
        AnimatorClipInfo[] myAnimatorClip = anim.GetCurrentAnimatorClipInfo(0);
        if (myAnimatorClip.Length > 0)
        {
            float clipLength = myAnimatorClip[0].clip.length;
            float normalizetime = _animationStateinfo.normalizedTime;
            float actualtime = clipLength * normalizetime;
            // The test is strictly greater, so the clip must run past its end: for a 2 s clip,
            // normalizedTime 1.0 gives exactly 2 and does not complete.
            if (actualtime > clipLength)
            {
                // Destroy is deferred, so the tween and message below still run in this call.
                Destroy(gameObject.GetComponent(typeof(MixerinRectDrag)));
                gameObject.transform.DOLocalMove(new Vector2(10f,0), 1f);
                // The message is sent only when both a receiver and a method name are set.
                if (reciverObject != null && !string.IsNullOrEmpty(MethodName))
                {
                    reciverObject.SendMessage(MethodName);
                }
            }
        }
    }
    void OnMouseDown()
    {

        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = true;
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The box is fixed and ignores XArea/YArea, e.g. a pointer at x 3 ends at x 1.5.
        transform.position = new Vector3(Mathf.Clamp(curPosition.x, -1.5f, 1.5f), Mathf.Clamp(curPosition.y, 0f, 1.5f), 0);
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // These strict checks against XArea/YArea gate the animation separately from the clamp
        // above.
        if (gameObject.transform.position.x > XArea.x)
        {
            if (gameObject.transform.position.y > YArea.x)
            {
                if (gameObject.transform.position.x < XArea.y)
                {
                    if (gameObject.transform.position.y < YArea.y)
                    {
                        anim.speed = 1;

                        anim.SetBool("Mixing", true);
                        AnimationStateCheck();

                        return;
                    }
                }
            }
        }
        // Freezes the animation outside the area so mixing progress is kept, not lost.
        anim.speed = 0;
        anim.SetBool("Mixing", false);


    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        anim.speed = 0;
        anim.SetBool("Mixing", false);
    }
    IEnumerator WaitForAnimation(Animation animation)
    {
        // The do-while waits at least one frame, even when the animation is not playing.
        do
        {
            yield return null;
        } while (animation.isPlaying);
    }
    private bool AnimatorIsPlaying()
    {
        return anim.GetCurrentAnimatorStateInfo(0).length > anim.GetCurrentAnimatorStateInfo(0).normalizedTime;
    }
}
