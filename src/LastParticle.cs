/*
 * Plays the end-of-level show. PlayParticle picks a random face sprite and starts a timed
 * coroutine. The coroutine shows the first text image, fades BlackScreen in to 0.8 alpha,
 * optionally starts a random chillMusic clip, and runs every particle system. It then fades the
 * screen out and shows the second text image and the face for two seconds. Music clips play on
 * temporary GameObjects that are destroyed once the clip length has passed.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class LastParticle : MonoBehaviour
{
    public GameObject BlackScreen;
    public ParticleSystem[] myParticles;
    public SpriteRenderer[] myTextImages;
    public Sprite[] FaceImage;
    public GameObject face;
    public bool isPlayingMusic;
    public AudioClip[] chillMusic;
    
    public void PlayParticle()
    {
        face.GetComponent<SpriteRenderer>().sprite = FaceImage[Random.Range(0, FaceImage.Length)];

        StartCoroutine(StopParticle());
    }

    IEnumerator StopParticle()
    {
        myTextImages[0].enabled = true;

        yield return new WaitForSeconds(0.3f);
        BlackScreen.SetActive(true);
        BlackScreen.GetComponent<SpriteRenderer>().DOFade(0.8f, 1);
        if (isPlayingMusic)
        {
            PlayIndependentSound(chillMusic[Random.Range(0, chillMusic.Length)]);
        }
        yield return new WaitForSeconds(1);
        // Particles start 1.3 s after PlayParticle and are stopped 9 s later, at about 10.3 s.
        for (int i = 0; i < myParticles.Length; i++)
        {
            myParticles[i].Play();
        }
        yield return new WaitForSeconds(1);
        myTextImages[0].enabled = false;
        yield return new WaitForSeconds(8);
        for (int i = 0; i < myParticles.Length; i++)
        {
            myParticles[i].Stop();
        }
        BlackScreen.GetComponent<SpriteRenderer>().DOFade(0, 1);
        yield return new WaitForSeconds(1);
        BlackScreen.SetActive(false);
        myTextImages[1].enabled = true;
        face.SetActive(true);
        yield return new WaitForSeconds(2);
        myTextImages[1].enabled = false;
        face.SetActive(false);
    }

    public void PlayIndependentSound(AudioClip clip)
    {
        GameObject soundGameObject = new GameObject();
        soundGameObject.AddComponent<AudioSource>();
        soundGameObject.GetComponent<AudioSource>().clip = clip;
        soundGameObject.GetComponent<AudioSource>().Play();
        // The coroutine is started by name, so its two arguments travel as one object array: the
        // GameObject and the clip length in seconds.
        StartCoroutine(
            "destroyEfxIndependentGO",
            new object[]
            {
               soundGameObject, soundGameObject.GetComponent<AudioSource>().clip.length
            }
        );

    }


  

    IEnumerator destroyEfxIndependentGO(object[] parms)
    {

        float time = (float)parms[1];
        yield return new WaitForSeconds(time);
        Destroy((GameObject)parms[0]);
    }
}
