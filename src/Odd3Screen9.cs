using UnityEngine;
using DG.Tweening;

/// <summary>
/// Component for the toy screen, scene OOD3Screen9.
/// </summary>
public class Odd3Screen9 : MonoBehaviour
{
    public Sprite[] toyImage;
    public GameObject Bar,toy;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void GlassSelction(int num){
        toy.GetComponent<SpriteRenderer>().enabled = true;
        // num is 1-based, so button 1 uses toyImage[0].
        toy.GetComponent<SpriteRenderer>().sprite = toyImage[num-1];
        // Releasing kinematic lets physics drop the toy. The back and replay buttons wait five
        // seconds for the fall.
        toy.GetComponent<Rigidbody>().isKinematic = false;
        Bar.SetActive(false);
        GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2(0.7f, -0.7f), 1, false).SetDelay(5);
        GameObject.Find("Replay").transform.DOLocalMove(new Vector2 (1.8f, -0.7f), 1, false).SetDelay(5);
        Debug.Log("click "+num);
    }
}
