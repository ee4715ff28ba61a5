/*
 * Fades both loading-screen images under Panel/LoadingImg to transparent or opaque with DOTween,
 * using one shared duration so the two images change together.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FadeScreen : MonoBehaviour
{
    public void FadeOutLoadingScreen(float time)
   {
        gameObject.transform.Find("Panel/LoadingImg").GetComponent<Image>().DOFade(0, time);
        gameObject.transform.Find("Panel/LoadingImg/Image").GetComponent<Image>().DOFade(0, time);
    }
    public void FadeInLoadingScreen(float time)
    {
        gameObject.transform.Find("Panel/LoadingImg").GetComponent<Image>().DOFade(1, time);
        gameObject.transform.Find("Panel/LoadingImg/Image").GetComponent<Image>().DOFade(1, time);
    }
}
