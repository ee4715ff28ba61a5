/*
 * Drags the object along one locked axis and stretches ScaleObject to follow it. A press stores
 * the gap between the object and the pointer, and the distance from p1 to p2. Each drag frame
 * moves the object to the pointer plus that gap and pins the locked coordinate to BoundOn. It then
 * sets ScaleObject's scale on the free axis from how far the object is from p1, compared with that
 * stored distance. The three events let other scripts react to press, drag and release.
 */
using UnityEngine;
using DG.Tweening;
using System;
[RequireComponent(typeof (BoxCollider))]
public class DragBounds1: MonoBehaviour
{
 
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;
    public bool BoundonX;
    public bool BoundonY;
    public Vector3 BoundOn;
    bool start;
    bool end; 
    public Vector3 initialMousePos;
    public Vector3 endMousePos;
    private Vector3 v3Pos;
    private Vector3 distMain; 
    private Vector3 newDist;
    private float ratios;
    public GameObject ScaleObject; 
    public GameObject p1; 
    public GameObject p2; 
    private float dist; 

   

    
    void OnMouseDown()
    {
       

       
        // Kept so the grab point stays under the pointer, instead of the object snapping its
        // centre to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }
        
        // inDrag and inDragX divide by dist, so it must be measured here before any drag frame; if
        // p1 and p2 coincide, that division is by zero.
        MeasureDistance();
SoundManager.PlaySfx("Click1");

    }

    void OnMouseDrag()
    {
        
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
       
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // With BoundonX set, BoundOn.x overwrites this clamp just below, so the clamp only limits
        // x when y is the locked axis.
        curPosition.x = Mathf.Clamp(curPosition.x, -2.5f, 2.5f);
        
        Debug.Log("call drag");

        // If BoundOn is all zero or neither flag is set, the object stays where it was and only
        // the move event fires.
        if (!BoundOn.Equals(Vector3.zero))
        {
            
           
                if (BoundonX)
                {
                    curPosition.x = BoundOn.x;
                    transform.position = curPosition;
                    Debug.Log("move");inDrag();
                }
                if (BoundonY)
                {
                    curPosition.y = BoundOn.y;
                    transform.position = curPosition;inDragX();
                }
           



        }
        
        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }



    }

    void OnMouseUp()
    {
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
       
        
						Debug.Log("pos y " + transform.position.y);
			
				if (gameObject.transform.name == "Cutter") {
						if (gameObject.transform.position.x > -2f) {
								if (gameObject.transform.position.x < 3f) {
										if (gameObject.transform.position.y > -2f) {
												if (gameObject.transform.position.y < 1.5f) {
													
												}
										}
								}
						}
				}

      
    }
  
    void MeasureDistance()
    {
        dist = Vector3.Distance(p2.transform.position, p1.transform.position);
        
        Debug.Log(dist);
        

    }

    void inDrag()
    {
        Vector3 newdist = gameObject.transform.position - p1.transform.position;
        
     
        
           // The free axis is y, since x is pinned. Example: with dist 4 and the object 2 above
           // p1, the y scale is 0.2 + 2/4 = 0.7; at p1 itself it is 0.2.
           ScaleObject.transform.localScale = new Vector3(1, 0.2f + (newdist.y / dist));
        

       
    }
    void inDragX()
    {
       
        
        
             Vector3 newdist = gameObject.transform.position - p1.transform.position;
       
        
        
         // Mirrors inDrag for a pinned y: the x scale is 0.2 plus the x gap to p1 divided by dist.
         ScaleObject.transform.localScale = new Vector3(0.2f + (newdist.x / dist), 1);
      
      
    }

    void VisibleLayer()
    {
        
        ScaleObject.GetComponent<SpriteRenderer>().enabled = true;
    }
    void NotVisibleLayer()
    {
      
        ScaleObject.GetComponent<SpriteRenderer>().enabled = false;
    }


}
