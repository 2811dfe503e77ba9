/*
 * Runs a rabbit that patrols back and forth and pays a one-time reward when tapped. Update polls
 * touches, then runs a timer state machine: walk, idle for 2 s, walk again, and reverse direction
 * after every third idle. A hit within 1 unit calls doClickAction, which grants 10 of each stat,
 * advances two quests, spawns pref and sets isChk so that later taps are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class rabbitScript : MonoBehaviour
{
    MyUIHoverListener uiListener;

    public float moveSpeed = -0.04f;

    public Animator ani;

    public SpriteRenderer Yajirusi;
    public GameObject pref;
    public GameObject prefPoint;
    bool isChk = false;
    Vector3 nowScale;
    int mission = 0;
    int walkLegs = 0;
    float delayTime = 0f;


    // Use this for initialization
    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        nowScale = this.transform.localScale;
        // The first walk leg lasts 1 s. After that each pause lasts 2 s and each walk leg 1 s.
        delayTime = Time.time + 1f;


    }

    // Update is called once per frame
    void Update()
    {
        touchCheck();


        if (delayTime < Time.time && delayTime != 0)
        {
            delayTime = 0;
            mission++;
        }

        if (mission == 0)
        {
            if (moveSpeed > 0)
            {
                this.transform.localScale = new Vector3(nowScale.x * -1f, nowScale.y, nowScale.z);
                // The arrow gets an absolute scale of ±1, not a saved one.
                Yajirusi.transform.localScale = new Vector3(-1f, 1f, 1f);                
            }
            else if (moveSpeed < 0)
            {
                this.transform.localScale = new Vector3(nowScale.x, nowScale.y, nowScale.z);
                Yajirusi.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            
            this.transform.position += new Vector3(moveSpeed, 0f, 0f);
            ani.SetInteger("mission", 1);
        }
        else if (mission == 1)
        {
            delayTime = Time.time + 2;
            ani.SetInteger("mission", 0);
            mission++;
        }
        else if (mission == 3)
        {
            delayTime = Time.time + 1;
            mission = 0;
            // walkLegs counts finished pauses as 1, 2, 3. On the third it resets to 0 and
            // moveSpeed changes sign, so the rabbit turns after three legs.
            walkLegs++;
            if (walkLegs > 2)
            {
                walkLegs = 0;
                moveSpeed *= -1f;
            }
        }


    }



    void touchCheck()
    {
        if(uiListener.isUIOverride)
        {
            return;
        }

        if (isChk)
        {
            return;
        }

        if (Input.touchCount > 0)
        {
            //クリック判定やで
            Vector2 worldPoint = Camera.main.ScreenToWorldPoint(Input.GetTouch(Input.touchCount - 1).position);
            Vector2 offset = this.transform.position;
            offset -= worldPoint;

            // The hit area is a circle of radius 1 around the pivot, tested against the newest
            // touch.
            if (offset.magnitude < 1f)
            {
                doClickAction();
            }

        }
    }

    void doClickAction()
    {
        if(uiListener.isUIOverride)
        {
            return;
        }

        if (isChk)
        {
            return;
        }
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
            
        }catch
        {


        }
        // Each stat gets 10, as the message below states. The quest gains that follow apply only
        // while the level is under 1000.
        PlayerStats.setStar(10);
        PlayerStats.setSolar(10);
        PlayerStats.setLuna(10);


        floatMsgCreator("Star+10 Solar+10 Luna+10");

        if (PlayerStats.QuestSyaro == 0 && PlayerStats.SyaroQuestLevel < 1000)
        {
            PlayerStats.SyaroQuestLevel += 250;
        }

        if (PlayerStats.QuestChino == 8 && PlayerStats.ChinoQuestLevel < 1000)
        {
            PlayerStats.ChinoQuestLevel += 100;
        }

        Instantiate(pref,
            prefPoint.transform.position, new Quaternion(0f, 0f, 0f, 0));

        // Latches the reward: touchCheck and doClickAction both return early once this is true.
        isChk = true;
        Yajirusi.gameObject.SetActive(false);
    }

    void floatMsgCreator(string msg)
    {
        try
        {
            GameObject floatTextPref = Resources.Load<GameObject>("object/floatText");
            floatTextPref.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(floatTextPref, new Vector3(0f, 0f, 0f), new Quaternion());
        }
        catch
        {

        }
    }
}
