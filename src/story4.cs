/*
 * Plays an eight-step street conversation and then loads room1Scene. ue4 starts as the speaker and
 * the turn passes back and forth, with the name box reading "girl " for unity and emotion sprites
 * swapped in by setEmotion. Update fires step 0 on the first frame, and each later left click
 * calls misAction once the 1.3-second lock in timeRecode has passed. The final step fades
 * everything, shows endMask and sets finishStory for the delayed load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class story4: MonoBehaviour {

    //coco sprite
    public Sprite cocoa15;
    public Sprite cocoa16;
    public Sprite syaro6;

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
            // Only unity is grayed, so ue4 enters as the highlighted speaker.
            unity.setgray();
            ue4.alphaUp();
            ue4.intoFromRight();
            unity.alphaUp();
            unity.intoFromLeft();

            msgBox.alphaValues = 1.0f;
            nameBox.alphaValues = 1.0f;
            ue4.setOrder(9);
            nameBox.setMyText("Cocoa");
            msgBox.setMyText("Excuse me, I am looking for Mr.Kirima's home near here.");
        }
        else if (mission == 1)
        {
            ue4.setgray();
            unity.setWhite();
            ue4.setOrder(0);
            nameBox.setMyText("girl ");
            msgBox.setMyText("It's over there.");
        }
        else if (mission == 2)
        {
            ue4.setWhite();
            unity.setgray();
            // shakingLR sleeps about 600 ms in total, which is less than the 1.3-second click
            // lock, so isShaking is already cleared when step 4 shakes ue4 again.
            ue4.shakingLR();
            ue4.setOrder(9);
            ue4.setEmotion(cocoa15);
            nameBox.setMyText("Cocoa");
            msgBox.setMyText("This storeroom? are you kidding me?");
        }
        else if (mission == 3)
        {
            ue4.setgray();
            unity.setWhite();
            unity.shakingUpDown();
            ue4.setOrder(0);
            unity.setEmotion(syaro6);
            nameBox.setMyText("girl ");
            msgBox.setMyText("What do you dissatisfied with my home??");
        }
        else if (mission == 4)
        {
            ue4.setWhite();
            unity.setgray();
            ue4.shakingLR();
            ue4.setOrder(9);
            nameBox.setMyText("Cocoa");
            msgBox.setMyText("Ohh..that is your home Ms.Kirima, I'm so sorry for you ...well...");
        }
        else if (mission == 5)
        {
            ue4.setEmotion(cocoa16);
            msgBox.setMyText("Nice to meet you!!");
        }
        else if (mission == 6)
        {
            ue4.setgray();
            unity.setWhite();
            unity.shakingUpDown();
            nameBox.setMyText("girl ");
            // An empty message leaves the box visible but blank while unity bounces.
            msgBox.setMyText(string.Empty);
        }
        else if (mission == 7)
        {
            // Both fades and the box alphas of 0 play out over later fixed steps, within the 1.3
            // seconds before the scene load.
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
