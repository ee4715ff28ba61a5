/*
 * MagnetSelect takes a 1-based choice, so num 1 uses index 0 of both BallImage and MagnetImage,
 * and both arrays need at least num entries. It sets the two sprites, moves Magnet to local (1.7,
 * 3.3) over 1 s, and slides BackBtn and Replay in after 7 s.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ODD3Screen12 : MonoBehaviour
{

    public Sprite[] MagnetImage;
    public Sprite[] BallImage;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    public void MagnetSelect(int num)
    {
        GameObject.Find("BallTop").GetComponent<SpriteRenderer>().sprite = BallImage[num-1];
        GameObject.Find("Magnet").GetComponent<SpriteRenderer>().sprite = MagnetImage[num-1];

        GameObject.Find("Magnet").transform.DOLocalMove(new Vector2(1.7f, 3.3f), 1);
            GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2(0.7f, -0.7f), 1).SetDelay(7);
        GameObject.Find("Replay").transform.DOLocalMove(new Vector2(1.8f, -0.7f), 1).SetDelay(7);
    }
}
