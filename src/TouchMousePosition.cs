/*
 * Draws a stroke with a LineRenderer under the pointer while the mouse button or touch is held.
 * Update polls the button each frame and calls the press, release and drag handlers itself. Press
 * and drag move this object and startingPoint to the pointer. The first drag frame instantiates a
 * new line under lineParent and starts the sound and particles, and each drag frame adds
 * startingPoint's position as a point. Release flushes the points, clears them and sends this
 * object back to GameManager's old_pos.
 */
using System.Collections.Generic;
using UnityEngine;

public class TouchMousePosition : MonoBehaviour
{
    
    public float startWidth = 1f;
    public float endWidth = 1f;
    public float threshold = 0.001f;
    public GameObject line;
    public GameObject lineParent;
    public GameObject startingPoint;
    public GameObject lineDrawArea;
    LineRenderer lineRenderer;
    Camera thisCamera;
    int lineCount;
    GameObject currLine;
    bool isDrawLine;
    Vector3 offset, BL, TR;
    List<Vector3> linePoints = new List<Vector3>();

    /// <summary>
    /// Starts far from any point, so the first position of the first stroke always passes the
    /// threshold; it is not reset between strokes.
    /// </summary>
    private Vector3 lastPos = Vector3.one * float.MaxValue;
    bool initLine;
    public bool create_line;
    public bool isPlayParticle;
    public GameObject objParticle;
    void Awake()
    {
        thisCamera = Camera.main;
    }
    void Start()
    {
        BL = lineDrawArea.transform.Find("BL").transform.localPosition;
        TR = lineDrawArea.transform.Find("TR").transform.localPosition;
        create_line = false;
    }
    public void OnMouseDown()
    {
        
        // While create_line is true, presses and drags neither move anything nor draw.
        if (create_line)
            return;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f));
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        gameObject.transform.position = new Vector3(mousePos.x, mousePos.y, 0);
        startingPoint.transform.position = new Vector3(mousePos.x, mousePos.y, 0);
    }

    void DrawLine()
    {
        
        Vector3 pos = Input.mousePosition;
        pos.z = thisCamera.nearClipPlane;
        Vector3 worldPos = startingPoint.transform.position;
        float distance = Vector3.Distance(lastPos, worldPos);
        // A point closer than threshold to the last kept one is dropped, so a still pointer adds
        // nothing.
        if (distance <= threshold)
        {
            
            return;
        }
        
        lastPos = worldPos;

        if (linePoints == null)
            linePoints = new List<Vector3>();
        linePoints.Add(worldPos);
        if (isDrawLine)
            UpdateLine();

    }

    public void OnMouseDrag()
    {
        if (create_line)
            return;
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0.0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint);
        gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0.0f);
        startingPoint.transform.position = new Vector3(curPosition.x, curPosition.y, 0.0f);
        if (!initLine)
        {
            InitLine();
            initLine = true;
            if(GameObject.Find("cream_s"))
            {
                GameObject.Find("cream_s").GetComponent<AudioSource>().Play();
            }
            else
            {

            }
            if(isPlayParticle && objParticle)
            {
                objParticle.GetComponent<ParticleSystem>().Play();
            }
        }


        DrawLine();
    }

    public void OnMouseUp()
    {
        // UpdateLine has to run first: ResetLine clears isDrawLine, and after that UpdateLine does
        // nothing.
        UpdateLine();
        ResetLine();
        initLine = false;
        // old_pos is applied as a local position, not a world one.
        gameObject.transform.localPosition = GameManager.Instance.old_pos;
        if(GameObject.Find("cream_s"))
        {
            GameObject.Find("cream_s").GetComponent<AudioSource>().Stop();
        }
        else
        {

        }
        if(isPlayParticle  && objParticle)
        {
            objParticle.GetComponent<ParticleSystem>().Stop();
        }
    }

    public void OnMouseUpFortouch()
    {
        initLine = false;
        UpdateLine();  
        ResetLine();
    }

    void InitLine()
    {
        // Each stroke gets its own line instance, and earlier ones stay under lineParent. Position
        // 0 set below is overwritten by the first kept point once UpdateLine runs.
        currLine = Instantiate(line);
        currLine.transform.SetParent(lineParent.transform);
        lineRenderer = currLine.GetComponent<LineRenderer>();
        lineRenderer.SetPosition(0, startingPoint.transform.position);
        isDrawLine = true;
    }

    void UpdateLine()
    {
        // Only while a stroke is drawn: on release both OnMouseUp and OnMouseUpFortouch flush, and
        // the second one must not empty the stroke the first has kept.
        if(lineRenderer && isDrawLine)
        {
            lineRenderer.startWidth = startWidth;
            lineRenderer.endWidth = endWidth;
            lineRenderer.positionCount = linePoints.Count;
            // lineCount counts the positions already written, so only new ones are set. Example:
            // with 5 written and 7 points, the loop sets indices 5 and 6.
            for (int i = lineCount; i < linePoints.Count; i++)
            {
                lineRenderer.SetPosition(i,linePoints[i]);
            }
            lineCount = linePoints.Count;
        }
        
    }

    void ResetLine()
    {
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // GetMouseButton is also true in the frame the button goes down, so the drag handler
            // runs in that same frame and the stroke starts at the press.
            OnMouseDown();
        }
        if (Input.GetMouseButtonUp(0))
        {
            OnMouseUpFortouch();
        }
        if (Input.GetMouseButton(0))
        {
            OnMouseDrag();
        }
    }
}
