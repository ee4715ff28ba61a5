/*
 * Runs a two-tool sequence. When the machine finishes the large bread, it slides out and RazerCall
 * swaps items[0] for items[1] and brings in the razer. When the razer finishes the small bread, it
 * slides out and the back and replay buttons appear with a particle burst. Each handoff waits on a
 * tween's OnComplete, so the next tool appears only after the previous one has left. items needs
 * at least two entries.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class ODD3Screen4 : MonoBehaviour
{
    public GameObject[] items;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void RazerMechineBreadComplete(){
        GameObject.Find("BreadBig").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("MMechine").transform.GetChild(0).GetComponent<DragDrop2D>().enabled = false;
        GameObject.Find("MMechine").transform.DOLocalMoveX(12,1,false).OnComplete(RazerCall);
    }

    void RazerCall(){
        items [0].SetActive (false);
        items [1].SetActive (true);
        GameObject.Find("Razer").transform.DOLocalMoveX(0,1,false);
        // From here BreadSmall draws only outside sprite masks, at sorting order 7.
        GameObject.Find("BreadSmall").GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;
        GameObject.Find("BreadSmall").GetComponent<SpriteRenderer>().sortingOrder =7;

    }
    void RazerBreadComplete(){
        GameObject.Find("BreadSmall").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("MRazer").transform.GetChild(0).GetComponent<DragDrop2D>().enabled = false;
        GameObject.Find("MRazer").transform.DOLocalMoveX(12,1,false).OnComplete(CleanBudy);
    }
    void CleanBudy(){
		GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2 (0.7f, -0.7f), 1, false);
		GameObject.Find("Replay").transform.DOLocalMove(new Vector2 (1.8f, -0.7f), 1, false);
        FindObjectOfType<LastParticle>().PlayParticle();
    }

    void SelectionScreen()
    {
        // Loads by build index 1, while RestartLevel reloads the active scene by name.
        SceneManager.LoadScene(1);
    }

    void RestartLevel()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name); 
    }
}
