/*
 * Drives a selection screen. Forward and Backward step the Scroll object through preset local
 * positions. Selection shows a loading overlay, makes one of three ad calls in rotation from a
 * stored counter, then loads a scene picked by number. The field num holds the current stop, and
 * neither step method moves it below 0 or past the last index of MovePos.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ODD3Screen2 : MonoBehaviour
{
    public GameObject Scroll;
    public Vector3[] MovePos;
    int num =0;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Forward()
    {
        // With an empty MovePos the bound is -1, so no step happens.
        if(num<MovePos.Length-1){
            num++;
            Scroll.transform.DOLocalMove (MovePos[num], 1,false).SetEase(Ease.OutBack);
        }
    }

    public void Backward(){
        if(num>0){
            num--;
            // Backward uses the default ease, so only forward steps overshoot with OutBack.
            Scroll.transform.DOLocalMove (MovePos[num], 1,false);
        }
    }
    public void Selection(int num){
        // The parameter num shadows the field, so choosing a scene never changes the scroll stop.
        StartCoroutine(ShowADs(num));
    }

    IEnumerator ShowADs(int num){
        GameObject loading = Instantiate(Resources.Load("LoadingCanvas")as GameObject);
		loading.GetComponent<FadeScreen>().FadeInLoadingScreen(0.1f);
		yield return new WaitForSeconds (0.1f);
		// AdsCount defaults to 1, so the first run stores 2 and takes the middle branch. Later
		// runs store 3, 4, 5 and so on, cycling through remainders 0, 1, 2.
		PlayerPrefs.SetInt ("AdsCount", PlayerPrefs.GetInt ("AdsCount", 1) + 1);
		if (PlayerPrefs.GetInt ("AdsCount") % 3 == 1) {
			AdsHandler.Instance.ShowIntestitialAdmob ();
		} else if (PlayerPrefs.GetInt ("AdsCount") % 3 == 2) {
			AdsHandler.Instance.ShowUnityAd ();
		} else {
			AdsHandler.Instance.ShowChartbost ();
		}
		yield return new WaitForSeconds (0.4f);
		loading.GetComponent<FadeScreen> ().FadeOutLoadingScreen (1.4f);
		yield return new WaitForSeconds (1);
        // Values outside 1 to 9 load no scene.
        switch(num){
            case 1:
            SceneManager.LoadScene("OOD3Screen3");
            break;

            case 2:
            SceneManager.LoadScene("OOD3Screen10");
            break;

            case 3:
            SceneManager.LoadScene("OOD3Screen11");
            break;

            case 4:
            SceneManager.LoadScene("OOD3Screen7");
            break;

            case 5:
            SceneManager.LoadScene("OOD3Screen4");
            break;

            case 6:
            SceneManager.LoadScene("OOD3Screen6");
            break;

            case 7:
            SceneManager.LoadScene("OOD3Screen12");
            break;

            case 8:
            SceneManager.LoadScene("OOD3Screen8");
            break;

            case 9:
            SceneManager.LoadScene("OOD3Screen9");
            break;
        }
    }

}
