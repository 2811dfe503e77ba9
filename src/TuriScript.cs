/*
 * Runs a launch-and-collect minigame. Start widens the orthographic camera until chkPoint is in
 * view and scatters reward fish over random slots. Update then drives a numbered mission state
 * machine: the camera pans in, the player drags the virtual joystick down-left and releases to
 * fling shootBox the other way, and the camera follows the box until it lands. The box is then
 * driven back left while setEndAction totals are multiplied, shown and added to PlayerStats,
 * before the scene returns to the map. Missions 2, 4 and 6 have no branch and are pure waits ended
 * by the shared delaytime timer.
 */
using SimpleInputNamespace;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class TuriScript : MonoBehaviour {
    public VirtualJoystick vjStick;
    public GameObject shootBox;
    public GameObject myCamera;
    public GameObject CtrlPlane;
    public GameObject fishPref;
    public GameObject zoomOutMask;
    public GameObject chkPoint;
    public Text tty;
    public Animator CocoaAction;

    /// <summary>
    /// -1 is the opening camera pan, and the next steps follow from there.
    /// </summary>
    private int mission = -1;
    private int Gold;
    private int Exp;
    private int Kizuna;
    /// <summary>
    /// Holds the direction of the last non-zero joystick input. It is kept after release so Update
    /// can tell a release from idle, and it is cleared after each launch.
    /// </summary>
    private Vector3 shootForce = new Vector3(0, 0, 0);
    /// <summary>
    /// Holds the Time.time at which mission advances by one; 0 means no wait is pending.
    /// </summary>
    private float delaytime = 0;

    // Start is called before the first frame update
    void Start(){
        // Grows the view in 0.1 steps until chkPoint is no longer below the bottom edge of the
        // viewport.
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0) {
            Camera.main.orthographicSize += 0.1f;
        }
        // Eleven candidate x positions, 6 units apart. The loop removes one random slot per fish
        // until six remain, so five fish land on distinct slots.
        List<float> chkbase = new List<float> { 0, 6, 12, 18, 24, 30, 36, 42, 48, 54, 60 };
        while (chkbase.Count > 6) {
            int slotIndex = UnityEngine.Random.Range(0, chkbase.Count);
            GameObject obj = Instantiate(fishPref, new Vector3(chkbase[slotIndex], -6.45f, -1f), new Quaternion(0, 0, 0, 0));
            // Integer Range excludes its upper bound, so the level runs from 1 through getLevel()
            // + 9; at player level 1 that is 1 to 10.
            int fishLevel = UnityEngine.Random.Range(1, PlayerStats.getLevel() +10);
            try {
                // Picks one of three reward kinds with equal odds: 10 gold, 50 exp or 1 skill
                // point per level. Each kind passes fishLevel / 2 as the fourth argument, so a
                // level 7 fish passes 3.
                switch (UnityEngine.Random.Range(0, 3)) {
                    case 0:
                        obj.GetComponent<fishScript>().setGoldExpKizuna(fishLevel * 10, 0, 0, fishLevel / 2);
                        obj.GetComponent<fishScript>().setMyText("Lv."+ fishLevel +" Golds");
                        break;
                    case 1:
                        obj.GetComponent<fishScript>().setGoldExpKizuna(0, fishLevel * 50, 0, fishLevel / 2);
                        obj.GetComponent<fishScript>().setMyText("Lv." + fishLevel + " Exp");
                        break;
                    default:
                        obj.GetComponent<fishScript>().setGoldExpKizuna(0, 0, fishLevel, fishLevel / 2);
                        obj.GetComponent<fishScript>().setMyText("Lv." + fishLevel + " Skill Point");
                        break;
                }
            } catch {

            }
            
            // This runs even when setup threw, so the list always shrinks and the loop ends.
            chkbase.RemoveAt(slotIndex);
        }
    }

    /// <summary>
    /// Adds to this run's totals; nothing reaches PlayerStats until mission 3 applies its
    /// multipliers.
    /// </summary>
    public void setEndAction(int gg,int ee,int kk) {
        Gold += gg;
        Exp += ee;
        Kizuna += kk;
    }
    // Update is called once per frame
    void Update()
    {
        // When a pending wait has expired, this clears it and steps to the next mission, which is
        // how the wait states end.
        if (delaytime != 0 && delaytime < Time.time) {
            delaytime = 0;
            mission++;
        }

        if (mission == -1){
            // Pans 0.2 units per frame toward x = 0, then snaps there and enables the control
            // plane for aiming.
            myCamera.transform.position -= new Vector3(0.2f, 0, 0);
            if (myCamera.transform.position.x <= 0) {
                myCamera.transform.position = new Vector3(0, 0, -10f);
                CtrlPlane.SetActive(true);
                mission = 0;
            }
        }
        else if (mission == 0){
            // While the stick is held, the direction is remembered and the animator shows pose 1.
            if (vjStick.InputDirection.magnitude > 0){
                shootForce = vjStick.InputDirection;
                if (CocoaAction.GetInteger("mission") != 1) {
                    CocoaAction.SetInteger("mission", 1);
                }
            }
            else {
                if (CocoaAction.GetInteger("mission") != 0) {
                    CocoaAction.SetInteger("mission", 0);
                }
            }
            // A release is a remembered direction with no current input. Only a pull both left and
            // down beyond 0.02 launches; any other release keeps shootForce and waits for another
            // drag.
            if (shootForce.magnitude > 0 && vjStick.InputDirection.magnitude == 0) {
                if (shootForce.x<-0.02 && shootForce.y < -0.02) {
                    if (CocoaAction.GetInteger("mission") != 2) {
                        CocoaAction.SetInteger("mission", 2);
                    }
                    try {
                        GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
                    } catch {

                    }
                    // The box flies opposite the pull at 25 times its length, so a pull of (-0.6,
                    // -0.8) gives a velocity of (15, 20).
                    shootBox.GetComponent<Rigidbody2D>().velocity = shootForce * -1 * 25;
                    CtrlPlane.SetActive(false);
                    shootForce = new Vector3(0, 0, 0);
                    mission++;
                }
            }
        }
        else if (mission == 1) {
            // The camera follows the box horizontally only while the box is right of x = 0.
            if (0 < shootBox.transform.position.x) {
                Vector3 cameraPosition = myCamera.transform.position;
                cameraPosition.x = shootBox.transform.position.x;
                myCamera.transform.position = cameraPosition;
            }
            // An exactly zero vertical speed counts as landing. The box is stopped and a
            // one-second wait (mission 2) starts.
            if (shootBox.GetComponent<Rigidbody2D>().velocity.y == 0) {
                shootBox.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0, 0);
                delaytime = Time.time + 1;
                mission++;
            }
        }
         else if (mission == 3) {
            if (CocoaAction.GetInteger("mission") != 0) {
                CocoaAction.SetInteger("mission", 0);
            }
            if (0 < shootBox.transform.position.x) {
                Vector3 cameraPosition = myCamera.transform.position;
                cameraPosition.x = shootBox.transform.position.x;
                myCamera.transform.position = cameraPosition;
            }
            // Rewards are finalised only once, because mission moves on to 4 right after.
            if (shootBox.transform.position.x < 0) {
                // home == 1 doubles all three totals, then dayFortune == 5 multiplies only Exp and
                // Gold by 5. For example, 40 gold becomes 80 and then 400, while skill points are
                // only doubled.
                if (parameters.home == 1) {
                    Kizuna *= 2;
                     Exp *= 2;
                    Gold *= 2;
                }

                 

                if (PlayerStats.dayFortune == 5) {
                    Exp *= 5;
                    Gold *= 5;
                }
                tty.text = "SkillPoint +" + Kizuna + "\nExp +" + Exp + "\nGold +" + Gold;
                try {
                    GameObject.Find("miniAudio").GetComponent<AudioSource>().Play();
                } catch {

                }
               
                PlayerStats.Exps += Exp;
                PlayerStats.setKizuna(Kizuna);
                PlayerStats.Golds += Gold;
                delaytime = Time.time + 1;
                mission++;
            }
            else {
                // Until the box crosses x = 0, it is pushed left at 10 units per second.
                shootBox.GetComponent<Rigidbody2D>().velocity = new Vector3(-10, 0, 0);
            }
        }
        else if (mission == 5) {
            // Shows the closing mask and waits two seconds; mission 7 then loads the map.
            delaytime = Time.time + 2;
            zoomOutMask.SetActive(true);
            mission++;
        }
        else if (mission == 7) {
            try {
                // Loads the map named in PlayerStats, falling back to the scene "Map" if loading
                // throws.
                SceneManager.LoadScene(PlayerStats.nowMapName);
            } catch {
                SceneManager.LoadScene("Map");
            }
        }
    }
}
