using DG.Tweening;
using UnityEngine;

public class ChildFade : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        DOTween.Init();
        // Fades the first child to full opacity over 5 s after a 1.5 s delay. It needs at least
        // one child with a SpriteRenderer.
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().DOFade(1f, 5f).OnComplete(FadeComplete).SetDelay(1.5f);

        

    }
    void FadeComplete(){
    }
    // Update is called once per frame
    void Update()
    {
        
    }

   
}
