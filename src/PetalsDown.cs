using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PetalsDown : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Subscribes to a static event; OnDestroy removes the handler, so a destroyed or reloaded
		// screen no longer counts swipes.
		SwipeDetector.OnSwipe += SwipeDetector_OnSwipe;
	}

	void OnDestroy () {
		SwipeDetector.OnSwipe -= SwipeDetector_OnSwipe;
	}

	int count = 0;

	private void SwipeDetector_OnSwipe(SwipeData data)
	{
		count++;
		Debug.Log("Swipe count : "+count);

		// Adding a Rigidbody2D makes the swiped petal fall under gravity.
		if(!data.clickObject.GetComponent<Rigidbody2D>())
		{
			data.clickObject.AddComponent<Rigidbody2D>();
		}

		// Sounds "Xy1" to "Xy5" play in turn. Every sixth swipe is silent, for example count 6 and
		// 12.
		if(count %6 != 0)
		{
			GameObject.Find("Xy"+(count%6) ).GetComponent<AudioSource>().Play();
		}
	}
}
