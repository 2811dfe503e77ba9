/*
 * Moves the cocoa character left or right from the on-screen stick and makes the camera follow
 * with a sliding horizontal offset. Start adjusts the scale for home 4 and records the base scale.
 * It then raises the camera and widens it until chkPoint is visible, and restores a saved
 * position. Update first moves the camera, limited by the border points, then applies the stick.
 * The sign of localScale.x shows the facing, and each turn re-measures cameraPosition as the
 * current gap between character and camera.
 */
using UnityEngine;

public class playerComtrol : MonoBehaviour {
	public float moveSpeed = 0.1f;
    private Vector3 direction;
    public stickScript mainStick;
    public GameObject chkPoint;
    public GameObject cocoa;
    private Animator ar;
    public float borderLeft = -58f;
    public float borderRight = 7f;
    private float cameraPosition = 0f;
    private float cameraHighChg = 1.5f;
    /// <summary>
    /// These keep the starting scale, so flips change only the sign of x and keep the size set in
    /// Start.
    /// </summary>
    private float dmsx = 1f;
    private float dmsy = 1f;
    private float dmsz = 1f;
    // Use this for initialization
    void Start () {
        if (parameters.home == 4)
        {
            cocoa.transform.localScale = new Vector3(0.4f, 0.4f, 1);
            cocoa.transform.position -= new Vector3(0f, 0.65f, 0f);
        }
        dmsx = cocoa.transform.localScale.x;
        dmsy = cocoa.transform.localScale.y;
        dmsz = cocoa.transform.localScale.z;
        ar = cocoa.GetComponent<Animator>();
        Camera.main.transform.position += new Vector3(0f,cameraHighChg,0f);
        // Grows the orthographic size in 0.1 steps until chkPoint's viewport y is no longer below
        // zero, that is, inside the bottom edge.
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0f)
        {
            Camera.main.orthographicSize += 0.1f;
        }
        // A zero vector means no saved position; the stored value is cleared after use so it
        // applies once.
        if(PlayerStats.backIchi != new Vector3(0f, 0f, 0f)){
            cocoa.transform.position = PlayerStats.backIchi;
            PlayerStats.backIchi = new Vector3(0f, 0f, 0f);
        }
    }
    public void cameraFinish(bool toRight)
    {
        if (toRight)
        {
            cameraPosition = -2.05f;
        }
        else
        {
            cameraPosition = 2.05f;
        }
    }
	// Update is called once per frame
	void Update () {
        if (cocoa.transform.localScale.x > 0f)
        {
            // The camera follows only while the left border point is still outside the viewport,
            // so it stops at the level edge.
            if (Camera.main.WorldToViewportPoint(new Vector3(borderLeft, 0f, 0f)).x < 0f)
            {
                if (cameraPosition > 2.05f)
                {
                    cameraPosition = cocoa.transform.position.x - Camera.main.transform.position.x;
                }
                else
                {
                    Camera.main.transform.position = new Vector3(cocoa.transform.position.x - cameraPosition, cocoa.transform.position.y + cameraHighChg, Camera.main.transform.position.z);
                    // cameraPosition creeps toward 2 by 0.05 per frame; from 1.0 it takes 20
                    // frames, so the camera drifts smoothly instead of jumping after a turn.
                    if (cameraPosition < 2f)
                    {
                        cameraPosition += 0.05f;
                    }
                }
            }
        }
        else if (cocoa.transform.localScale.x < 0f)
        {
            if (Camera.main.WorldToViewportPoint(new Vector3(borderRight, 0f, 0f)).x > 1f)
            {
                if (cameraPosition < -2.05f)
                {
                    cameraPosition = cocoa.transform.position.x - Camera.main.transform.position.x;
                }
                else
                {
                    Camera.main.transform.position = new Vector3(cocoa.transform.position.x - cameraPosition, cocoa.transform.position.y + cameraHighChg, Camera.main.transform.position.z);
                    if (cameraPosition > -2f)
                    {
                        cameraPosition -= 0.05f;
                    }
                }
                
            }
        }
        direction = mainStick.InputDirection;
        if (direction.x != 0)
        {
            ar.SetInteger("actionSwitch", 1);
            // A positive product means rightward motion; a turn flips localScale.x and resets the
            // offset to the present gap so the camera does not jump.
            if (direction.x * moveSpeed > 0)
            {
                cocoa.GetComponent<Rigidbody2D>().velocity = new Vector3(moveSpeed, 0f, 0f);
                if (cocoa.transform.localScale.x > 0f)
                {
                    cocoa.transform.localScale = new Vector3(-1f * dmsx, dmsy, dmsz);
                    cameraPosition = cocoa.transform.position.x - Camera.main.transform.position.x;
                }
            }
            else
            {
                cocoa.GetComponent<Rigidbody2D>().velocity = new Vector3(-1f * moveSpeed, 0f, 0f);
                if (cocoa.transform.localScale.x < 0f)
                {
                    cocoa.transform.localScale = new Vector3(dmsx, dmsy, dmsz);
                    cameraPosition = cocoa.transform.position.x- Camera.main.transform.position.x;
                }
            }
        }
        else
        {
            cocoa.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 0f, 0f);
            ar.SetInteger("actionSwitch", 0);
            
        }
    }
}
