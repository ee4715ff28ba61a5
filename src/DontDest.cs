using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class DontDest : MonoBehaviour {
	
	static DontDest kept;

	// Use this for initialization
	void Start () 
	{
	// Persists across scene loads, so the back key works in every scene; the copy that comes with
	// the first scene when it loads again is removed, so one is kept.
	if (kept) {
		Destroy (this);
		return;
	}
	kept = this;
	DontDestroyOnLoad (gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only in the frame the key goes down, so one press is one step back.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (SceneManager.GetActiveScene ().buildIndex == 0) {
				Application.Quit ();
			}
			if (SceneManager.GetActiveScene ().buildIndex == 1) {
				SceneManager.LoadScene (0);
			
			}
			if (SceneManager.GetActiveScene ().buildIndex > 1) {
				SceneManager.LoadScene (1);

			
			}
		
		}
	}
}
