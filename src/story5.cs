/*
 * Plays a nine-step morning dialogue between ue4 and unity, then loads room1Scene. Steps 1 to 6
 * alternate the speaker by swapping white and gray and moving ue4 between sortingOrder 9 and 0.
 * Step 7 fades unity while both targets slide left, and step 8 fades ue4 and the boxes before
 * endMask appears. Step 0 runs automatically on the first frame, and the rest run on left clicks
 * outside the 1.3-second lock held in timeRecode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class story5 : MonoBehaviour {

    //chino sprite
    public Sprite chino16;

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

        // Loads once finishStory is set and the 1.3-second lock from the last step has expired.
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
            nameBox.setMyText("Mother");
            msgBox.setMyText("Wake up, Chino~");
        }
        else if (mission == 1)
        {
            ue4.setWhite();
            unity.setgray();
            ue4.setOrder(9);
            nameBox.setMyText("Chino");
            msgBox.setMyText("Good morning...Mom?");
        }
        else if (mission == 2)
        {
            unity.setWhite();
            ue4.setgray();
            ue4.setOrder(0);
            // ue4 drops to order 0 so it sits behind, while unity shakes sideways as it speaks.
            unity.shakingLR();
            nameBox.setMyText("Mother");
            msgBox.setMyText("You are fluffy today as well.");
        }
        else if (mission == 3)
        {
            ue4.setWhite();
            unity.setgray();
            ue4.setOrder(9);
            nameBox.setMyText("Chino");
            msgBox.setMyText("What's wrong? Mom?");
        }
        else if (mission == 4)
        {
            unity.setWhite();
            ue4.setgray();
            ue4.setOrder(0);
            unity.shakingUpDown();
            nameBox.setMyText("Mother");
            msgBox.setMyText("Saving up today 's energy with my daughter.");
        }
        else if (mission == 5)
        {
            ue4.setWhite();
            unity.setgray();
            ue4.setOrder(9);
            nameBox.setMyText("Chino");
            msgBox.setMyText("Like a hibernating animal...");
        }
        else if (mission == 6)
        {
            unity.setWhite();
            ue4.setgray();
            ue4.setOrder(0);
            nameBox.setMyText("Mother");
            msgBox.setMyText("I love my daughter so don't say that. Let's get ready for breakfast now.");
        }
        else if (mission == 7)
        {
            ue4.setWhite();
            unity.alphaDown();
            // Two calls move unity's target 4 units left while ue4's moves 2; theaterSctipt glides
            // each one there at its speed per fixed step as unity fades.
            unity.moveToLeft();
            unity.moveToLeft();
            ue4.moveToLeft();
            ue4.setOrder(9);
            ue4.setEmotion(chino16);   
            nameBox.setMyText("チノ");
            msgBox.setMyText("........");
        }
        else if (mission == 8)
        {
            // unity already began fading in step 7, so only ue4 needs alphaDown here.
            ue4.alphaDown();
            
            msgBox.alphaValues = 0f;
            nameBox.alphaValues = 0f;
            nameBox.setMyText(string.Empty);
            msgBox.setMyText(string.Empty);
            endMask.SetActive(true);
            finishStory = true;
        }

        // Incremented on every call, so each click advances exactly one step; after step 8 no
        // branch matches and only the lock is renewed.
        mission++;
        timeRecode = Time.time + 1.3f;
    }



}
