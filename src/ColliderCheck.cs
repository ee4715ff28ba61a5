/*
 * Runs a 2D trigger scene from this object's collider. While the object named Magnet stays inside,
 * BallTop fades in and the MagneticField sound grows louder as the magnet gets closer. Each
 * Ball-tagged object that stays inside is retagged BallHit, given gravity, pulsed in scale and
 * plays a numbered Xy sound. Petal-tagged objects that enter are destroyed and counted, and the
 * 21st one slides in BackBtn and Replay and starts LastParticle. When the magnet leaves, the sound
 * stops and BallTop is hidden again.
 */
using DG.Tweening;
using UnityEngine;

public class ColliderCheck : MonoBehaviour
{
    int countBal;
    int countDestroyObject;
    float miniDist = 1f;
    float maxDist = 3;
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
        if (collision.name == "Magnet")
        {
            Debug.Log("Yeah  i found.");
            float dist = Vector2.Distance(gameObject.transform.position, collision.gameObject.transform.position);
            Debug.Log("dist is " + dist);

            // Maps a distance of 1..3 onto 0..1. For example, dist 1.5 gives (1.5-1)/2 = 0.25, so
            // alpha and volume both become 0.75. When the ratio falls outside the open range 0..1,
            // the colour and sound are left unchanged.
            float ratioD = (dist - miniDist) / (maxDist - miniDist);

            Debug.Log("ratio " + ratioD);
            if (ratioD > 0 && ratioD < 1f)
            {
                GameObject.Find("BallTop").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1 - ratioD);
                GameObject.Find("MagneticField").GetComponent<AudioSource>().volume = (1 - ratioD);
                if (!GameObject.Find("MagneticField").GetComponent<AudioSource>().isPlaying)
                    GameObject.Find("MagneticField").GetComponent<AudioSource>().Play();
            }
        }

        if (collision.tag == "Ball")
        {
            Debug.Log("hit wit ball ");
            countBal++;
            // After the retag, the Ball check fails on later stay frames, so each ball is counted
            // once.
            collision.gameObject.tag = "BallHit";
            collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = 1f;
            collision.gameObject.GetComponent<Rigidbody2D>().useAutoMass = true;

            collision.gameObject.transform.DOScale(1.5f, 0.25f);
            collision.gameObject.transform.DOScale(1f, 0.25f).SetDelay(0.25f);
            // countBal values 1 to 5 play Xy1 to Xy5. Every sixth ball (6, 12, and so on) plays no
            // sound.
            if (countBal % 6 != 0)
            {
                GameObject.Find("Xy" + (countBal % 6)).GetComponent<AudioSource>().Play();

            }
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Petal")
        {

            Destroy(other.gameObject);
            countDestroyObject++;
            Debug.Log("Destroy " + countDestroyObject);
            if (countDestroyObject == 21)
            {
                GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2(0.7f, -0.7f), 1);
                GameObject.Find("Replay").transform.DOLocalMove(new Vector2(1.8f, -0.7f), 1);

                GameObject.FindObjectOfType<LastParticle>().PlayParticle();



            }
        }

        if (other.name == "Magnet")
        {
           GameObject.Find("TextRead").GetComponent<SpriteRenderer>().enabled = false;

        }
    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.name == "Magnet")
        {
            if (GameObject.Find("MagneticField"))
            {
                GameObject.Find("MagneticField").GetComponent<AudioSource>().Stop();
                GameObject.Find("BallTop").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            }
        }
    }
}
