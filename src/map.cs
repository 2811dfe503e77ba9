/*
 * Pans a camera object sideways by mouse or single-touch drag, keeping x between -19.5 and 23, and
 * hides a zoom-in mask once Time.time passes two seconds. Drags are ignored while
 * MyUIHoverListener on the Canvas reports the pointer over UI.
 */
using UnityEngine;

public class map : MonoBehaviour
{

    public GameObject chkPoint;
    public GameObject zoomInMask;
    public GameObject carmeraOBJ;
    private MyUIHoverListener uiListener;
    /// <summary>
    /// Camera and pointer positions at press time. Each held frame is computed from these, not from
    /// the previous frame.
    /// </summary>
    Vector3 dragStartPointer;
    Vector3 dragStartCamera;


    // Start is called before the first frame update
    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0) Camera.main.orthographicSize += 0.1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > 2f) zoomInMask.SetActive(false);

        if (Input.GetMouseButtonDown(0))
        {
            dragStartCamera = carmeraOBJ.transform.position;
            dragStartPointer = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            if (uiListener.isUIOverride)
                return;

            if (Input.touchCount > 1)
                return;

            // Moves the camera opposite to the pointer at 0.02 units per pixel from where the drag
            // began: dragging 100 pixels right moves it 2 units left. Clamping also forces y to 0
            // and z to -10.
            carmeraOBJ.transform.position = dragStartCamera + new Vector3((Input.mousePosition.x - dragStartPointer.x) * -0.02f, 0, 0);
            if (carmeraOBJ.transform.position.x > 23f)
            {
                carmeraOBJ.transform.position = new Vector3(23f, 0, -10);
            }
            else if (carmeraOBJ.transform.position.x < -19.5f)
            {
                carmeraOBJ.transform.position = new Vector3(-19.5f, 0, -10);
            }
        }

        if (Input.GetMouseButtonUp(0))
        {

        }

    }
}
