/*
 * Sprays a burst of sprinkles where the player presses, but only once a topping has been chosen
 * through GameManager's TopingActive flag. A press whose raycast at the pointer hits a collider
 * spawns maxPInsAtOnce sprinkles under sprinklesParent. Each sprinkle grows in and slides to a
 * random height.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class SpraySprinkles : MonoBehaviour
{
    public GameObject prefabSprikle, sprinklesParent;
    public string TagName;
    public int maxPInsAtOnce;

    float minMass = 1f, maxMass = 1.6f;
    bool clickable = true;

    void Update()
    {
        if (GameManager.Instance.TopingActive)
        {
            if (clickable)
            {

                Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);


                if (Input.GetMouseButtonDown(0))
                {
                    RaycastHit2D hit = Physics2D.Raycast(mousePos, Vector3.forward);
                    if (hit.collider != null)
                    {
                        // clickable is cleared here and set back on the loop's last pass, all
                        // within the same frame. If maxPInsAtOnce is 0 or less, the loop never
                        // runs and every later press is ignored.
                        clickable = false;
                        for (int i = 0; i < maxPInsAtOnce; i++)
                        {
                            float x = UnityEngine.Random.Range(-1.3f, 1.3f);
                            // Spawned at a random x between -1.3 and 1.3 and at the hit's y, not
                            // at the pointer's x.
                            GameObject spakles = Instantiate(prefabSprikle, new Vector3(x, hit.point.y), Quaternion.identity);
                            spakles.GetComponent<SpriteRenderer>().tag = TagName;
                            spakles.transform.SetParent(sprinklesParent.transform);
                            spakles.transform.DOScale(UnityEngine.Random.Range(.3f, .5f), .3f);
                            // Landing height: a press above 2.85 gives a random y between 0.85 and
                            // 2.85; otherwise the y falls between 0.7 and the pointer's y.
                            if (mousePos.y > 2.85f)
                            {
                                spakles.transform.DOMoveY(UnityEngine.Random.Range(.85f, 2.85f), 1f);
                            }
                            else
                            {
                                spakles.transform.DOMoveY(UnityEngine.Random.Range(.7f, mousePos.y), 1f);
                            }
                            SoundManager.PlaySfx("chime");
                            
							GameObject.Find("Hands").GetComponent<SpriteRenderer>().enabled =false;
                            if (i == maxPInsAtOnce - 1)
                            {
                                clickable = true;
                            }
                        }
                    }
                }
            }
        }
    }
}
