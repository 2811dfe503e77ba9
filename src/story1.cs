/*
 * Runs a four-step dialogue between two theaterSctipt characters, ue4 and unity, with textScript
 * boxes for the name and the message, then loads room1Scene. Update plays step 0 on the first
 * frame and each later step on a left click. misAction applies the step chosen by mission,
 * advances it and blocks clicks for 1.3 seconds through timeRecode. The last step fades
 * everything, shows endMask and sets finishStory, and Update loads the scene once that block ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class story1 : MonoBehaviour {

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
        if (mission==0)
        {
            misAction();
        }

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
        if (mission==0)
        {
            ue4.setgray();
            ue4.alphaUp();
            ue4.intoFromRight();
            unity.alphaUp();
            unity.intoFromLeft();

            msgBox.alphaValues = 1.0f;
            nameBox.alphaValues = 1.0f;
            nameBox.setMyText("Friendly Father");
            msgBox.setMyText("Nice to meet you and welcome to my family.");
        }
        else if (mission == 1)
        {
            msgBox.setMyText("I have a daughter in my family and she will heppy to dewll together with you.");
        }
        else if (mission == 2)
        {
            ue4.setWhite();
            unity.setgray();
            ue4.shakingUpDown();
            ue4.setOrder(9);
            ue4.setEmotion(cocoa14);
            nameBox.setMyText("Cocoa");
            msgBox.setMyText("Nice to meet you!");
        }
        else if (mission == 3)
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

        // Also runs past the last step, when no branch matches, so a late click only pushes the
        // scene load back by another 1.3 seconds.
        mission++;
        timeRecode = Time.time + 1.3f;
    }



}
