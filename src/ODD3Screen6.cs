/*
 * Runs a hair and lice sequence. After the haircut the machine slides out, and on completion the
 * five lice become clickable while the instruction text fades. Each hit hides a louse and adds to
 * Count, and the fifth hit shows the back and replay buttons with a particle burst.
 */
using UnityEngine;
using DG.Tweening;

public class ODD3Screen6 : MonoBehaviour
{
    /// <summary>
    /// Hits so far; compared against exactly 5, one per louse.
    /// </summary>
    int Count;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void AfterHairCutting(){
        GameObject.Find("Hair").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("TextToKill").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("MMechine").transform.GetChild(0).GetComponent<DragDrop2D>().enabled = false;
        GameObject.Find("MMechine").transform.DOLocalMoveX(12,1,false).OnComplete(LiceActivated); 
    }

    void LiceActivated(){
		for (int i = 1; i <= 5; i++) {
			// Lice are looked up as Lice (1) to Lice (5), the same names Antilise builds from its
			// argument.
			GameObject.Find ("Lice (" + i + ")").GetComponent<cs2dButton> ().enabled = true;
		}
        GameObject.Find("TextToKill").GetComponent<SpriteRenderer>().DOFade(0,1).SetDelay(2);
    }
    /// <summary>
    /// A louse's button is disabled once it is hit, so each louse counts once.
    /// </summary>
    void Antilise(int num)
    {
        GameObject.Find("Lice (" + num + ")").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Lice (" + num + ")").GetComponent<cs2dButton>().enabled = false;
        // DOPause halts any tweens on the louse's transform while its first child scales up.
        GameObject.Find("Lice (" + num + ")").transform.DOPause();
        GameObject.Find("Lice (" + num + ")").transform.GetChild(0).DOScale (1.5f, 0.5f);
        GameObject.Find("LiceHit").GetComponent<AudioSource> ().Play ();
        Count++;
        if (Count == 5)
        {
            GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2 (0.7f, -0.7f), 1, false);
            GameObject.Find("Replay").transform.DOLocalMove(new Vector2 (1.8f, -0.7f), 1, false);
            FindObjectOfType<LastParticle>().PlayParticle();
        }
    }
}
