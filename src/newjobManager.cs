/*
 * Runs a timed delivery job driven by the mission counter, which Update advances step by step,
 * often through delaytime timers. Start fits the camera, activates one of three shop objects,
 * loads skill counts into the cards and starts play three seconds later. In play, Cocoa walks,
 * fetches cake at the left end and serves NPCs in three zones. NPC scripts report through
 * setJobPoint and finCount, which count only during play. Play ends when points reach 0 or time
 * runs out, followed by results, a zoom-out and the map scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class newjobManager : MonoBehaviour
{
    public VirtualJoystick vjStick;
    public GameObject Cocoa;
    public GameObject myCamera;
    public GameObject cakeArm;
    public GameObject norArm;
    public GameObject EndPlane;
    public GameObject zoomOutMask;
    public GameObject chkPoint;

    public GameObject rabbithouse;
    public GameObject amausa;
    public GameObject pururu;

    public float moveSpeeds = 0.025f;
    private bool isCake;
    private int hitoNum;

    public newjobNPCScript NPC1;
    public newjobNPCScript NPC2;
    public newjobNPCScript NPC3;
    public Image rankIMG;

    /// <summary>
    /// Zero means no timer; once Time.time passes it, Update resets it to zero and advances mission
    /// by one.
    /// </summary>
    private float delaytime;
    private float moveShake;
    /// <summary>
    /// Next time the countdown ticks; nokoriTime drops once per second, only during step 2.
    /// </summary>
    private float delayII;
    /// <summary>
    /// Step counter: 0 waits, 1 enables the joystick, 2 is play, 4 shows results, 6 zooms out, 8
    /// leaves; steps 3, 5 and 7 only wait for delaytime.
    /// </summary>
    int mission = 0;
    private int nokoriTime = 120;
    int jobPoints = 100;

    public Text starTty;
    public Text SolarTty;
    public Text LunaTty;
    public Text pointTty;
    public Text endTty;
    public Text nokoriTty;


    //スキルカード類
    public isCakeScript card00;
    public isCakeScript card19;
    public isCakeScript card18;
    public isCakeScript card17;
    public isCakeScript card21;
    public isCakeScript card01;
    public isCakeScript card05;

    // Start is called before the first frame update
    void Start()
    {
        // Grows the orthographic size in 0.1 steps until chkPoint is not below the viewport's
        // bottom edge.
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0f)
        {
            Camera.main.orthographicSize += 0.1f;
        }


        // valueIn3 picks the shop: 1 and 2 each select their own object, and any other value
        // selects the default one.
        if (PlayerStats.valueIn3 == 1)
        {
            amausa.SetActive(true);
        }
        else if (PlayerStats.valueIn3 == 2)
        {
            pururu.SetActive(true);
        }
        else
        {
            rabbithouse.SetActive(true);
        }

        delaytime = Time.time + 3;


        //スキル表記
        card19.numbers = PlayerStats.jobSkillSolar;
        card18.numbers = PlayerStats.jobSkillLuna;
        card17.numbers = PlayerStats.jobSkillStar;
        card21.numbers = PlayerStats.jobSkillWorld;
        card01.numbers = PlayerStats.jobSkillCupSet;
        card05.numbers = PlayerStats.jobSkillCofe;
    }

    // Update is called once per frame
    void Update()
    {
        // The counter can go below zero through the per-second tick or setJobPoint, so the display
        // is clamped at 0.
        if(nokoriTime<=0)
        {
            nokoriTty.text = "残り：0";
        }
        else
        {
            nokoriTty.text = "残り：" + nokoriTime;
        }
        


        //---

        if (delayII < Time.time && mission == 2)
        {
            delayII = Time.time + 1;
            nokoriTime--;
        }

        //---

        starTty.text = PlayerStats.star.ToString();
        SolarTty.text = PlayerStats.sora.ToString();
        LunaTty.text = PlayerStats.luna.ToString();
        pointTty.text = jobPoints + " pt";


        // Clearing delaytime makes each timer advance mission exactly once.
        if (delaytime != 0 && delaytime < Time.time)
        {
            delaytime = 0;
            mission++;
        }

        if (mission == 1)
        {
            vjStick.gameObject.SetActive(true);
            mission++;

        }
        else if (mission == 2)
        {

            if (vjStick.InputDirection.x > 0)
            {
                if (Cocoa.transform.position.x < 17)
                {
                    // Each frame moves moveSpeeds in x and 0.01 up or down in y. From the ground
                    // at -0.03, Cocoa rises while moveShake is 0 until above 0, then falls while
                    // it is -0.15 until below -0.15. At the x limits of 17 and -4, or with no
                    // input, y snaps back to -0.03.
                    float top = -0.01f;
                    if (moveShake == 0) { top = 0.01f; }

                    Cocoa.transform.position += new Vector3(1f * moveSpeeds, top, 0f);
                    // The sign of the x scale sets facing: -0.7 moving right, 0.7 moving left.
                    Cocoa.transform.localScale = new Vector3(-0.7f, 0.7f, 1f);
                }
                else
                {
                    Cocoa.transform.position = new Vector3(Cocoa.transform.position.x, -0.03f, Cocoa.transform.position.z);
                }
            }
            else if (vjStick.InputDirection.x < 0)
            {
                if (Cocoa.transform.position.x > -4)
                {
                    float top = -0.01f;
                    if (moveShake == 0) { top = 0.01f; }

                    Cocoa.transform.position += new Vector3(-1f * moveSpeeds, top, 0f);
                    Cocoa.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                }
                else
                {
                    Cocoa.transform.position = new Vector3(Cocoa.transform.position.x, -0.03f, Cocoa.transform.position.z);
                }
            }
            else
            {
                //地上の高さに移動
                Cocoa.transform.position = new Vector3(Cocoa.transform.position.x, -0.03f, Cocoa.transform.position.z);
            }

            //地面で振動する謎カリオストロ
            if (moveShake == 0) { if (Cocoa.transform.position.y > moveShake) { moveShake = -0.15f; } }
            else if (moveShake == -0.15f) { if (Cocoa.transform.position.y < moveShake) { moveShake = 0f; }; }


            myCamera.transform.position = new Vector3(Cocoa.transform.position.x, myCamera.transform.position.y, myCamera.transform.position.z);

            // The left end is where cake is picked up; the isCake check stops this firing every
            // frame.
            if (Cocoa.transform.position.x < -3.8f && isCake == false)
            {
                try { GameObject.Find("selectAudio").GetComponent<AudioSource>().Play(); } catch { }
                setCake();
            }

            newjobNPCScript nearNPC = chkNPCIchi();
            if (nearNPC != null)
            {
                // Serves only an NPC whose own state is 1 while cake is carried, then moves that
                // NPC to 2 and empties the hands.
                if (nearNPC.getmission() == 1)
                {
                    if (isCake == true)
                    {
                        //さーびすさーびす
                        try { GameObject.Find("selectAudio").GetComponent<AudioSource>().Play(); } catch { }
                        setCakeDown();
                        nearNPC.setmission(2);
                    }
                }
            }

            //---

            if (jobPoints == 0 || nokoriTime <= 0)
            {
                // Moves to step 3, which does nothing until the one-second timer lifts it to 4;
                // leaving step 2 also stops setJobPoint and finCount.
                mission++;
                delaytime = Time.time + 1;
                try { GameObject.Find("miniAudio").GetComponent<AudioSource>().Play(); } catch { }
            }
        }
        else if (mission == 4 )
        {
            EndPlane.SetActive(true);

            // Ranks: under 500 none, 500 to 999 F, 1000 to 2499 D, 2500 to 4499 C, 4500 and up S.
            // Every ranked result adds valueIn5 experience and valueIn4 gold, with the gold
            // doubled at C and tripled at S.
            int resultGold = 0;
            int resultEXP = 0;


            // The enchantment bonus, 200 per point, is added before ranking, so it can lift the
            // rank.
            jobPoints += PlayerStats.getClothEnchantmentSum(5) * 200;

            //pointによってレベルが決まってくる
            if (jobPoints < 500)
            {
                //ランクなし
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus62");
            }
            else if (jobPoints < 1000)
            {
                //F
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus61");
                //teamadd
                resultGold += PlayerStats.valueIn4;
                resultEXP += PlayerStats.valueIn5;
            }
            else if (jobPoints < 2500)
            {
                //D
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus60");
                //teamadd
                resultGold += PlayerStats.valueIn4;
                resultEXP += PlayerStats.valueIn5;
            }
            else if (jobPoints < 4500)
            {
                //C
                if (PlayerStats.QuestSyaro == 3)
                {
                    // At C or S, QuestSyaro 3 sets SyaroQuestLevel straight to 1000.
                    PlayerStats.SyaroQuestLevel = 1000;
                }
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus59");
                //teamadd
                resultGold += PlayerStats.valueIn4*2;
                resultEXP += PlayerStats.valueIn5;
            }
            else
            {
                //S
                if (PlayerStats.QuestSyaro == 3)
                {
                    PlayerStats.SyaroQuestLevel = 1000;
                }
                if (PlayerStats.QuestSyaro == 4)
                {
                    // QuestSyaro 4 needs rank S and adds 500 while the level is below 1000.
                    if (PlayerStats.SyaroQuestLevel < 1000) { PlayerStats.SyaroQuestLevel += 500;}
                }
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus58");
                //teamadd
                resultGold += PlayerStats.valueIn4 * 3;
                resultEXP += PlayerStats.valueIn5;
            }

            // For 1200 pt and 4 customers: gold bonus + 400 + 400, exp bonus + 600 + 400.
            resultGold += (jobPoints / 3)+ (hitoNum*100);
            resultEXP += (jobPoints / 2) + (hitoNum * 100);
            PlayerStats.Golds += resultGold;
            PlayerStats.Exps+= resultEXP;
            // QuestSyaro 6 adds a tenth of the gold, capped at 1000; 1500 gold adds 150.
            if (PlayerStats.QuestSyaro == 6 && PlayerStats.SyaroQuestLevel < 1000)
            {
                PlayerStats.SyaroQuestLevel += (resultGold / 10);
                if(PlayerStats.SyaroQuestLevel>1000)
                {
                    PlayerStats.SyaroQuestLevel = 1000;
                }
            }
            
                endTty.text = "RESULT\n\n" + jobPoints + "points" + "\n客数 : "+hitoNum+"\nEXP+"+resultEXP+ "\nGolds+" + resultGold;

            delaytime = Time.time + 3;
            mission++;

        }
        else if (mission == 6 )
        {
            zoomOutMask.SetActive(true);
            delaytime = Time.time + 2f;
            mission++;
        }else if (mission == 8)
        {
            PlayerStats.backIchi = new Vector3(0, 0, 0);
            SceneManager.LoadScene(PlayerStats.mapThreaterChk());
        }

        CardsAction();
    }

    private void CardsAction()
    {
        // Each flag is cleared whenever it is set, so a click with no NPC in range, or with one
        // whose getmission() is not 3, is discarded and keeps its count.
        newjobNPCScript nearNPC = chkNPCIchi();

        if (card00.isClick)
        {
            card00.isClick = false;
            if (nearNPC != null && nearNPC.getmission() == 3)
            {
                // Fixed 35 damage, then luna, sora and star each drop by 10, stopping at 0.
                nearNPC.setHpDown(35);

                if (PlayerStats.luna < 10) { PlayerStats.luna = 0; } else { PlayerStats.luna -= 10; }
                if (PlayerStats.sora < 10) { PlayerStats.sora = 0; } else { PlayerStats.sora -= 10; }
                if (PlayerStats.star < 10) { PlayerStats.star = 0; } else { PlayerStats.star -= 10; }

                card00.numbers--;
            }
        }

        if (card19.isClick)
        {
            card19.isClick = false;
            if (nearNPC != null && nearNPC.getmission() == 3)
            {
                if (PlayerStats.sora >= 10)
                {
                    PlayerStats.sora -= 10;
                    // Integer maths: solar 8 and star 5 give 16 + 2 = 18.
                    nearNPC.setHpDown(PlayerStats.getSolarEffect()*2+ PlayerStats.getStarEffect()/2);
                }

                card19.numbers--;
            }
        }

        if (card18.isClick)
        {
            card18.isClick = false;
            if (nearNPC != null && nearNPC.getmission() == 3)
            {
                if (PlayerStats.luna >= 10)
                {
                    PlayerStats.luna -= 10;
                    // Luna effect plus half the star effect, so luna 7 and star 5 give 9.
                    nearNPC.setHpDown(PlayerStats.getLunaEffect() + PlayerStats.getStarEffect()/2);
                }

                card18.numbers--;
            }
        }

        /** スターは精神力で出る謎効果 */
        if (card17.isClick)
        {
            card17.isClick = false;
            if (nearNPC != null && nearNPC.getmission() == 3)
            {
                // Damage equals the current star value before setStar(-10) is applied.
                nearNPC.setHpDown(PlayerStats.star);
                PlayerStats.setStar(-10);
                card17.numbers--;
            }
        }

        if (card21.isClick)
        {
            card21.isClick = false;
            if (nearNPC != null && nearNPC.getmission() == 3)
            {
                card21.numbers--;
                // Each topic card passes its own number, 1, 2 or 3; a true result adds five
                // seconds.
                if (nearNPC.lookAtTopic(1))
                {
                    nokoriTime += 5;
                }
            }
        }
        if (card01.isClick)
        {
            card01.isClick = false;
            if (nearNPC != null && nearNPC.getmission() == 3)
            {
                card01.numbers--;
                if (nearNPC.lookAtTopic(2))
                {
                    nokoriTime += 5;
                }
            }
        }
        if (card05.isClick)
        {
            card05.isClick = false;
            if (nearNPC != null && nearNPC.getmission() == 3)
            {
                card05.numbers--;
                if (nearNPC.lookAtTopic(3))
                {
                    nokoriTime += 5;
                }
            }
        }
    }

    /// <summary>
    /// Maps Cocoa's x to a serving zone: 0.5 to 2.5 is NPC1, 8.5 to 10.5 is NPC2 and above 15.5 is
    /// NPC3, all bounds exclusive; elsewhere null.
    /// </summary>
    private newjobNPCScript chkNPCIchi()
    {
        if (Cocoa.transform.position.x < 2.5f && 0.5f < Cocoa.transform.position.x)
        {
            return NPC1;
        }
        if (Cocoa.transform.position.x < 10.5f && 8.5f < Cocoa.transform.position.x)
        {
            return NPC2;
        }
        if (Cocoa.transform.position.x > 15.5f)
        {
            return NPC3;
        }

        return null;
    }

    /// <summary>
    /// Carrying cake swaps the normal arm for the cake arm; setCakeDown swaps back.
    /// </summary>
    public void setCake()
    {
        isCake = true;
        cakeArm.SetActive(true);
        norArm.SetActive(false);
    }
    public void setCakeDown()
    {
        isCake = false;
        cakeArm.SetActive(false);
        norArm.SetActive(true);
    }

    public bool getCakeStats()
    {
        return isCake;
    }
    /// <summary>
    /// Counts only during play. Negative values also cut the time by the same amount and are scaled
    /// by tier: above 999 ×30, 600 to 999 ×10, otherwise ×2. With 1200 points, -3 costs 3 seconds
    /// and 90 points. Positive values add as given, and the total floors at 0.
    /// </summary>
    public void setJobPoint(int values)
    {
        if (mission != 2)
        {
            return;
        }

        if (values < 0)
        {
            nokoriTime += values;

            if (jobPoints > 999) {  jobPoints += (values * 30) ;}else if (jobPoints > 599) {  jobPoints += (values * 10); }else { jobPoints += (values * 2);}
        }
        else
        {
            jobPoints += values;
        }

        
        if (jobPoints < 1)
        {
            jobPoints = 0;
        }
    }

    /// <summary>
    /// Counts served customers during play; each adds 100 gold and 100 experience at the result.
    /// </summary>
    public void finCount()
    {
        if (mission != 2)
        {
            return;
        }

        hitoNum++;
    }
}
