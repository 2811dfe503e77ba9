/*
 * Runs a scripted cutscene whose progress is the integer mission. parameters.home picks the
 * script: 4 plays the chinoHanasi exchange, and any other value plays the cocoaHanasi chase after
 * a walking witch. Update reads mission every frame. Some values act and advance at once, some
 * wait on a camera or timer condition, and values with no branch wait for nextSatge. controlPlane
 * and buttonPlane are swapped so the player either walks or taps through text. Each script ends by
 * writing PlayerStats and loading another scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class heavenGardemTheater : MonoBehaviour {

    public GameObject witchStand;
    public GameObject witchMoving;

    public GameObject controlPlane;
    public GameObject buttonPlane;
    public GameObject lastChkp;

    public GameObject mask;
    public GameObject expText;
    public testScript2 hanacA;
    public testScript2 hanacB;

    public Image maskR3;

    /// <summary>
    /// Time at which Update moves mission on by one. A value of 0 means no timer is running.
    /// </summary>
    private float delaytime = 0.0f;

    /// <summary>
    /// Lines for the non-4 script. Index 0 is shown from Start, index 1 at mission 0, and indices 2
    /// to 12 at the even missions 8 to 28.
    /// </summary>
    private readonly string[] cocoaHanasi = {
        "...?",
        "チノ…?!",
        "チノ…?…誰なの？",
        "私は時の魔女よ、ココアお嬢ちゃん",
        "時の魔女?",
        "ええ、夢幻回廊によって創られたヘブンガーデンがあります。",
        "ココアお嬢ちゃん、貴女に大切な人はいますか？",
        "はい、私の妹、家族の皆よ。",
        "私もよ、大切な人達と会いたくてたまらないわ。",
        "妹さんの事どれだけに大切にしているのか、教えてくれる？",
        "勿論。妹ちゃんは家族で一番大切よ。いつの時も自慢できるお姉ちゃんでありたいわ。",
        "ありがとう、ココアお嬢さん。私が貴女の気持ちを妹さん直接教えて差し上げますわ。",
        "さあ、ゆっくり休みなさい。"
    };

    /// <summary>
    /// Lines for the home-4 script. Index 0 is shown from Start, and indices 1 to 9 at the odd
    /// missions 1 to 17.
    /// </summary>
    private readonly string[] chinoHanasi = {
        "向こうから不思議なものを感じるわ。",
        "お母さん、どうしてこんな所にいるの？",
        "可愛い娘に会いによ。元気にしてた？",
        "うん、でもどうしてそう言うの？一緒に住んでいるでしょ？",
        "ええ、いとしい娘とずっと一緒よ。その生活に満足しているわ。",
        "でもこの幻影からチノちゃんは目覚めると思うの…",
        "お母さん、どこに行くの？",
        "こちらへいらっしゃい、娘が目を覚ます前に話しておきたい事があるの。",
        "我が娘に贈り物があるわ。",
        "さあ、こちらへ"
    };


    // Use this for initialization
    void Start () {

        // The home-4 script has no walking witch. Both scripts open with the button plane over the
        // first line. They start at a mission value (-1 or -2) that has no branch in their part of
        // Update, so the first tap through nextSatge is what starts the scene.
        if (parameters.home == 4)
        {
            Destroy(witchMoving);
            witchStand.GetComponent<Animator>().SetInteger("mission", 1);
            controlPlane.SetActive(false);
            buttonPlane.SetActive(true);

            hanacA.gameObject.SetActive(false);
            hanacB.setMyText(chinoHanasi[0]);
            mission = -1;
        }
        else {
            // With int arguments Random.Range excludes 3, so the stand animation gets 0, 1 or 2.
            witchStand.GetComponent<Animator>().SetInteger("mission", Random.Range(0, 3));
            controlPlane.SetActive(false);
            buttonPlane.SetActive(true);

            hanacA.gameObject.SetActive(false);
            hanacB.setMyText(cocoaHanasi[0]);
            mission = -2;
        }
    }

    /// <summary>
    /// x position the walking witch heads for. Missions 0, 3, 5 and 7 each push it 10 further left,
    /// taking it from -9 to -49.
    /// </summary>
    private float toXPoint = -9.0f;

    /// <summary>
    /// Targets the standing witch drifts toward. The home-4 script raises tagsY at mission 9 and
    /// moves tagsX to -150 at mission 11 to send the witch up and away.
    /// </summary>
    private float tagsY = -0.08f;
    private float tagsX = -52.82f;
    private Vector3 hanaCAMoving = new Vector3();
    int mission = -2;

    // Update is called once per frame
    void Update () {

        // delaytime is cleared before mission advances, so one expiry advances it only once.
        if (delaytime != 0.0f && delaytime < Time.time)
        {
            delaytime = 0.0f;
            mission++;
        }

        // Fixed steps per frame: 0.05 up while below tagsY and 0.08 left while right of tagsX. The
        // stand never moves down or right.
        if (witchStand.transform.position.y < tagsY)
        {
            witchStand.transform.position += new Vector3(0.0f, 0.05f, 0.0f);
        }

        if (witchStand.transform.position.x > tagsX)
        {
            witchStand.transform.position -= new Vector3(0.08f, 0.0f, 0.0f);
        }

        if (parameters.home == 4)
        {
            // Step 0 gives the player control and hides the bubble. Step 1 waits until lastChkp's
            // viewport x rises above 0, which happens as it comes past the left edge of the view,
            // then takes control away and shows the next line.
            if (mission == 0)
            {
                controlPlane.SetActive(true);
                buttonPlane.SetActive(false);
                hanacB.gameObject.SetActive(false);
                mission++;
            }
            else if (mission == 1)
            {
                if (Camera.main.WorldToViewportPoint(lastChkp.transform.position).x > 0.0f)
                {
                    hanacB.setMyText(chinoHanasi[1]);
                    hanacB.gameObject.SetActive(true);
                    controlPlane.SetActive(false);
                    buttonPlane.SetActive(true);
                    controlPlane.GetComponent<stickScript>().JoyResetDown();
                    mission++;
                }
            }
            else if (mission == 3)
            {
                // Steps 3 to 17 each set one line and show the speaking bubble, then advance to an
                // even value with no branch, which waits for nextSatge.
                hanacA.setMyText(chinoHanasi[2]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 5)
            {
                hanacB.setMyText(chinoHanasi[3]);
                hanacB.gameObject.SetActive(true);
                hanacA.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 7)
            {
                hanacA.setMyText(chinoHanasi[4]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 9)
            {
                // The same speaker continues, so only hanacA's text changes.
                hanacA.setMyText(chinoHanasi[5]);


                // From here Update lifts witchStand until it reaches y 1.5.
                tagsY = 1.5f;
                mission++;
            }
            else if (mission == 11)
            {
                hanacB.setMyText(chinoHanasi[6]);
                hanacB.gameObject.SetActive(true);
                hanacA.gameObject.SetActive(false);

                // Update now slides witchStand left until it reaches x -150.
                tagsX = -150.0f;
                mission++;
            }
            else if (mission == 13)
            {
                hanacA.setMyText(chinoHanasi[7]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 15)
            {
                hanacA.setMyText(chinoHanasi[8]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 17)
            {
                hanacA.setMyText(chinoHanasi[9]);

                // Saves the x offset so hanacA moves along with the camera while the player walks in
                // step 18; its y and z stay where they are.
                hanaCAMoving = hanacA.transform.position - Camera.main.transform.position;
                hanaCAMoving.y = hanacA.transform.position.y;
                hanaCAMoving.z = hanacA.transform.position.z;

                controlPlane.SetActive(true);
                buttonPlane.SetActive(false);
                mission++;
            }
            else if (mission == 18)
            {
                // hanacA keeps its saved x offset from the camera and its fixed y and z.
                hanacA.transform.position = new Vector3(Camera.main.transform.position.x + hanaCAMoving.x, hanaCAMoving.y, hanaCAMoving.z);

                // The fade grows as the camera moves left past x -70. A camera x of -70 gives 0,
                // -80 gives 0.5, and -90 or lower clamps to 1; anything right of -70 clamps to 0.
                float fadeCount = (Camera.main.transform.position.x + 70.0f) / -20.0f;

                if (fadeCount < 0.0f)
                {
                    fadeCount = 0.0f;
                }

                if (fadeCount > 1.0f)
                {
                    fadeCount = 1.0f;
                }

                maskR3.color = new Color(255.0f, 255.0f, 255.0f, fadeCount);
                // Full fade moves mission to 19, which has no branch. The two-second timer then
                // moves it to 20.
                if(fadeCount == 1.0f){
                    mission++;
                    delaytime = Time.time + 2;
                    controlPlane.GetComponent<stickScript>().JoyResetDown();
                    
                    mask.SetActive(true);

                }
                
            }
            else if (mission == 20)
            {
                // The two reward items are added only while the list has fewer than 13 entries, so
                // a list already at 13 or more is not extended.
                if (memo.wardrobe.Count < 13)
                {
                    memo.wardrobe.Add(new wardrobeItems
                    {
                        type = 1,
                        btntext = "上着",
                        imgs = "dollついか01",
                        upCloth = "dollついか01",
                        uparm = "dollついか16",
                        sitaarm = "dollついか13-2",
                        sitaarmMask = "dollついか13"
                    });
                    memo.wardrobe.Add(new wardrobeItems
                    {
                        type = 2,
                        btntext = "スカート",
                        imgs = "dollついか02",
                        sitaCloth = "dollついか02",
                        momo = string.Empty,
                        sitamomo = "dollついか15"
                    });
                }

                // The scene ends the same way finalScripts does: it writes a valueIn2 (here 64)
                // and then loads newTheater.
                PlayerStats.valueIn2 = 64;
                SceneManager.LoadScene("newTheater");
            }
        }
        else
        {
            // The witch walks left 0.05 per frame while right of toXPoint. actionSwitch is 1 while
            // it moves and 0 while it stands. Once it is below x -47 it is destroyed; the fourth
            // push of toXPoint, to -49, is what takes it there.
            if (witchMoving != null)
            {

                if (toXPoint < witchMoving.transform.position.x)
                {
                    witchMoving.transform.position -= new Vector3(0.05f, 0.0f, 0.0f);
                    witchMoving.GetComponent<Animator>().SetInteger("actionSwitch", 1);
                }
                else
                {
                    witchMoving.GetComponent<Animator>().SetInteger("actionSwitch", 0);
                }

                if (witchMoving.transform.position.x < -47.0f)
                {
                    Destroy(witchMoving);
                }
            }

            // Step -1 returns control. Step 0 waits for the witch to enter view, then stops the
            // player on the first line and sends the witch 10 units further.
            if (mission == -1)
            {
                controlPlane.SetActive(true);
                buttonPlane.SetActive(false);
                hanacB.gameObject.SetActive(false);
                mission++;
            }
            else if (mission == 0)
            {
                if (Camera.main.WorldToViewportPoint(witchMoving.transform.position).x > 0.0f)
                {
                    toXPoint -= 10.0f;
                    hanacB.setMyText(cocoaHanasi[1]);
                    hanacB.gameObject.SetActive(true);
                    controlPlane.SetActive(false);
                    buttonPlane.SetActive(true);
                    controlPlane.GetComponent<stickScript>().JoyResetDown();
                    mission++;
                }
            }
            else if (mission == 2)
            {
                controlPlane.SetActive(true);
                buttonPlane.SetActive(false);
                hanacB.gameObject.SetActive(false);
                mission++;
            }
            else if (mission == 3)
            {
                // Steps 3 to 7 form a chase. Each time the witch comes into view its target moves
                // 10 further left. The next step waits until it has walked out past the left edge
                // of the view.
                if (Camera.main.WorldToViewportPoint(witchMoving.transform.position).x > 0.0f)
                {
                    toXPoint -= 10.0f;
                    mission++;
                }
            }
            else if (mission == 4)
            {
                if (Camera.main.WorldToViewportPoint(witchMoving.transform.position).x < 0.0f)
                {
                    mission++;
                }
            }
            else if (mission == 5)
            {
                if (Camera.main.WorldToViewportPoint(witchMoving.transform.position).x > 0.0f)
                {
                    toXPoint -= 10.0f;
                    mission++;
                }
            }
            else if (mission == 6)
            {
                if (Camera.main.WorldToViewportPoint(witchMoving.transform.position).x < 0.0f)
                {
                    mission++;
                }
            }
            else if (mission == 7)
            {
                if (Camera.main.WorldToViewportPoint(witchMoving.transform.position).x > 0.0f)
                {
                    toXPoint -= 10.0f;
                    mission++;
                }
            }
            else if (mission == 8)
            {
                // After the chase, step 8 waits for lastChkp to come into view before the dialogue
                // starts.
                if (Camera.main.WorldToViewportPoint(lastChkp.transform.position).x > 0.0f)
                {
                    hanacB.setMyText(cocoaHanasi[2]);
                    hanacB.gameObject.SetActive(true);
                    controlPlane.SetActive(false);
                    buttonPlane.SetActive(true);
                    controlPlane.GetComponent<stickScript>().JoyResetDown();
                    mission++;
                }
            }
            else if (mission == 10)
            {
                // From 10 to 28, even steps set the next line and odd steps wait for nextSatge.
                // Steps 16, 22 and 28 only replace hanacA's text because the same speaker goes on.
                hanacA.setMyText(cocoaHanasi[3]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 12)
            {
                hanacB.setMyText(cocoaHanasi[4]);
                hanacB.gameObject.SetActive(true);
                hanacA.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 14)
            {
                hanacA.setMyText(cocoaHanasi[5]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 16)
            {
                hanacA.setMyText(cocoaHanasi[6]);
                mission++;
            }
            else if (mission == 18)
            {
                hanacB.setMyText(cocoaHanasi[7]);
                hanacB.gameObject.SetActive(true);
                hanacA.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 20)
            {
                hanacA.setMyText(cocoaHanasi[8]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 22)
            {
                hanacA.setMyText(cocoaHanasi[9]);
                mission++;
            }
            else if (mission == 24)
            {
                hanacB.setMyText(cocoaHanasi[10]);
                hanacB.gameObject.SetActive(true);
                hanacA.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 26)
            {
                hanacA.setMyText(cocoaHanasi[11]);
                hanacA.gameObject.SetActive(true);
                hanacB.gameObject.SetActive(false);

                mission++;
            }
            else if (mission == 28)
            {
                hanacA.setMyText(cocoaHanasi[12]);
                mission++;
            }
            else if (mission == 30)
            {
                // Moves mission to 31, which has no branch. The five-second timer then reaches 32
                // while the mask and expText are shown.
                mission++;
                delaytime = Time.time + 5;
                mask.SetActive(true);
                expText.SetActive(true);

            }
            else if (mission == 32)
            {
                // Marks the garden as done in PlayerStats and parameters before mapThreaterChk
                // picks the scene to load.
                PlayerStats.dmsOpen = true;

                PlayerStats.isHeavenGarden = true;
                parameters.isClear = true;


                string nextMap = PlayerStats.mapThreaterChk();
                SceneManager.LoadScene(nextMap);
            }
        }
        
	}

    /// <summary>
    /// Advances mission only when both bubbles report isFinish, so a tap while text is still
    /// running is dropped. This is how the steps without a branch move on, apart from 19 and 31,
    /// which the timer handles.
    /// </summary>
    public void nextSatge() {
        if (hanacA.isFinish() && hanacB.isFinish()) {
            mission++;
        }
    }
}
