/*
 * Drags an object that is clamped inside the XArea/YArea rectangle. While the object sits strictly
 * inside that rectangle, the mixing animator runs at speed 1 with its bool set, and when type is
 * Mixer a second animator runs too. Outside the rectangle both animators are frozen. On each drag
 * frame inside the area, AnimationStateCheck tests whether the current clip has reached its end.
 * The first time it has, the check moves the next item or sends a message, removes the drag
 * component, can play particles and a sound, and slides the object away. oneTimeonly stops that
 * completion from running more than once.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(BoxCollider))]

public class MixerDrag : MonoBehaviour
{
    [Header("Area for mixer ")]
    [Header("First x for minimum Value and second one for max value. and same as for YArea")]
    public Vector2 XArea;
    public Vector2 YArea;
    private Vector3 screenPoint;
    private Vector3 offset;
    public enum MixerTyper
    {
        Mixer,
        Spoon,
        none
    }
    [Header("Mixing Layer Animation Bool Name")]
    public string boolName;
    public Animator anim;
    public MixerTyper type;
    [Header("Mixer Animator and Boolean")]
    public string boolNameMixer;
    public Animator animMixer;

    [Header("Function Calling")]
    public GameObject reciverObject;
    public string MethodName;
    public ObjectCall call;

    [Header("itemCalling Calling")]
    public GameObject nextItem;
    public Vector2 itemPos;


    private AnimationEvent _AnimateEv;
    private AnimationClip _aniclip;
    private Animation _animtion;

    public AnimatorStateInfo _animationStateinfo;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    [Header("If Play Particle on The End of Activity")]
    public ParticleSystem partic;
    public bool isPlay;
    public bool isItemSoundPlay;
    public AudioClip soundClip;
    private bool oneTimeonly;

    /// <summary>
    /// Needs anim assigned and its controller to hold at least one clip, otherwise the index
    /// throws.
    /// </summary>
    private void Awake()
    {
        _aniclip = anim.runtimeAnimatorController.animationClips[0];
        oneTimeonly = false;
    }
    public void AnimationStateCheck()
    {

        _animationStateinfo = anim.GetCurrentAnimatorStateInfo(0);
        AnimatorClipInfo[] myAnimatorClip = anim.GetCurrentAnimatorClipInfo(0);
        if (myAnimatorClip.Length > 0)
        {
            float clipLength = myAnimatorClip[0].clip.length;
            float normalizetime = _animationStateinfo.normalizedTime;
            // Converts normalized progress to seconds, e.g. a 2 s clip at normalizedTime 1.0 gives
            // 2 ≥ 2 and triggers completion, while 0.9 gives 1.8 and waits.
            float actualtime = clipLength * normalizetime;
            if (!oneTimeonly && actualtime >= clipLength)
            {
                oneTimeonly = true;
                Debug.Log("all Done ");

                // ItemCall tweens nextItem to itemPos over one second after a one-second delay.
                // MethodCall uses SendMessage, which by default logs an error if reciverObject has
                // no such method.
                if (call == ObjectCall.ItemCall)
                {
                    nextItem.transform.DOLocalMove(itemPos, 1f).SetDelay(1f);
                }
                else if (call == ObjectCall.MethodCall)
                {
                    reciverObject.SendMessage(MethodName);

                }

                // Destroy is deferred to the end of the frame, so the particle and slide steps
                // below still run after the component is removed.
                if (type == MixerTyper.Spoon)
                {
                    Destroy(gameObject.GetComponent(typeof(MixerinRectDrag)));
                }
                else if (type == MixerTyper.Mixer)
                {
                    Destroy(gameObject.GetComponent(typeof(MixerDrag)));
                }
                if (isPlay)
                {
                    partic.Play();
                    SoundManager.PlaySfx("YeahKids");
                }
                // Slides the finished object out along local x to 10 over one second.
                gameObject.transform.DOLocalMoveX(10f, 1f);
            }
        }
    }
    void OnMouseDown()
    {

        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // Unlike Drag2d, the cursor stays visible while dragging.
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
        // Clamps the pointer position into the area and forces z to 0.
        transform.position =new Vector3(Mathf.Clamp(curPosition.x, XArea.x, XArea.y), Mathf.Clamp(curPosition.y, YArea.x, YArea.y), 0);
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }

        // The checks are strict while the clamp is inclusive, so a pointer outside the area pins
        // the object on the edge and pauses mixing; e.g. with XArea (-1,1), a pointer at x 3
        // clamps to 1, and 1 < 1 fails.
        if (gameObject.transform.position.x > XArea.x)
        {
            if (gameObject.transform.position.y > YArea.x)
            {
                if (gameObject.transform.position.x < XArea.y)
                {
                    if (gameObject.transform.position.y < YArea.y)
                    {
                        anim.speed = 1;

                        anim.SetBool(boolName, true);
                        if (type == MixerTyper.Mixer)
                        {
                            animMixer.SetBool(boolNameMixer, true);
                        }
                        AnimationStateCheck();
                        // The sound call is made on every drag frame spent inside the area.
                        if (isItemSoundPlay && soundClip != null)
                        {
                            SoundManager.PlaySfxInDrag(soundClip);
                        }

                        return;
                    }
                }
            }
        }
        // Speed 0 freezes the animator on its current frame, so progress resumes where it stopped
        // when the object re-enters the area.
        anim.speed = 0;
        anim.SetBool(boolName, false);

        if (type == MixerTyper.Mixer)
        {
            animMixer.SetBool(boolNameMixer, false);
        }
        if (isItemSoundPlay && soundClip != null)
        {
            SoundManager.StopSfxNow();
        }


    }
    void OnMouseUp()
    {
        Cursor.visible = true;
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
        // Releasing the mouse always freezes the animation and stops the drag sound, whatever the
        // position.
        anim.speed = 0;
        anim.SetBool(boolName, false);
        if (type == MixerTyper.Mixer)
        {
            animMixer.SetBool(boolNameMixer, false);
        }


        if (isItemSoundPlay && soundClip != null)
        {
            SoundManager.StopSfxNow();
        }



    }


}
