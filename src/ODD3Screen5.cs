/*
 * Zooms a hand image so that, three seconds after the scene starts, the hand moves and scales
 * toward the first finger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ODD3Screen5 : MonoBehaviour
{
	public GameObject Hand;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        yield return new WaitForSeconds (3);
        // Start is a coroutine here, so Unity waits out the 3 s before this call.
        ZoomHandsFinger (1);

    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void ZoomHandsFinger(int finger)
    {
        // Position and scale tween together over 1 s. Cases 2 and 3 share one target, and any
        // other finger number does nothing.
        switch (finger)
		{
			case 1:
				Hand.transform.DOLocalMove (new Vector2 (4.7f, -3.7f), 1, false);
				Hand.transform.DOScale (new Vector2 (2f, 2f), 1);

                break;
            case 2:
			Hand.transform.DOLocalMove (new Vector2 (1f, -6.25f), 1, false);
			Hand.transform.DOScale (new Vector2 (2f, 2f), 1);

                break;
            case 3:
			Hand.transform.DOLocalMove (new Vector2 (1f, -6.25f), 1, false);
			Hand.transform.DOScale (new Vector2 (2f, 2f), 1);

                break;
            case 4:
			Hand.transform.DOLocalMove (new Vector2 (-4.5f, -9f), 1, false);
			Hand.transform.DOScale (new Vector2 (3f, 3f), 1);

                break;
            case 5:
			Hand.transform.DOLocalMove (new Vector2 (-7.37f, -0.47f), 1, false);
			Hand.transform.DOScale (new Vector2 (3f, 3f), 1);
                break;
        }

    }
}
