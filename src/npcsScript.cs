/*
 * Runs a wandering NPC that walks sideways, pauses on timers and gives the player one star, solar
 * or luna reward, chosen by SLS. Update polls touches first, then runs the timer-driven mission
 * states, then checks how close the player object found in Start is. Both the tap path and the
 * proximity path lead to doClickAction. That method sets SLS to -1, hides the arrow and sends
 * mission to the reaction branch, so a later trigger does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class npcsScript : MonoBehaviour
{
    MyUIHoverListener uiListener;

    public float moveSpeed = -0.025f;

    public Animator ani;

    public int orderInLayer = 29;

    /// <summary>
    /// Reward kind: 0 is star, 1 is solar and 2 is luna. Any negative value marks the NPC as spent,
    /// and doClickAction sets it to -1 after one reward.
    /// </summary>
    public int SLS = -1;

    public SpriteRenderer frontkami;
    public SpriteRenderer backKami;
    public SpriteRenderer Yajirusi;
    Vector3 nowScale;
    Vector3 nowScale2;
    /// <summary>
    /// Walk-cycle state: 0 walks, 1 and 3 schedule the next wait, 2 and 5 are idle waits with no
    /// branch, 4 starts the reaction animation and 6 returns to walking. Only the timer in Update
    /// moves mission out of a waiting state.
    /// </summary>
    int mission = 0;
    float delayTime = 0f;
    public float waitTime = 5.0f;

    public GameObject prefPoint;
    public GameObject Tere;
    float touchDelay = 0f;

    GameObject cocoaObjChk;


    // Use this for initialization
    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        nowScale = this.transform.localScale;
        nowScale2 = Yajirusi.transform.localScale;
        cocoaObjChk = GameObject.Find("[Player]cocoa");


        // Every child sprite gets orderInLayer except the child named やじるしH, which is set to 100
        // so it draws above the rest.
        SpriteRenderer[] renderers = this.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer sr in renderers)
        {
            if (sr.name == "やじるしH")
            {
                sr.sortingOrder = 100;
            }
            else
            {
                sr.sortingOrder = orderInLayer;
            }
        }


        try
        {
            
            string[] randomlist = {"NPC髪", "NPC髪2" ,"NPC髪3", "NPC髪4" ,"NPC髪5","NPC髪6", "NPC髪7" };
            // Random.Range with int bounds excludes the upper one, so hairIndex is 0 to 6. Indices
            // 2 to 6 hide the back hair, so only the first two hairstyles keep it.
            int hairIndex = UnityEngine.Random.Range(0,randomlist.Length);
            frontkami.sprite = Resources.Load<Sprite>("image/npcs/" + randomlist[hairIndex]);
            if (hairIndex >1)
            {
                backKami.gameObject.SetActive(false);
            }

            // With this fortune value the NPC starts spent: it shows no arrow and gives no reward
            // on tap or proximity.
            if (PlayerStats.dayFortune == 16)
            {
                SLS = -1;
                Yajirusi.gameObject.SetActive(false);

            }
            if (SLS == 1)
            {
                Yajirusi.sprite = Resources.Load<Sprite>("image/items/やじるしS");                
            }
            else if (SLS == 2)
            {
                Yajirusi.sprite = Resources.Load<Sprite>("image/items/やじるしL");
            }
        }
        catch
        {

        }
        delayTime = Time.time + waitTime;
    }

    // Update is called once per frame
    void Update()
    {
        touchCheck();
        // Leaving the x range -80 to 30 destroys the NPC. Destroy takes effect at the end of the
        // frame, so the rest of this Update still runs.
        if (this.transform.position.x > 30f || this.transform.position.x < -80f)
        {
            Destroy(this.gameObject);
        }

        // This runs before the state branches, so an expiring timer is acted on in the same frame.
        // Setting delayTime to 0 keeps it from advancing mission twice.
        if (delayTime < Time.time && delayTime != 0)
        {
            delayTime = 0;
            mission++;
        }

        if (mission == 0)
        {
            // Faces the walk direction by negating the saved x scales; moveSpeed 0 leaves the
            // scale as it is. Movement is per frame and not scaled by Time.deltaTime.
            if (moveSpeed > 0)
            {
                this.transform.localScale = new Vector3(nowScale.x * -1f, nowScale.y, nowScale.z);
                Yajirusi.transform.localScale = new Vector3(nowScale2.x * -1f, nowScale2.y, nowScale2.z);

            }else if (moveSpeed < 0)
            {
                this.transform.localScale = nowScale;
                Yajirusi.transform.localScale = nowScale2;
            }
            this.transform.position += new Vector3(moveSpeed, 0f, 0f);
            ani.SetInteger("mission", 1);
        }
        else if (mission == 1)
        {
            delayTime = Time.time + 0.3f;
            ani.SetInteger("mission", 0);
            mission++;
        }
        else if (mission == 3)
        {
            delayTime = Time.time + waitTime;
            mission = 0;
        }
        else if (mission == 4)
        {
            // Reached only from doClickAction. It plays the reaction animation for 2 s (state 5),
            // then state 6 resumes walking after waitTime.
            ani.SetInteger("mission", 2);
            delayTime = Time.time + 2;
            mission++;
        }
        else if (mission == 6)
        {
            delayTime = Time.time + waitTime;
            mission = 0;
        }

        // Automatic reward when the player is within 5.5 units. doClickAction sets SLS to -1, so
        // this fires once. Quest gains match the tap path except that WitchQuestLevel gains 50
        // instead of 100.
        if (SLS >= 0 && PlayerStats.IsDms)
        {
            if (Mathf.Abs((this.transform.position - cocoaObjChk.transform.position).magnitude) < 5.5f)
            {
                if (PlayerStats.QuestLisa == 0 && PlayerStats.LisaQuestLevel < 1000)
                {
                    PlayerStats.LisaQuestLevel += 200;
                }
                else if (PlayerStats.QuestLisa == 2 && PlayerStats.LisaQuestLevel < 1000)
                {
                    PlayerStats.LisaQuestLevel += 50;
                }
                else if (PlayerStats.QuestLisa == 7 && PlayerStats.LisaQuestLevel < 1000)
                {
                    PlayerStats.LisaQuestLevel += 34;
                }

                if (PlayerStats.QuestWitch == 0 && PlayerStats.WitchQuestLevel < 1000)
                {
                    PlayerStats.WitchQuestLevel += 50;
                }
                doClickAction(true);

                // Shows every direct child of the Animator object named NPC照れ and sets its sorting
                // order. A child without a SpriteRenderer throws, and the catch skips it.
                for (int a = 0; a < ani.gameObject.transform.childCount; a++)
                {
                    if (ani.gameObject.transform.GetChild(a).name == "NPC照れ")
                    {
                        try
                        {
                            ani.gameObject.transform.GetChild(a).gameObject.SetActive(true);
                            ani.gameObject.transform.GetChild(a).gameObject.GetComponent<SpriteRenderer>().sortingOrder = orderInLayer;
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

    }



    void touchCheck()
    {
        // Taps are ignored while the Canvas listener reports isUIOverride, and for one second
        // after a hit, because this runs every frame while a finger stays down.
        if (uiListener.isUIOverride)
        {
            return;
        }

        if (touchDelay > Time.time && touchDelay != 0)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            //クリック判定やで
            Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(Input.touchCount - 1).position);
            // Uses the newest touch. The hit box reaches 1 unit either side of the NPC's pivot
            // horizontally and 2 units vertically.
            Vector2 offset = this.transform.position;
            offset -= worldPoint;

            if (Mathf.Abs(offset.x) < 1f
                && Mathf.Abs(offset.y) < 2f
                )
            {
                // Set before the heart check, so a tap refused for lack of hearts still blocks
                // taps for a second.
                touchDelay = Time.time + 1f;
                try
                {
                    GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();

                }
                catch
                {


                }
                
                if (PlayerStats.heart < 1)
                {
                    floatMsgCreator("ハート不足");
                    return;
                }

                // A spent passer-by (SLS below 0) moves no quest, as on the proximity path.
                if (SLS < 0) return;
                // Per tap, Lisa's level gains 200, 50 or 34 for QuestLisa 0, 2 or 7, and only
                // while it is below 1000.
                if (PlayerStats.QuestLisa == 0 && PlayerStats.LisaQuestLevel < 1000)
                {
                    PlayerStats.LisaQuestLevel += 200;
                }
                else if (PlayerStats.QuestLisa == 2 && PlayerStats.LisaQuestLevel < 1000)
                {
                    PlayerStats.LisaQuestLevel += 50;
                }
                else if (PlayerStats.QuestLisa == 7 && PlayerStats.LisaQuestLevel < 1000)
                {
                    PlayerStats.LisaQuestLevel += 34;
                }

                if (PlayerStats.QuestWitch == 0 && PlayerStats.WitchQuestLevel < 1000)
                {
                    PlayerStats.WitchQuestLevel += 100;
                }

                doClickAction(false);

            }

        }
    }

    /// <summary>
    /// isauto is true on the proximity path: the stat is granted but the heart charge, experience
    /// and message are skipped. An early return leaves SLS and mission untouched.
    /// </summary>
    void doClickAction(bool isauto)
    {
        if(SLS < 0)
        {
            return;
        }

        if (cocoaObjChk == null)
        {
            return;
        }
        try
        {
            
            float cocoax = cocoaObjChk.transform.position.x;
            if (cocoax > this.transform.position.x)
            {
                this.transform.localScale = new Vector3(nowScale.x * -1f, nowScale.y, nowScale.z);
                Yajirusi.transform.localScale = new Vector3(nowScale2.x * -1f, nowScale2.y, nowScale2.z);

            }
            else
            {
                this.transform.localScale = nowScale;
                Yajirusi.transform.localScale = nowScale2;
            }


            int level = PlayerStats.getLevel();

            switch (SLS)
            {
                case 0:
                    Instantiate(Resources.Load<GameObject>("object/Hplus"),
                        prefPoint.transform.position, new Quaternion(0f, 0f, 0f, 0));
					// Example: getStarEffect 3, level 2, communiSkill 1 and starWise 0 give
					// 3+5+2+2+0 = 12 for setStar. On a tap, setHeart gets -22 and Exps rises by (3
					// + 7*2)*100 = 1700.
					PlayerStats.setStar(PlayerStats.getStarEffect() + 5 + level + PlayerStats.communiSkill * 2 + PlayerStats.starWise * 6);
                    if (!isauto)
                    {
                        PlayerStats.setHeart(-(20 + level));
                    }
                    if (!isauto)
                    {
                        PlayerStats.Exps += (PlayerStats.getStarEffect() + (5 + level) * 2) * 100;
                    }
                    if (!isauto)
                    {
                        floatMsgCreator("Heart:" + (20 + level) + " -> Star:" + (PlayerStats.getStarEffect() + 5 + level + PlayerStats.communiSkill * 2 + PlayerStats.starWise * 6));
                    }

                    break;
                case 1:
                    Instantiate(Resources.Load<GameObject>("object/Splus"),
                        prefPoint.transform.position, new Quaternion(0f, 0f, 0f, 0));
					PlayerStats.setSolar(PlayerStats.getSolarEffect() + 5 + level + PlayerStats.communiSkill * 2 + PlayerStats.soraWise * 6);
                    if (!isauto)
                    {
                        PlayerStats.setHeart(-(20 + level));
                    }
                    if (!isauto)
                    {
                        PlayerStats.Exps += (PlayerStats.getSolarEffect() + (5 + level) * 2) * 100;
                    }
                    if (!isauto)
                    {
                        floatMsgCreator("Heart:" + (20 + level) + " -> Solar:" + (PlayerStats.getSolarEffect() + 5 + level + PlayerStats.communiSkill * 2 + PlayerStats.soraWise * 6));
                    }
                    break;
                case 2:
                    Instantiate(Resources.Load<GameObject>("object/Lplus"),
                        prefPoint.transform.position, new Quaternion(0f, 0f, 0f, 0));
					PlayerStats.setLuna(PlayerStats.getLunaEffect() + 5 + level + PlayerStats.communiSkill * 2 + PlayerStats.lunaWise * 6);
                    if (!isauto)
                    {
                        PlayerStats.setHeart(-(20 + level));
                    }
                    if (!isauto)
                    {
                        PlayerStats.Exps += (PlayerStats.getLunaEffect() + (5 + level) * 2) * 100;
                    }
                    if (!isauto)
                    {
                        floatMsgCreator("Heart:" + (20 + level) + " -> Luna:" + (PlayerStats.getLunaEffect() + 5 + level + PlayerStats.communiSkill * 2 + PlayerStats.lunaWise * 6));
                    }
                    break;
            }
        }
        catch
        {


        }

        // Runs even if the reward code threw, because the catch swallows the error. It marks the
        // NPC spent, clears the pending timer and sets mission to 4, so the next Update starts the
        // reaction animation.
        SLS = -1;
        Yajirusi.gameObject.SetActive(false);
        delayTime = 0;
        mission = 4;

    }

    /// <summary>
    /// setText is called on the loaded prefab itself before cloning, so the new instance carries
    /// the message. It spawns at the world origin, and any failure is ignored.
    /// </summary>
    void floatMsgCreator(string msg)
    {
        try
        {
            GameObject pref = Resources.Load<GameObject>("object/floatText");
            pref.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(pref, new Vector3(0f, 0f, 0f), new Quaternion());
        }
        catch
        {

        }
    }
}
