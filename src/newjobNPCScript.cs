/*
 * Drives one customer in a job scene through a repeating visit. The customer walks left to a seat
 * and waits while its counter rises and a job-point penalty ticks, then is served when setmission
 * moves mission on. After that it drains its counter until it leaves, and it respawns off screen
 * with a new random look. mission holds the phase; delaytime advances mission at the top of
 * Update, and delayII paces the per-second ticks. Talking through setHpDown or lookAtTopic sets
 * isTalked, which decides whether leaving pays job points. Penalties, payouts and pacing scale
 * with the object's own x position.
 */
using UnityEngine;
using UnityEngine.UI;

public class newjobNPCScript : MonoBehaviour
{
    /// <summary>
    /// Negative, so each frame moves the NPC left by 0.03 units.
    /// </summary>
    public float moveSpeed = -0.03f;
    public SpriteRenderer frontkami;
    public SpriteRenderer backKami;
    public SpriteRenderer topicIMG;
    public GameObject ctrlNPC;
    public GameObject isuChk;
    public GameObject cakeOBJ;
    public GameObject HeartPref;
    public GameObject heartChk;
    public Animator ani;
    public Text tty;
    int SpecialTopic;
    /// <summary>
    /// Z position restored when the NPC stands up; sitting forces z to 1.
    /// </summary>
    float orgZposition;

    /// <summary>
    /// Each row is one outfit; customNPC draws the lower and upper body from two separate random
    /// rows, so outfits can be mixed.
    /// </summary>
    private string[,] clothSetting = new string[9, 6]
    {//NPCももマスク(6),NPCもも(15),NPCうで(9),NPC肘(4),NPC肘マスク(9)叙述(10),NPC服(14)
  {"NPCももマスク",//1 testTop
   "NPC脛5",
   "NPC腕",
   "NPC肘",
   "NPC肘マスク",
   "NPC服9"},
  {"NPCももマスク",//2 test_K
   "NPC脛6",
   "NPC腕9",
   "NPC肘2",
   "NPC肘マスク3",
   "NPC服10"},
  {"NPCももマスク",//3 otoTop
   "NPC脛4",
   "NPC腕2",
   "NPC肘",
   "NPC肘マスク",
   "NPC服11"},
  {"NPCももマスク2",//4 piano_W
   "NPC脛2",
   "NPC腕10",
   "NPC肘2",
   "NPC肘マスク2",
   "NPC服12"},
  {"NPCももマスク3",//5 piano_K
   "NPC脛3",
   "NPC腕2",
   "NPC肘",
   "NPC肘マスク",
   "NPC服13"},
  {"NPCももマスク5",//6 dmSTop
   "NPC脛3",
   "NPC腕4",
   "NPC肘",
   "NPC肘マスク",
   "NPC服17"},
  {"NPCももマスク",//7 haori_W  night
   "NPC脛5",
   "NPC腕7",
   "NPC肘2",
   "NPC肘マスク4",
   "NPC服15"},
  {"NPCももマスク",//8 haori_K night
   "NPC脛6",
   "NPC腕5",
   "NPC肘2",
   "NPC肘マスク6",
   "NPC服16"},
  {"NPCももマスク",//9 teamagaN
   "NPC脛4",
   "NPC腕",
   "NPC肘",
   "NPC肘マスク",
   "NPC服2"}
    };
    /// <summary>
    /// Counter shown in tty: it climbs while the customer waits and is drained after service; going
    /// below 0 ends the visit.
    /// </summary>
    private int hps = 100;

    bool isTalked;
    public SpriteRenderer momo1;
    public SpriteRenderer sitamomo1;
    public SpriteRenderer momo2;
    public SpriteRenderer sitamomo2;
    public SpriteRenderer ude;
    public SpriteRenderer sitaude;
    public SpriteRenderer sitaudemask;
    public SpriteRenderer fuku;
    int mission;
    float delaytime;
    float delayII;

    void Start()
    {
        customNPC();

        ani.SetInteger("mission", 1);
        tty.text = string.Empty;
        // Read before Update runs, so it keeps the starting z that sitting later replaces with 1.
        orgZposition = ctrlNPC.transform.position.z;
    }
    void customNPC()
    {

        string[] hairs = new string[]
        {
          "NPC髪",
          "NPC髪2",
          "NPC髪3",
          "NPC髪4",
          "NPC髪5",
          "NPC髪6",
          "NPC髪7"
        };
        int option;
        // Everything inside is skipped from the first exception on, leaving the remaining parts
        // with their previous sprites.
        try
        {
            //とりあえずトピックを一つ選ぶ
            topicIMG.gameObject.SetActive(true);
            // Topics run 0 to 5; only 1 to 3 get an icon, and the rest hide it.
            SpecialTopic = UnityEngine.Random.Range(0, 6);
            if (SpecialTopic == 1)
            {
                topicIMG.sprite = Resources.Load<Sprite>("image/icons/ヘブゴデタロット21");
            }
            else if (SpecialTopic == 2)
            {
                topicIMG.sprite = Resources.Load<Sprite>("image/icons/ヘブゴデタロット01");
            }
            else if (SpecialTopic == 3)
            {
                topicIMG.sprite = Resources.Load<Sprite>("image/icons/ヘブゴデタロット05");
            }
            else
            {
                topicIMG.gameObject.SetActive(false);
            }

            //ランダム髪型を決める
            option = UnityEngine.Random.Range(0, hairs.Length);

            frontkami.sprite = Resources.Load<Sprite>("image/npcs/" + hairs[option]);

            //ランダムで選んだほうが後ろ髪ある
            if (option > 1)
            {
                // Only hair indices 0 and 1 keep the back hair visible.
                backKami.gameObject.SetActive(false);
            }
            else
            {
                backKami.gameObject.SetActive(true);
            }

            //ランダム下半身を決める
            option = UnityEngine.Random.Range(0, 9);

            momo1.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 0]);
            sitamomo1.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 1]);
            momo2.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 0]);
            sitamomo2.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 1]);

            //ランダム上半身を決める
            option = UnityEngine.Random.Range(0, 9);

            ude.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 2]);
            sitaude.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 3]);
            sitaudemask.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 4]);
            fuku.sprite = Resources.Load<Sprite>("image/npcs/" + clothSetting[option, 5]);

        }
        catch
        {
        }
    }


    void Update()
    {
        if (delaytime != 0 && delaytime < Time.time)
        {
            delaytime = 0;
            mission++;
        }
        if (mission == 0)
        {
            ctrlNPC.transform.position += new Vector3(moveSpeed, 0f, 0f);
            if (ctrlNPC.transform.position.x < isuChk.transform.position.x)
            {
                ani.SetInteger("mission", 3);
                ctrlNPC.transform.position = new Vector3(isuChk.transform.position.x, ctrlNPC.transform.position.y, 1f);
                mission++;

                // Patience before penalties start: 25 s beyond x 15, 20 s beyond x 10, else 15 s.
                if (transform.position.x > 15f)
                {
                    delayII = Time.time + 25f;
                }
                else if (transform.position.x > 10f)
                {
                    delayII = Time.time + 20f;
                }
                else
                {
                    delayII = Time.time + 15f;
                }

            }
        }
        else if (mission == 1)
        {
            // After patience runs out, each second raises the counter by 1 and subtracts 3, 2 or 1
            // job points depending on x, so a long wait also lengthens the drain later.
            if (delayII < Time.time)
            {
                delayII = Time.time + 1f;
                hps++;

                if (this.transform.position.x > 15)
                {
                    try
                    {
                        GameObject.Find("scriptmanager").GetComponent<newjobManager>().setJobPoint(-3);
                    }
                    catch { }
                }
                else if (this.transform.position.x > 10)
                {
                    try
                    {
                        GameObject.Find("scriptmanager").GetComponent<newjobManager>().setJobPoint(-2);
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        GameObject.Find("scriptmanager").GetComponent<newjobManager>().setJobPoint(-1);
                    }
                    catch { }
                }

            }
            tty.text = string.Empty + hps;
        }
        else if (mission == 2)
        {
            // Runs once: shows the cake and starts the 1 s drain clock.
            cakeOBJ.SetActive(true);
            delayII = Time.time + 1f;
            mission++;
        }
        else if (mission == 3)
        {
            if (delayII < Time.time)
            {
                delayII = Time.time + 1f;
                if (this.transform.position.x > 15)
                {
                    // Example: at x 8, a counter of 110 drops by 5 each second and goes below 0 on
                    // the 23rd tick.
                    hps -= 2;
                }
                else if (this.transform.position.x > 10)
                {
                    hps -= 3;
                }
                else
                {
                    hps -= 5;
                }
                
            }
            tty.text = string.Empty + hps;
            if (hps < 0)
            {
                // isTalked decides both the text shown and whether the 300, 150 or 100 payout
                // below is made; finCount is called either way.
                if (isTalked)
                {
                    tty.text = "fin";
                }
                else
                {
                    tty.text = "safe";
                }
                
                cakeOBJ.SetActive(false);
                // Moves to 4; delaytime then moves it to 5 after 5, 3 or 2 s depending on x.
                mission++;
                try
                {
                    GameObject.Find("scriptmanager").GetComponent<newjobManager>().finCount();

                    if (isTalked)
                    {
                        if (this.transform.position.x > 15)
                        {
                            GameObject.Find("scriptmanager").GetComponent<newjobManager>().setJobPoint(300);
                        }
                        else if (this.transform.position.x > 10)
                        {
                            GameObject.Find("scriptmanager").GetComponent<newjobManager>().setJobPoint(150);
                        }
                        else
                        {
                            GameObject.Find("scriptmanager").GetComponent<newjobManager>().setJobPoint(100);
                        }
                    }
                }
                catch { }
                if (this.transform.position.x > 15)
                {
                    delaytime = Time.time + 5f;
                }
                else if (this.transform.position.x > 10)
                {
                    delaytime = Time.time + 3f;
                }
                else
                {
                    delaytime = Time.time + 2f;
                }
            }
        }
        else if (mission == 5)
        {
            ani.SetInteger("mission", 1);
            // Back at the seat's x with the original z before walking off.
            ctrlNPC.transform.position = new Vector3(isuChk.transform.position.x, ctrlNPC.transform.position.y, orgZposition);
            mission++;
        }
        else if (mission == 6)
        {
            ctrlNPC.transform.position += new Vector3(moveSpeed, 0f, 0f);
            // Off screen once it is more than one viewport width past the left edge.
            if (Camera.main.WorldToViewportPoint(ctrlNPC.transform.position).x < -1f)
            {
                Vector3 spawnPoint = Camera.main.transform.position;
                // Steps right from the camera position in 0.1 units until the point is 1.2
                // viewport widths across, just beyond the right edge, but never closer than 2
                // units to the right of the seat.
                while (Camera.main.WorldToViewportPoint(spawnPoint).x < 1.2f)
                {
                    spawnPoint = spawnPoint + new Vector3(0.1f, 0f, 0f);
                }
                if (spawnPoint.x < isuChk.transform.position.x + 2)
                {
                    ctrlNPC.transform.position = new Vector3(isuChk.transform.position.x + 2, ctrlNPC.transform.position.y, orgZposition);
                }
                else
                {
                    ctrlNPC.transform.position = new Vector3(spawnPoint.x, ctrlNPC.transform.position.y, orgZposition);
                }
                // Full reset for the next visit, ending back in phase 0.
                hps = 100;
                tty.text = string.Empty;
                customNPC();
                isTalked = false;
                mission = 0;
            }
        }
    }

    public int getmission()
    {
        return mission;
    }

    public void setmission(int values)
    {
        mission = values;
        // Spawns the heart effect at heartChk on every call, whatever value is set.
        Instantiate(HeartPref, heartChk.transform.position, new Quaternion(0f, 0f, 0f, 0f));
    }

    public void setHpDown(int values)
    {
        isTalked = true;
        // No lower limit here; a result below 0 ends the visit on the next frame spent in phase 3.
        hps = hps - values;
        Instantiate(HeartPref, heartChk.transform.position, new Quaternion(0f, 0f, 0f, 0f));
    }

    public bool lookAtTopic(int values)
    {
        isTalked = true;
        Instantiate(HeartPref, heartChk.transform.position, new Quaternion(0f, 0f, 0f, 0f));
        if (SpecialTopic == values)
        {
            // A match leaves the counter at 1, so the next drain tick ends the visit; the return
            // value tells the caller whether the topic matched.
            hps = 1;
            return true;
        }
        else
        {
            return false;
        }
    }

}
