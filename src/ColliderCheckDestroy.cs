using DG.Tweening;
using UnityEngine;

public class ColliderCheckDestroy : MonoBehaviour
{
    /// <summary>
    /// Starts at 1, so the finish check first passes on the 195th destroyed ball.
    /// </summary>
    int count = 1;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.tag == "BallHit")
        {
            count++;
            Destroy(collision.gameObject);
            Debug.Log("hit wit destroy ");
            // The finish sequence runs once, when the 195th ball is destroyed.
            if (count == (200 - 5) + 1)
            {
                Debug.Log("hit wit balldone ");

                GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2(0.7f, -0.7f), 1);
                GameObject.Find("Replay").transform.DOLocalMove(new Vector2(1.8f, -0.7f), 1);

                GameObject.FindObjectOfType<LastParticle>().PlayParticle();
            }
        }
    }
}
