/*
 * Runs a honeycomb sequence as a chain of steps. Clearing the comb layer brings in the knife and
 * cut lines, two cuts swap comb pieces and slide in a bowl scene, and three pressings each raise
 * BHoney before swapping to the next comb piece. The chain ends with the back and replay buttons
 * and a particle burst. Every step finds its objects with GameObject.Find, which returns only
 * active objects, so each named object must be active when its step runs. The methods are private
 * and uncalled here, so they run only when invoked by name, and a rename must be mirrored wherever
 * that name is used.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ODD3Screen3 : MonoBehaviour
{ 
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void CombLayerComplete(){
        GameObject.Find("CombDust").GetComponent<SpriteRenderer>().enabled = false;
		// Disabling DragDrop2D on the scraper's first child stops further dragging before the set
		// slides off to x = 12.
		GameObject.Find("ScraperSet").transform.GetChild (0).GetComponent<DragDrop2D> ().enabled = false;
		GameObject.Find("ScraperSet").transform.DOLocalMoveX(12,1,false);
		GameObject.Find("CutLine1").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("CutLine2").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Knife").transform.DOLocalMove(new Vector2(0.87f,2.7f),1,false);
        Debug.Log("Layer Complete");
    }

	void CuttingFirstLine(){
        GameObject.Find("CutLine1").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Comb1").GetComponent<SpriteRenderer>().enabled = false;

		// Comb4 slides in where Comb1 was hidden, and the knife leaves while Knife1 moves to the
		// second line.
		GameObject.Find("Comb4").transform.DOLocalMoveX(1.9f,1,false);

		GameObject.Find("Knife").transform.DOLocalMoveX(10,1,false);
		GameObject.Find("Knife1").transform.DOLocalMove(new Vector2(-0.63f,2.7f),1,false);
	}

    void CuttingSecondLine(){
        GameObject.Find("CutLine2").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Comb2").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("Comb5").transform.DOLocalMoveX(0.2f,1,false);

		GameObject.Find("Knife1").transform.DOLocalMoveX(0,1,false);
		// The delays stage the scene change. After 2 s Comb1 and Bg leave as Bg1 enters, the bowl
		// arrives at 3 s and the first comb piece at 4 s, while HintArrow1 starts fading in at
		// once.
		GameObject.Find("Comb1").transform.DOLocalMoveX(-10,1,false).SetDelay(2.0f);
		GameObject.Find("Bg").transform.DOLocalMoveX(-10,1,false).SetDelay(2.0f);
		GameObject.Find("Bg1").transform.DOLocalMoveX(0,1,false).SetDelay(2.0f);
		GameObject.Find("Bowl").transform.DOLocalMoveX(0,1,false).SetDelay(3.0f);
		GameObject.Find("CombS1").transform.DOLocalMoveX(0,1,false).SetDelay(4.0f);
		GameObject.Find("HintArrow1").GetComponent<SpriteRenderer>().DOFade (1, 1);
    }

    void PressingHoneyComb(){
        GameObject.Find("CombP1").GetComponent<ParticleSystem>().Play();
		GameObject.Find("CombS1C").GetComponent<SpriteRenderer>().DOFade ( 1,5);
		// BHoney rises to y = -1.13 over 4 s after a 1 s delay, and only when that finishes does
		// PressedCombBack1 swap in the next comb. The later pressings raise it to -0.7 and then
		// -0.45, so the level climbs in three stages and the pressings are meant to run in order.
		GameObject.Find("BHoney").transform.DOLocalMoveY (-1.13f,4,false).SetDelay(1.0f).OnComplete(PressedCombBack1);
		GameObject.Find("drops").GetComponent<AudioSource> ().Play ();
    }
    void PressedCombBack1(){
        GameObject.Find("CombS1").transform.DOLocalMoveX(10,1,false);
        GameObject.Find("CombS2").transform.DOLocalMoveX(0,1,false);
        GameObject.Find("HintArrow1").GetComponent<SpriteRenderer>().DOFade (0, 0.1f);
        GameObject.Find("HintArrow2").GetComponent<SpriteRenderer>().DOFade (1, 1);
    }

       void PressingHoneyComb2(){
        GameObject.Find("CombP2").GetComponent<ParticleSystem>().Play();
		GameObject.Find("CombS2C").GetComponent<SpriteRenderer>().DOFade ( 1,5);
		GameObject.Find("BHoney").transform.DOLocalMoveY (-0.7f,4,false).SetDelay(1.0f).OnComplete(PressedCombBack2);
		GameObject.Find("drops").GetComponent<AudioSource> ().Play ();
    }
    void PressedCombBack2(){
        GameObject.Find("CombS2").transform.DOLocalMoveX(10,1,false);
        GameObject.Find("CombS3").transform.DOLocalMoveX(0,1,false);
        GameObject.Find("HintArrow2").GetComponent<SpriteRenderer>().DOFade (0, 1);
        GameObject.Find("HintArrow3").GetComponent<SpriteRenderer>().DOFade (1, 1);
    }

    
       void PressingHoneyComb3(){
        GameObject.Find("CombP3").GetComponent<ParticleSystem>().Play();
		GameObject.Find("CombS3C").GetComponent<SpriteRenderer>().DOFade ( 1,5);
		GameObject.Find("BHoney").transform.DOLocalMoveY (-0.45f,4,false).SetDelay(1.0f).OnComplete(PressedCombBack3);
		GameObject.Find("drops").GetComponent<AudioSource> ().Play ();
    }
    void PressedCombBack3(){
        GameObject.Find("CombS3").transform.DOLocalMoveX(10,1,false);
               GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2 (0.7f, -0.7f), 1, false);
		GameObject.Find("Replay").transform.DOLocalMove(new Vector2 (1.8f, -0.7f), 1, false);  
        GameObject.Find("HintArrow3").GetComponent<SpriteRenderer>().DOFade (0,0.1f);
        // FindObjectOfType returns the first active LastParticle it finds, so one must be present
        // in the scene.
        FindObjectOfType<LastParticle>().PlayParticle();
    }
}
