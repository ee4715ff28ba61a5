/*
 * On start, Water tweens to the local origin over 2 s with an overshoot ease, then rises to y 10
 * over 1 s beginning at 2 s. BackBtn and Replay slide into place after 7 s. WaitAndRemove runs a
 * similar water pass with the WaveRemove sound and destroys every child of LineParent partway
 * through.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ODD3Screen10 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
        
            GameObject.Find("Water").transform.DOLocalMove(Vector2.zero, 2).SetEase(Ease.OutBack);
        
            GameObject.Find("Water").transform.DOLocalMove(new Vector2(0, 10),1).SetDelay(2).SetEase(Ease.Linear);




            GameObject.Find("BackBtn").transform.DOLocalMove(new Vector2(0.7f, -0.7f), 1).SetDelay(7);
        GameObject.Find("Replay").transform.DOLocalMove(new Vector2(1.8f, -0.7f), 1).SetDelay(7);
        

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator WaitAndRemove()
    {
        yield return new WaitForSeconds(0);
        GameObject.Find("Water").transform.DOLocalMove( Vector2.zero, 2).SetEase(Ease.OutBack);
        GameObject.Find("WaveRemove").GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(1f);
        // Destroy takes effect after the current frame, so childCount and the child indices stay
        // fixed while this loop runs.
        for (int i = 0; i < GameObject.Find("LineParent").transform.childCount; i++)
        {
            Destroy(GameObject.Find("LineParent").transform.GetChild(i).gameObject);
        }

        GameObject.Find("Water").transform.DOLocalMove(new Vector2(0, 10), 1).SetDelay(2).SetEase(Ease.Linear);
    }
}
