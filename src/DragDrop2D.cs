/*
 * Lets the player drag this object and, while it stays inside the box set by the BL and TR
 * children of lineDrawArea, traces a LineRenderer path that follows startingPoint. OnMouseDown
 * records the grab offset and starts the sound. OnMouseDrag moves the object and either starts or
 * extends a line, or, once the object is outside the box, resets the points and stops the sound
 * and particles. OnMouseUp does the same reset and returns the object to
 * GameManager.Instance.old_pos. Each re-entry into the box creates a new line under lineParent.
 */
using System.Collections.Generic;
using UnityEngine;

public class DragDrop2D : MonoBehaviour
{
    public GameObject line;
    public GameObject lineParent;
    public GameObject startingPoint;
    public float startWidth = 1.0f;
    public float endWidth = 1.0f;
    public float threshold = 0.001f;
    public GameObject lineDrawArea;

    private LineRenderer lineRenderer;
    private Camera thisCamera;

    private int lineCount = 0;
    private GameObject currLine;
    private List<Vector3> linePoints = new List<Vector3>();
    private bool isDrawLine = false;

    private Vector3 offset;

     
    /// <summary>
    /// Starts far from any real point, so the first DrawLine call always passes the threshold
    /// check.
    /// </summary>
    Vector3 lastPos = Vector3.one * float.MaxValue;
    private Vector3 BL;
    private Vector3 TR;
    private bool initLine;

    /// <summary>
    /// Start sets this to false. While it is true, OnMouseDown and OnMouseDrag return at once.
    /// </summary>
    public bool create_line;
    public bool isPlayParticle;
    public GameObject objParticle;
    public bool IsSoundPlay;
    public AudioSource playinclip;
    private void Awake()
    {
        thisCamera = Camera.main;
    }
    private void Start()
    {
        BL = lineDrawArea.transform.Find("BL").transform.localPosition;
        TR = lineDrawArea.transform.Find("TR").transform.localPosition; 
       create_line = false;
    }
    public void OnMouseDown()
    {
        if (create_line)
        {
            return;
        }
        // The z of 10 is the depth passed to ScreenToWorldPoint. The offset keeps the grabbed
        // point under the pointer instead of snapping the object's centre to it.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));

        if (IsSoundPlay)
        {
            if (!playinclip.isPlaying)
            {
                playinclip.Play();
                Debug.Log("play sound");
            }
        }



    }


    void DrawLine()
    {
         Vector3 worldPos =startingPoint.transform.position;

        float dist = Vector3.Distance(lastPos, worldPos);
        // Skips points that lie within threshold of the last kept point, so a pointer held still
        // adds no repeated points.
        if (dist <= threshold)
        {
            return;
        }
        lastPos = worldPos;

        if (linePoints == null)
        {
            linePoints = new List<Vector3>();
        }


      
        
            linePoints.Add(worldPos);
        

        if (isDrawLine)
        {
            UpdateLine();
        }
    }

    public void OnMouseDrag()
    {
        if (create_line)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);

        transform.position = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The four nested checks require the local position to be strictly inside the BL–TR box. A
        // position on or beyond any edge falls through to the reset below.
        if (gameObject.transform.localPosition.x > BL.x)
        {
            if (gameObject.transform.localPosition.y > BL.y)
            {
                if (gameObject.transform.localPosition.x < TR.x)
                {
                    if (gameObject.transform.localPosition.y < TR.y)
                    {
                        // initLine makes line creation and the particle start happen once per
                        // entry into the box. It is cleared whenever the object leaves the box or
                        // is released.
                        if (!initLine)
                        {
                            InitLine();
                            initLine = true;

                            if (isPlayParticle)
                            {
                                if (objParticle)
                                {
                                    objParticle.GetComponent<ParticleSystem>().Play();
                                }
                            }
                        }



                        DrawLine();
                        return;
                    }
                }

            }
        }
        ResetLine();
        initLine = false;

        if (IsSoundPlay)
        {
            if (playinclip.isPlaying)
            {
                playinclip.Stop();
            }
        }

        
        if (isPlayParticle)
        {
            if (objParticle)
            {
                objParticle.GetComponent<ParticleSystem>().Stop();
            }
        }

    }
    public void OnMouseUp()
    {
        ResetLine();
        initLine = false;
        // On release, the object always returns to the position stored on GameManager, whatever
        // was drawn.
        transform.localPosition = GameManager.Instance.old_pos;

        if (IsSoundPlay)
        {
            if (playinclip.isPlaying)
            {
                playinclip.Stop();
            }
        }


        if (isPlayParticle)
        {
            if (objParticle)
            {
                objParticle.GetComponent<ParticleSystem>().Stop();
            }
        }

    }

    public void OnMouseUpFortouch()
    {
        ResetLine();
        initLine = false;

        if (IsSoundPlay)
        {
            if (playinclip.isPlaying)
            {
                playinclip.Stop();
            }
        }


        if (isPlayParticle)
        {
            if (objParticle)
            {
                objParticle.GetComponent<ParticleSystem>().Stop();
            }
        }

        if (IsSoundPlay)
        {
            if (playinclip.isPlaying)
            {
                playinclip.Stop();
                Debug.Log("play sound");
            }
        }
    }


    /// <summary>
    /// Each call instantiates a new line object, and earlier lines stay under lineParent.
    /// </summary>
    private void InitLine()
    {
        currLine = Instantiate(line);
        currLine.transform.SetParent(lineParent.transform);
        lineRenderer = currLine.GetComponent<LineRenderer>();
        lineRenderer.SetPosition(0, startingPoint.transform.position);
        isDrawLine = true;
    }

    private void UpdateLine()
    {
        if (lineRenderer)
        {
            lineRenderer.startWidth = startWidth;
            lineRenderer.endWidth = endWidth;
            lineRenderer.positionCount = linePoints.Count;

            // Writes only the points added since the last update; lineCount marks how many are
            // already set. For example, with 3 points set and 5 in the list, indices 3 and 4 are
            // written and lineCount becomes 5.
            for (int i = lineCount; i < linePoints.Count; i++)
            {
                lineRenderer.SetPosition(i, linePoints[i]);
            }

            lineCount = linePoints.Count;
        }
    }
    /// <summary>
    /// Empties the point list but leaves the current line object and its drawn positions in place.
    /// </summary>
    private void ResetLine()
    {
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }
}
