using DG.Tweening;
using UnityEngine;

public class ODD2Screen8 : MonoBehaviour
{

    int count;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void HitAfterPaint()
    {
        count++;
        Debug.Log("hit Count " + count);
        // The finish sequence runs on the seventh HitAfterPaint message only.
        if(count==7)
        {
            GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2(0.7f , -0.7f), 1f);
            GameObject.Find("Replay").transform.DOLocalMove(new Vector2(1.8f, -0.7f), 1f);
            GameObject.FindObjectOfType<LastParticle>().PlayParticle();

        }
    }
}
