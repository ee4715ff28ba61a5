/*
 * Places toppings where the player taps once a topping kind has been chosen. ToppinSelect records
 * the choice and raises GameManager's TopingActive flag, which SpraySprinkles also reads. After
 * that, each press inside the play square spawns a copy of topping1 with the chosen sprite and a
 * random size and turn.
 */
using UnityEngine;
using DG.Tweening;
using System;
[RequireComponent(typeof (BoxCollider))]
public class EatScript : MonoBehaviour
{
 
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;

    public Sprite[] sprite1;
    public Sprite[] sprite2;
    public Sprite[] sprite3;

    public GameObject topping1;
    public GameObject[] topping2;
    public GameObject[] topping3;

    bool top1;
    int topint;

    void Start()
    {
        DOTween.Init();
    }
    public void ToppinSelect(int select)
    {

        // select is 1-based, so 3 picks sprite1[2]. A select of 0 gives -1, and the next placement
        // then throws on the array index.
        topint = select-1;

        top1 = true;
        GameManager.Instance.TopingActive = true;
        Debug.Log("Started Bool");
        GameObject.Find("Click1").GetComponent<AudioSource>().Play();




    }




    void OnMouseDown()
    {

        offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // offset here holds the pointer's world position; only presses within 4 units of the
        // origin on both axes place anything.
        if (offset.x < 4 && offset.x > -4 && offset.y<4 && offset.y > -4)
        {

            Debug.Log("Started Eating");
            

                if (top1)
                {
                    GameObject eating1 = Instantiate(topping1,new Vector3(offset.x, offset.y, 0), Quaternion.identity);
                    eating1.GetComponent<SpriteRenderer>().sprite = sprite1[topint];
                float ran = UnityEngine.Random.Range(45f, 350f);
                float ranz = UnityEngine.Random.Range(0.3f, 0.5f);
                // Random end scale of 0.3 to 0.5 and a random turn of 45 to 350 degrees, so
                // repeated toppings don't look identical.
                eating1.transform.DOScale(new Vector3(ranz,ranz,0.5f), 0.2f).SetEase(Ease.OutBounce);
                eating1.transform.DORotate(new Vector3(0,0,ran), 0.3f).SetEase(Ease.InOutCirc);

                        eating1.transform.parent = GameObject.Find("ToppingParent").transform;
                        Debug.Log("Started Toppings");
                        GameObject.Find("Click2").GetComponent<AudioSource>().Play();
                 




                }
            

        }
        // Runs on every press, whether inside the square or not.
        Cursor.visible = false;



        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }


}
