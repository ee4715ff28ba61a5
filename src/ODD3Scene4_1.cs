/*
 * Sequences a two-tool scene. ChangeofOBject hides BreadBig and slides MMechine out to local x 12.
 * Only when that tween completes does it swap Mechine for Razer, bring Razer to x 0 and let
 * BreadSmall show outside masks at sorting order 7. BackRazer hides BreadSmall, disables the
 * DragDrop2D on MRazer's first child, slides MRazer out and then calls NextBtnCall, which brings
 * in BackBtn and Replay and starts LastParticle.
 */
using DG.Tweening;
using UnityEngine;

public class ODD3Scene4_1 : MonoBehaviour
{

    public GameObject Mechine;
    public GameObject Razer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void ChangeofOBject()
    {
        GameObject.Find("BreadBig").GetComponent<SpriteRenderer>().enabled = false;

        // OnComplete delays the tool swap until MMechine has finished its one-second move.
        GameObject.Find("MMechine").transform.DOLocalMoveX(12,1).OnComplete(()=>
        {

        OtherObjectCall();

        });
    }

    void OtherObjectCall()
    {
        Mechine.SetActive(false);
        Razer.SetActive(true);

        GameObject.Find("Razer").transform.DOLocalMoveX(0,1);
        GameObject.Find("BreadSmall").GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;
        GameObject.Find("BreadSmall").GetComponent<SpriteRenderer>().sortingOrder = 7;
        



    }

    void BackRazer()
    {
        GameObject.Find("BreadSmall").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("MRazer").transform.GetChild(0).GetComponent<DragDrop2D>().enabled=false;

        GameObject.Find("MRazer").transform.DOLocalMoveX(12, 1).OnComplete(()=> {

            NextBtnCall();
        
        });
    }

    void NextBtnCall()
    { 
        GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2(0.7f, -0.7f), 1);
            GameObject.Find("Replay").transform.DOLocalMove(new Vector2(1.8f, -0.7f), 1);
            

         GameObject.FindObjectOfType<LastParticle>().PlayParticle();
    }
}
