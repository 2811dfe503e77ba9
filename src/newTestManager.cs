/*
 * Runs the three-kind exam scene: the player steers a hand with a virtual joystick, the hand and a
 * second sprite turn to face fixed points, and skill cards act on whichever dmsTestItems target
 * last registered itself through chkNPCIchi. Dasu ends the play phase. Update then moves mission
 * through timed steps using delaytime: it shows the result panel, turns testPoint into an
 * achievement reward, shows the mask and finally loads the next scene. Targets add their points to
 * the public testPoint field directly, and PlayerStats holds the shared resources that the cards
 * spend.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//3種類テストマネージャ-
public class newTestManager : MonoBehaviour
{

    public VirtualJoystick vjStick;
    public GameObject hand;//てのけってい
    public GameObject sprHand;
    public GameObject lookAtPoint1;//かいてんとうてー
    public GameObject lookAtPoint2;
    public GameObject chkPoint;
    public GameObject endPlane;
    public GameObject mask;
    public int testPoint;
    public Text starTty;
    public Text SolarTty;
    public Text LunaTty;
    public Text EndTty;
    public Image rankIMG;
    /// <summary>
    /// Phase counter: 0 play, 1 arm delay, 2 wait, 3 score, 4 wait, 5 show mask, 6 wait, 7 load
    /// scene.
    /// </summary>
    int mission;
    /// <summary>
    /// Time at which the phase advances; 0 means no wait is pending, and the check at the top of
    /// Update clears it before moving mission on.
    /// </summary>
    float delaytime;

    //スキルカードスクリプト達
    public isCakeScript card00;
    public isCakeScript card19;
    public isCakeScript card18;
    public isCakeScript card17;
    public isCakeScript card21;
    public isCakeScript card01;
    public isCakeScript card05;
    public GameObject chkNPCIchi;

    void Start()
    {
        // 画面アスペクト比によるカメラサイズの割り出し
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0f)
        {
            // Widens the view in 0.1 steps until chkPoint's viewport y is no longer below 0, so
            // narrow screens still show that point.
            Camera.main.orthographicSize += 0.1f;
        }

        card19.numbers = PlayerStats.jobSkillSolar;
        card18.numbers = PlayerStats.jobSkillLuna;
        card17.numbers = PlayerStats.jobSkillStar;
        card21.numbers = PlayerStats.jobSkillWorld;
        card01.numbers = PlayerStats.jobSkillCupSet;
        card05.numbers = PlayerStats.jobSkillCofe;
    }


    void Update()
    {
        starTty.text = PlayerStats.star.ToString();
        SolarTty.text = PlayerStats.sora.ToString();
        LunaTty.text = PlayerStats.luna.ToString();

        if (delaytime != 0 && delaytime < Time.time)
        {
            delaytime = 0;
            mission++;
        }

        if (mission == 0)
        {
            if (vjStick.InputDirection.magnitude > 0f)
            {

                Vector3 move = vjStick.InputDirection * 0.1f;
                // Each axis stops only when it would go further outside x -4..4 or y -5..20, so
                // one step of up to 0.1 can end slightly past a limit.
                if (hand.transform.position.x > 4 && move.x > 0) move.x = 0;
                if (hand.transform.position.x < -4 && move.x < 0) move.x = 0;
                if (hand.transform.position.y > 20 && move.y > 0) move.y = 0;
                if (hand.transform.position.y < -5 && move.y < 0) move.y = 0;
                hand.transform.position += move;
                // Above y 1 the camera follows the hand's vertical move; at or below it the camera
                // snaps back to its start position.
                if (hand.transform.position.y > 1f)
                {
                    Camera.main.transform.position += new Vector3(0, move.y, 0);
                }
                else
                {
                    Camera.main.transform.position = new Vector3(0, 0, -10f);
                }
            }
            lookAtMyObj(hand, lookAtPoint1);
            lookAtMyObj(sprHand, lookAtPoint2);

            CardsAction();
        }
        else if (mission == 1)
        {
            delaytime = Time.time + 2f;
            mission++;
        }
        else if (mission == 3)
        {
            delaytime = Time.time + 3f;
            endPlane.SetActive(true);

            //テストのポイント処理
            int ponta = 0; //評価
            // Example: four finished targets give 40; with valueIn5 at 10 and an enchantment sum
            // of 3 the total is 71, which lands in the 600 band.
            testPoint += PlayerStats.valueIn5;
            testPoint += PlayerStats.getClothEnchantmentSum(6) * 7;
            if (testPoint > 90)
            {
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus58");
                ponta = 1400;
                // Only the top band, and only when QuestChiya is 4, sets ChiyaQuestLevel to 1000.
                if (PlayerStats.QuestChiya == 4)
                {
                    PlayerStats.ChiyaQuestLevel = 1000;
                }
            }
            else if (testPoint > 80)
            {
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus59");
                ponta = 900;
            }
            else if (testPoint >= 70)
            {
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus60");
                ponta = 600;
            }
            else if (testPoint >= 60)
            {
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus61");
                ponta = 300;
            }
            else
            {
                rankIMG.sprite = Resources.Load<Sprite>("image/backgrounds/itemplus62");
                ponta = 100;
            }

            // Each unit of the fur enchantment sum at 14 adds 50 after the band is chosen, so this
            // bonus does not affect the thresholds.
            ponta += 50 * PlayerStats.getFurEnchantmentSum(14);
            PlayerStats.Achievement += ponta;
            EndTty.text = "RESULT\n\n" + testPoint + " points\n\n" + "学力ポイント+" + ponta;

            //チノイベントでの判定（取得した学力ポインをチノクエスト進捗に追加）
            if (PlayerStats.QuestChino == 6 && PlayerStats.ChinoQuestLevel < 1000)
            {
                // Integer division drops remainders; with ponta at 900 this adds 225, and the
                // result is capped at 1000.
                PlayerStats.ChinoQuestLevel += ponta / 4;
                if (PlayerStats.ChinoQuestLevel > 1000)
                {
                    PlayerStats.ChinoQuestLevel = 1000;
                }
            }
            else if (PlayerStats.QuestChino == 7 && PlayerStats.ChinoQuestLevel < 1000)
            {
                PlayerStats.ChinoQuestLevel += ponta / 5;
                if (PlayerStats.ChinoQuestLevel > 1000)
                {
                    PlayerStats.ChinoQuestLevel = 1000;
                }
            }

            // Moves to 4 so this block runs once; the 3 second delay set above then carries it to
            // 5.
            mission++;
        }
        else if (mission == 5)
        {
            delaytime = Time.time + 2f;
            mask.SetActive(true);
            mission++;
        }
        else if (mission == 7)
        {
            PlayerStats.backIchi = new Vector3(0f, 0f, 0f);
            SceneManager.LoadScene(PlayerStats.mapThreaterChk());
        }
    }
    /// <summary>
    /// Leaves play only from phase 0, so repeated presses do nothing; the sound plays only if an
    /// object named miniAudio with an AudioSource is found, and any exception there is swallowed.
    /// </summary>
    public void Dasu()
    {
        if (mission == 0)
        {
            mission = 1;
        }
        else { return; }
        try
        {
            GameObject.Find("miniAudio").GetComponent<AudioSource>().Play();
        }
        catch { }
    }
    /// <summary>
    /// Turns mainObj about Z so its local x axis points along the line from tagObj to mainObj;
    /// Atan2 gives the angle in radians, which is then converted to degrees.
    /// </summary>
    void lookAtMyObj(GameObject mainObj,GameObject tagObj)
    {
        Vector3 direction = mainObj.transform.position - tagObj.transform.position;
        float rotation = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        mainObj.transform.rotation = Quaternion.AngleAxis(rotation, Vector3.forward);
    }
     
        private void CardsAction()
    {
        // With no target in range, every click is discarded, so a card tapped away from a target
        // is not applied later.
        if (chkNPCIchi == null)
        {
            card00.isClick = false;
            card19.isClick = false;
            card18.isClick = false;
            card17.isClick = false;
            card21.isClick = false;
            card01.isClick = false;
            card05.isClick = false;
            return;
        }

        dmsTestItems targetNpc = null;
        try
        {
            // Stays null if the registered object has no dmsTestItems; every card below checks for
            // that and for a finished target.
            targetNpc = chkNPCIchi.GetComponent<dmsTestItems>();
        }
        catch
        {
        }
        //ビルド
        if(card00.isClick)
        {
            card00.isClick = false;
            if (targetNpc != null && targetNpc.getmission() == 0)
            {
                // This card costs 10 each of luna, sora and star, clamping each at 0 rather than
                // requiring the full amount.
                targetNpc.hpDown(35);   
                    //黄蝋
                    if (PlayerStats.luna < 10)//黄蝋マイナスは駄目
                    {
                        PlayerStats.luna = 0;
                    }
                    else
                    {
                        PlayerStats.luna -= 10;
                    }
                //宵闇
                    if (PlayerStats.sora < 10)//宵闇マイナスは駄目
                    {
                        PlayerStats.sora = 0 ;
                    }
                    else
                    {
                        PlayerStats.sora -= 10;
                    }
                //霞
                if (PlayerStats.star < 10)//霞マイナスは駄目
                {
                    PlayerStats.star = 0 ;
                }
                else
                {
                    PlayerStats.star -= 10;
                }
                card00.numbers--;
            }
        }
        //ソーラー
        if (card19.isClick)
        {
            card19.isClick = false;

            if(targetNpc != null && targetNpc.getmission() == 0)
            {
                // Without 10 sora no damage is done, but the count below still drops by one.
                if (PlayerStats.sora >= 10)
                {
                    PlayerStats.sora -= 10;
                    // With a solar effect of 20 and a star effect of 15 this sends 47, since 15/2
                    // is 7 in integer division.
                    targetNpc.hpDownSolar(PlayerStats.getSolarEffect() * 2 + PlayerStats.getStarEffect() / 2);
                }
                card19.numbers--;
            }

        }
        //ルナ
        if (card18.isClick)
        {
            card18.isClick = false;

            if (targetNpc != null && targetNpc.getmission() == 0)
            {
                if (PlayerStats.luna >= 10 )
                {
                    PlayerStats.luna -= 10;
                    targetNpc.hpDownLuna(PlayerStats.getLunaEffect() + PlayerStats.getStarEffect() / 2);
                }
                card18.numbers--;
            }
        }
        //スター
        if (card17.isClick)
        {
            card17.isClick = false;

            if (targetNpc != null && targetNpc.getmission() == 0)
            {
                // Damage equals the star held at the moment of use, and setStar(-10) is called
                // afterwards.
                targetNpc.hpDownStar(PlayerStats.star);
                PlayerStats.setStar(-10);
                card17.numbers--;
            }
        }
        //ワールド
        if (card21.isClick)
        {
            card21.isClick = false;

            if (targetNpc != null && targetNpc.getmission() == 0)
            {
                card21.numbers--;
                // The three topic cards send 1, 2 and 3, the same numbers for which dmsTestItems
                // shows an icon.
                targetNpc.lookAtTopic(1);
            }
        }
        //カップ
        if (card01.isClick)
        {
            card01.isClick = false;
            if (targetNpc != null && targetNpc.getmission() == 0)
            {
                card01.numbers--;
                targetNpc.lookAtTopic(2);
            }
        }
        //カフェ
        if (card05.isClick)
        {
            card05.isClick = false;

            if (targetNpc != null && targetNpc.getmission() == 0)
            {
                card05.numbers--;
                targetNpc.lookAtTopic(3);
            }

        }
    }
}
