/*
 * Drains a drink while the player holds a press on it. Pressing inside the square starts
 * Drinkables sinking, turns Tail back to zero rotation and plays the drink sound. Releasing stops
 * both tweens where they are.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using DG.Tweening;
using System;
[RequireComponent(typeof (BoxCollider))]
public class EatScript1 : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	private bool firsttime;
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
    // Use this for initialization
    void Start () 
	{
	firsttime  = false;
	}
    void OnMouseDown()
    {

        offset = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (offset.x < 12 && offset.x > -12 && offset.y < 12 && offset.y > -12)
        {
            Debug.Log("Started Eating");
            // Each press starts a fresh 5 s tween from the current height to -4.72. Release kills
            // it, so the level drains only while held.
            GameObject.Find("Drinkables").transform.DOMoveY(-4.72f, 5f);
            GameObject.Find("Tail").transform.DORotate(Vector3.zero, 2, RotateMode.Fast);


            // Checked so repeated presses don't restart the clip; release does not stop it.
            if (GameObject.Find("DrinkSound").GetComponent<AudioSource>().isPlaying == false)
            {
                
                GameObject.Find("DrinkSound").GetComponent<AudioSource>().Play();
                
               

            }

		}
        Cursor.visible = false;



        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
    }
    void OnMouseUp()
    {
        // DOKill stops the tweens without completing them, so the level keeps its current height
        // until the next press.
        GameObject.Find("Drinkables").transform.DOKill();
        GameObject.Find("Tail").transform.DOKill();
        
        
        Debug.Log("Mouse Up");



    }

}
