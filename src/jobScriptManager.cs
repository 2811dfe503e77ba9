/*
 * Runs the timed job minigame. Start fits the camera, shows one of four backgrounds and snapshots
 * the player's point pools for display. Update then ticks a timer once per second and spawns
 * customers until time runs out, after which it pays rewards and returns to the map. endTime
 * counts down from 1100 and the round ends when it drops below 1000, roughly 100 ticks. Escaping
 * customers call endtimeReduce and the world card calls endTimeRecover to shift it. The same
 * delayTime field paces the running ticks and, once isend is set, the end-screen steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.UI;


public class jobScriptManager : MonoBehaviour
{
    public GameObject defentPlane;
    public GameObject finishPlane;
    public GameObject chkPoint;
    public GameObject mask;
    public GameObject rankA;
    public GameObject rankB;
    public GameObject rankC;
    public GameObject rankD;
    public GameObject rankE;
    public GameObject TypeChk;
    public GameObject ChildChk;
    public GameObject prefA;
    public GameObject prefB;
    public GameObject prefC;
    public GameObject prefD;
    public GameObject rabbitHouse;
    public GameObject Amausa;
    public GameObject Pururu;
    public GameObject ParkScene;

    public Text SolarTty;
    public Text StarTty;
    public Text LunaTty;
    public Text PointTty;
    public Text EndTty;
    /// <summary>
    /// Displayed values of the three pools and the score. Update steps them one per frame toward
    /// PlayerStats, so changes count visibly.
    /// </summary>
    private int soVal;
    private int luVal;
    private int saVal;
    private int ptVal;
    /// <summary>
    /// End-screen step: 0 pays out, 2 shows the mask and 4 loads the map, while 1 and 3 wait for
    /// delayTime.
    /// </summary>
    private int mission = 0;
    /// <summary>
    /// Kept at 1000 plus the seconds left, so the display can drop the leading digit.
    /// </summary>
    private int endTime = 1100;
    /// <summary>
    /// Starts at 3 so that the first tick spawns a customer.
    /// </summary>
    private int CreateDelay = 3;
    private float delayTime;
    private bool isend = false;
    /// <summary>
    /// Sorting order for the next spawned customer. It cycles through 35 to 49, so later customers
    /// draw in front until it wraps.
    /// </summary>
    private int order = 35;


    // Start is called before the first frame update
    void Start()
    {
        // Enlarges the view in 0.1 steps until chkPoint is not below the bottom of the viewport.
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y <0) {
            Camera.main.orthographicSize += 0.1f;
        }
        // valueIn3 chooses the backdrop; any value other than 0, 1 or 2 shows the park.
        switch (PlayerStats.valueIn3) {
            case 0:
                rabbitHouse.SetActive(true);
                break;
            case 1:
                Amausa.SetActive(true);
                break;
            case 2:
                Pururu.SetActive(true);
                break;
            default:
                ParkScene.SetActive(true);
                break;
        }
       // Points are reset for each round, then raised by the customers' hit and defeat handlers.
       PlayerStats.gamePoints = 0;

        soVal = PlayerStats.sora;
        luVal = PlayerStats.luna;
        saVal = PlayerStats.star;
        SolarTty.text = PlayerStats.sora.ToString();
        StarTty.text = PlayerStats.star.ToString();
        LunaTty.text = PlayerStats.luna.ToString();
        PointTty.text = PlayerStats.gamePoints.ToString();
        // The first timer tick comes three seconds after the round opens.
        delayTime = Time.time+3;
    }

    // Update is called once per frame
    void Update()
    {
        if (isend) {
            // After the round, each expired wait advances the end-screen step by one.
            if (delayTime != 0 && delayTime < Time.time) {
                delayTime = 0;
                mission++;
            }

            if (mission == 0) {
                int moneySet = 0;
                int expSet = 0;
                // Gold is a tenth of the points and Exp equals the points; each threshold above
                // 2000 and 6000 adds the valueIn4 gold and valueIn5 exp bonus. With 6500 points
                // that is 650 plus two bonuses.
                moneySet = PlayerStats.gamePoints / 10;
                expSet = PlayerStats.gamePoints;
                if (PlayerStats.gamePoints > 2000) {
                    moneySet += PlayerStats.valueIn4;
                    expSet += PlayerStats.valueIn5;
                }
                if (PlayerStats.gamePoints > 6000) {
                    moneySet += PlayerStats.valueIn4;
                    expSet += PlayerStats.valueIn5;
                }
                // Rank uses strict thresholds: above 6000 is A, above 4000 B, above 2000 C, above
                // 1000 D, and anything else E, so exactly 6000 gives B.
                finishPlane.SetActive(true);
                if (PlayerStats.gamePoints > 6000) {
                    rankA.SetActive(true);
                }
                else if (PlayerStats.gamePoints > 4000) {
                    rankB.SetActive(true);
                }
                else if (PlayerStats.gamePoints > 2000) {
                    rankC.SetActive(true);
                }
                else if (PlayerStats.gamePoints > 1000) {
                    rankD.SetActive(true);
                }
                else {
                    rankE.SetActive(true);
                }
                PointTty.text = "\n"+ PlayerStats.gamePoints + " points";
                EndTty.text = "-Exp:"+ expSet + "\n-Gold:"+moneySet + "\n\n-Rank:";
                // Rewards are added only once, because mission moves on to 1 straight away.
                PlayerStats.Golds += moneySet;
                PlayerStats.Exps += expSet;
                delayTime = Time.time + 3;
                mission++;
            }
            else if (mission == 2) {
                mask.SetActive(true);
                delayTime = Time.time + 2;
                mission++;
            }
            else if (mission == 4) {
                // mission stays at 4, so this call repeats every frame until the scene changes.
                SceneManager.LoadScene(PlayerStats.nowMapName);
            }
            // The return skips the running logic and the defentPlane update below.
            return;
        }
        else {
            if (delayTime != 0 && delayTime < Time.time) {
                // Each tick schedules the next one a second later and removes one from the timer.
                // Dropping below 1000 ends the round and clears delayTime, so the end sequence
                // starts at step 0 on the next frame.
                delayTime = Time.time + 1;
                endTime--;
                if (endTime < 1000) {
                    isend = true;
                    endTime = 1000;
                    delayTime = 0;
                }
                // CreateDelay cycles so that a customer spawns on every third tick.
                CreateDelay++;
                if (CreateDelay > 2) {
                    CreateDelay = 0;
                    try {
                        // Cases 0, 1, 2 and values above 5 all spawn prefA; valueIn (the portal's
                        // setKinds) sets how many cases can be picked, and valueIn2 (its setLevel)
                        // the customers' level. An exception is swallowed and skips the spawn.
                        switch (new System.Random().Next(0, PlayerStats.valueIn)) {
                            case 0:
                                GameObject objA = Instantiate(prefA, TypeChk.transform.position, new Quaternion(0, 0, 0, 0));
                                objA.GetComponent<jobNpcs>().setOrder(order);
                                objA.GetComponent<jobNpcs>().resetLevel(PlayerStats.valueIn2);
                                break;
                            case 1:
                                GameObject objB = Instantiate(prefA, TypeChk.transform.position, new Quaternion(0, 0, 0, 0));
                                objB.GetComponent<jobNpcs>().setOrder(order);
                                objB.GetComponent<jobNpcs>().resetLevel(PlayerStats.valueIn2);
                                break;
                            case 2:
                            default:
                                GameObject objD = Instantiate(prefA, TypeChk.transform.position, new Quaternion(0, 0, 0, 0));
                                objD.GetComponent<jobNpcs>().setOrder(order);
                                objD.GetComponent<jobNpcs>().resetLevel(PlayerStats.valueIn2);
                                break;
                            case 3:
                                GameObject objC = Instantiate(prefB, TypeChk.transform.position, new Quaternion(0, 0, 0, 0));
                                objC.GetComponent<jobNpcs>().setOrder(order);
                                objC.GetComponent<jobNpcs>().resetLevel(PlayerStats.valueIn2);
                                break;
                            case 4:
                                GameObject objE = Instantiate(prefC, TypeChk.transform.position, new Quaternion(0, 0, 0, 0));
                                objE.GetComponent<jobNpcs>().setOrder(order);
                                objE.GetComponent<jobNpcs>().resetLevel(PlayerStats.valueIn2);
                                break;
                            case 5:
                                GameObject objF = Instantiate(prefD, ChildChk.transform.position, new Quaternion(0, 0, 0, 0));
                                objF.GetComponent<jobNpcs>().setOrder(order);
                                objF.GetComponent<jobNpcs>().resetLevel(PlayerStats.valueIn2);
                                break;
                        }
                    } catch {

                    }
                    // order advances even when the spawn threw.
                    order++;
                    if (order > 49) {
                        order = 35;
                    }
                }

            }
            // The displayed pools count down one per frame while points are spent, and the score
            // counts up one per frame.
            if (PlayerStats.sora < soVal) {
                soVal--;
            }
            SolarTty.text = soVal.ToString();
            if (PlayerStats.star < saVal) {
                saVal--;
            }
            StarTty.text = saVal.ToString();
            if (PlayerStats.luna < luVal) {
                luVal--;
            }
            LunaTty.text = luVal.ToString();
            if (PlayerStats.gamePoints > ptVal) {
                ptVal++;
            }
            // Substring(1) drops the leading 1, so an endTime of 1057 shows "057".
            PointTty.text =  "Time : "+ endTime.ToString().Substring(1) +"\n"+ ptVal.ToString() + " points";
        }
        // During the round, defentPlane follows the card-6 flag each frame.
        defentPlane.SetActive(PlayerStats.minigameDefent);

    }


    public void endtimeReduce(int values) {
        if (isend) {
            return;
        }
        // The escape penalty shrinks by a tenth per jobSkillCofe level and is truncated, so an
        // attack of 10 at level 2 costs 8 seconds. Falling below 1000 ends the round at once.
        endTime -= (int)(values * (1.0f - 0.1f* PlayerStats.jobSkillCofe));
        if (endTime < 1000) {
            isend = true;
            endTime = 1000;
            delayTime = 0;
        }

    }

    /// <summary>
    /// Adds time up to the starting cap of 1100 and does not check isend.
    /// </summary>
    public void endTimeRecover(int values) {
        endTime += values;
        if (endTime > 1100) {
            endTime = 1100;
        }
    }
}
