/*
 * Turns a bobbing object into a door that moves the player character to (tagX, tagY) after a short
 * transition. A click plays a sound, restarts changeMask and sets changeDelay half a second ahead.
 * Once the delay passes, Update resets the controller's borders, places and faces the character,
 * calls cameraFinish and puts the camera 2 units ahead. changeDelay 0 means idle, and clicks are
 * ignored while a move is pending.
 */
using UnityEngine;
using UnityEngine.UI;

public class roomTransport : MonoBehaviour
{
    MyUIHoverListener uiListener;
    public float tagX;
    public float tagY;
    public float resetBorderL = -24;
    public float resetBorderR = 7;
    public GameObject cocoa;

    public GameObject changeMask;


    float myy;
    float yChange = 0.01f;

    public bool facetoRight = true;

    float changeDelay = 0;
    // Use this for initialization
    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        myy = this.transform.position.y;
        if (parameters.home == 4)
        {
            //裏口の位置の微調整
            tagY -= 0.65f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (changeDelay != 0f && changeDelay < Time.time)
        {
            changeDelay = 0f;
            GameObject.Find("scriptmanager").GetComponent<playerComtrol>().borderLeft = resetBorderL;
            GameObject.Find("scriptmanager").GetComponent<playerComtrol>().borderRight = resetBorderR;

            cocoa.transform.position = new Vector3(tagX, tagY, cocoa.transform.position.z);
            if (facetoRight)
            {
                if (cocoa.transform.localScale.x > 0)
                {
                    // A negative x scale means facing right here. Flipping only when needed means
                    // repeated moves never toggle the facing back.
                    cocoa.transform.localScale = new Vector3(cocoa.transform.localScale.x * -1, cocoa.transform.localScale.y, cocoa.transform.localScale.z);
                }
                GameObject.Find("scriptmanager").GetComponent<playerComtrol>().cameraFinish(true);
                Camera.main.transform.position = new Vector3(tagX + 2f, tagY, Camera.main.transform.position.z);
            }
            else
            {
                if (cocoa.transform.localScale.x < 0)
                {
                    cocoa.transform.localScale = new Vector3(cocoa.transform.localScale.x * -1, cocoa.transform.localScale.y, cocoa.transform.localScale.z);
                }
                GameObject.Find("scriptmanager").GetComponent<playerComtrol>().cameraFinish(false);
                Camera.main.transform.position = new Vector3(tagX - 2f, tagY, Camera.main.transform.position.z);
            }


        }
        // Bobs 0.01 per frame and reverses once it passes 0.3 above or below the starting height.
        this.transform.position += new Vector3(0f, yChange, 0f);

        if (this.transform.position.y > myy + 0.3f || this.transform.position.y < myy - 0.3f)
        {
            yChange *= -1f;
        }

    }

    private void OnMouseDown()
    {
        if(uiListener.isUIOverride)
        {
            return;
        }

        if (changeDelay != 0)
        {
            return;
        }

        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();

        }
        catch
        {


        }

        changeMask.SetActive(false);
        // Turning it off and then on re-enables the mask even if it was already active.
        changeMask.SetActive(true);
        changeDelay = Time.time + 0.5f;

    }
}
