/*
 * Plays a five-step introduction and then loads room1Scene. Step 0 runs by itself on the first
 * frame, later steps run on a left click, and each step locks clicks for 1.3 seconds. The fourth
 * step makes ue4 the speaker, with a new sprite and a bounce. The fifth clears both boxes, fades
 * both characters and shows endMask.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class story2 : MonoBehaviour {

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
    /// <summary>
    /// Time before which clicks and the pending scene load are ignored; misAction sets it 1.3
    /// seconds ahead.
    /// </summary>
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
            ue4.setgray();
            ue4.alphaUp();
            ue4.intoFromRight();
            unity.alphaUp();
            unity.intoFromLeft();

            // These are the box alpha targets; textScript fades each box toward them by 0.02 per
            // fixed step.
            msgBox.alphaValues = 1.0f;
            nameBox.alphaValues = 1.0f;
            nameBox.setMyText("Solemnly Father");
            msgBox.setMyText("Today, you are moveing in with my family right?");
        }
        else if (mission == 1)
        {
            msgBox.setMyText("Living in this home with my dauther is not very easy, so be careful. Anyway...");
        }
        else if (mission == 2)
        {
            msgBox.setMyText("Wellcome!!");
        }
        else if (mission == 3)
        {
            // ue4 turns white and unity gray to mark who speaks, and sortingOrder 9 draws ue4 in
            // front.
            ue4.setWhite();
            unity.setgray();
            ue4.shakingUpDown();
            ue4.setOrder(9);
            ue4.setEmotion(cocoa14);
            nameBox.setMyText("Cocoa");
            msgBox.setMyText("Th..thank you?!");
        }
        else if (mission == 4)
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
