/*
 * Plays a six-step exchange that switches the speaker twice, then loads room1Scene. Start fits the
 * camera to chkPoint. Update runs step 0 unprompted and runs later steps on a left click once the
 * 1.3-second lock in timeRecode has passed, with misAction choosing the step by mission. The final
 * step fades both characters and boxes, enables endMask and raises finishStory, so Update loads
 * the next scene after the lock.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class story3 : MonoBehaviour {

    //coco sprite
    public Sprite cocoa14;

    //camera viewchk
    public GameObject chkPoint;

    //alpha screen
    public GameObject endMask;

    //ue4,unity theater 
    public theaterSctipt ue4;
    public theaterSctipt unity;

    //text area
    public textScript msgBox;
    public textScript nameBox;

    //action progress
    private int mission = 0;
    private bool finishStory = false;
    private float timeRecode = 0.0f;

    void Start()
    {
        //camera viewchk
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0)
        {
            Camera.main.orthographicSize += 0.5f;
        }
    }

    void Update()
    {
        if (mission == 0)
        {
            misAction();
        }

        // finishStory is cleared first, so LoadSceneAsync is requested once rather than on every
        // frame until the scene changes.
        if (finishStory && timeRecode < Time.time)
        {
            finishStory = false;
            SceneManager.LoadSceneAsync("room1Scene");
        }

        if (Input.GetMouseButtonDown(0) && timeRecode < Time.time)
        {
            misAction();
        }
    }

    private void misAction()
    {
        if (mission == 0)
        {
            ue4.setgray();
            ue4.alphaUp();
            ue4.intoFromRight();
            unity.alphaUp();
            unity.intoFromLeft();

            msgBox.alphaValues = 1.0f;
            nameBox.alphaValues = 1.0f;
            nameBox.setMyText("Silent Grandmother");
            msgBox.setMyText(".......");
        }
        else if (mission == 1)
        {
            msgBox.setMyText(".........................................................................................................");
        }
        else if (mission == 2)
        {
            // Highlights ue4 as the speaker; this step changes no sprite and starts no shake.
            ue4.setWhite();
            unity.setgray();
            ue4.setOrder(9);
            nameBox.setMyText("Cocoa");
            msgBox.setMyText("..............");
        }
        else if (mission == 3)
        {
            msgBox.setMyText("Thank you for inviting..Nice to meet you??");
        }
        else if (mission == 4)
        {
            // Hands the turn back: unity goes white, ue4 goes gray, and sortingOrder 0 drops ue4
            // back from the 9 set two steps earlier.
            unity.setWhite();
            ue4.setgray();
            ue4.setOrder(0);
            nameBox.setMyText("Silent Grandmother");
            msgBox.setMyText("Nice to meet you, too...");
        }
        else if (mission == 5)
        {
            unity.alphaDown();
            ue4.alphaDown();

            msgBox.alphaValues = 0f;
            nameBox.alphaValues = 0f;
            nameBox.setMyText(string.Empty);
            msgBox.setMyText(string.Empty);
            endMask.SetActive(true);
            finishStory = true;
        }

        mission++;
        timeRecode = Time.time + 1.3f;
    }



}
