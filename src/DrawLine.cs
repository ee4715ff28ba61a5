/*
 * Freehand drawing with the left mouse button. A press instantiates a new line under lineParent.
 * Each frame the button is held, the pointer is converted to world space at the near clip plane
 * and added if it moved more than threshold. Release clears the point list, so the next press
 * starts a fresh line while earlier lines stay visible.
 */
using System.Collections.Generic;
using UnityEngine;

public class DrawLine : MonoBehaviour
{
    public GameObject line;
    public GameObject lineParent;
    public float startWidth = 1.0f;
    public float endWidth = 1.0f;
    public float threshold = 0.001f;

	private LineRenderer lineRenderer;
	private Camera thisCamera;

    private int lineCount = 0;
    private GameObject currLine;
    private List<Vector3> linePoints = new List<Vector3>();
    private bool isDrawLine = false;



    Vector3 lastPos = Vector3.one * float.MaxValue;

    private void Awake()
	{
		thisCamera = Camera.main;
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			currLine = Instantiate(line);
			currLine.transform.SetParent(lineParent.transform);

			lineRenderer = currLine.GetComponent<LineRenderer>();

			// This first position uses the raw mouse z of 0, unlike the near-clip depth used for
			// the held-button points below.
			lineRenderer.SetPosition(0, Camera.main.ScreenToWorldPoint(Input.mousePosition));
			isDrawLine = true;
		}

		if (Input.GetMouseButton(0))
		{
            
            Vector3 currPos = Input.mousePosition;
			currPos.z = thisCamera.nearClipPlane;
			Vector3 worldPos = thisCamera.ScreenToWorldPoint(currPos);

			float dist = Vector3.Distance(lastPos, worldPos);
            if (dist <= threshold)
            {
                return;
            }
            lastPos = worldPos;

			if (linePoints == null)
			{
				linePoints = new List<Vector3>();
			}

            Debug.Log(worldPos);
			linePoints.Add(worldPos);

            if (isDrawLine)
            {
                UpdateLine();
            }
		}
		if (Input.GetMouseButtonUp(0))
		{
			ResetLine();
		}
	}

	private void UpdateLine()
	{
		lineRenderer.startWidth = startWidth;
		lineRenderer.endWidth = endWidth;
		lineRenderer.positionCount = linePoints.Count;

		// Writes only the points added since the last call, starting at index lineCount.
		for (int i = lineCount; i < linePoints.Count; i++)
		{
			lineRenderer.SetPosition(i, linePoints[i]);
		}

        lineCount = linePoints.Count;

    }
	private void ResetLine()
	{
        linePoints.Clear();
        lineCount = 0;
        isDrawLine = false;

    }
}
