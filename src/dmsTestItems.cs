/*
 * Acts as one exam target with 100 hit points that the test manager's skill cards wear down. Start
 * picks a random test type, which sets the sprite and decides which damage methods work, and a
 * random topic that is shown as an icon. Trigger enter and exit register or clear this object as
 * the manager's current target. Once hps drops below 1, Update shows the finish mark, adds 10 to
 * the manager's testPoint and moves mission to 1, which makes every damage and trigger method
 * return early.
 */
using UnityEngine;
using UnityEngine.UI;


//３種類テスト（たいしょく機にきをつけて）
public class dmsTestItems : MonoBehaviour
{
    public Sprite lunaQus;
    public Sprite starQus;
    public GameObject endMaru;
    public Text tty;
    public SpriteRenderer topicIMG;
    
    int testType;//0=横：ルナ(r0^-2),1=縦：ルナ,2=リボ：スター,3=ロア：ソーラー,4=月2:ルナ
    int SpecialTopic;//トピック全員は当たる案件

    int mission;
    private int hps = 100;

    void Start()
    {
        // Range with ints excludes the upper bound, so testType is 0 to 4 and SpecialTopic is 0 to
        // 9; types 3 and 4 keep whatever sprite the renderer already has.
        testType = UnityEngine.Random.Range(0, 5);
        SpecialTopic = UnityEngine.Random.Range(0, 10);

        switch (testType)
        {
            case 0://ルナ
            case 1:
                GetComponent<SpriteRenderer>().sprite = lunaQus;
                break;
            case 2://星
                GetComponent<SpriteRenderer>().sprite = starQus;
                break;
        }
        if (testType == 2)
        {
            // Star targets get topic 0, which no topic card sends, so the topic shortcut never
            // works on them.
            SpecialTopic = 0;
        }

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
    }


    void Update()
    {
        if (mission == 0)
        {
            tty.text = hps.ToString();
            // Scoring in this branch runs once, because mission moves to 1 in the same step.
            if (hps < 1)
            {
                tty.text = "fin";
                endMaru.SetActive(true);
                GameObject.Find("scriptmanager").GetComponent<newTestManager>().testPoint += 10;
                mission++;
            }

        }
        else if (mission == 1)
        {
        }
    }

    public int getmission()
    {
        return mission;
    }
    //コンボダウン（ターゲット用）
    public void hpDown(int values)
    {
        if (hps < 1 || mission != 0) return;

        hps -= values;
    }
    //コンボダウン(ソーラー用)
    public void hpDownSolar(int values)
    {
        if (hps < 1 || mission != 0) return;

        switch (testType)//少し難しくしよう
        {
            case 0://ルナ
            case 1:
            case 2://星
                                    //ルナと星では駄目
                break;
            default:
                hps -= values;
                break;
        }
    }
    //コンボダウン(ルナ用)
    public void hpDownLuna(int values)
    {
        if (hps < 1 || mission != 0) return;

        switch (testType)
        {
            case 0:
            case 1:
                hps -= values;//タテとヨコ(値呼び出し元で２掛け)
                break;
            case 2://星
            default:
                //ルナと星では駄目
                break;
        }
    }
    public void hpDownStar(int values)
    {
        if (hps < 1 || mission != 0) return;
        switch (testType)
        {
            case 2:
                // Star targets take double damage: with 30 star held, the card hits for 60.
                hps -= values * 2;
                break;  
            case 0:
            case 1:
            default:
                hps -=  values;
                break;
        }
    }
    public void lookAtTopic(int values)
    {
        if (hps < 1 || mission != 0) return;
        if (values == SpecialTopic)
        {
            // A matching topic leaves one hit point, so the next call that actually subtracts
            // finishes the target.
            hps = 1;
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (hps < 1 || mission != 0) return;
        try
        {
            GameObject.Find("scriptmanager").GetComponent<newTestManager>().chkNPCIchi = this.gameObject;
        }
        catch { }
    }


    public void OnTriggerExit2D(Collider2D collision)
    {
        if (hps < 1 || mission != 0) return;
        try
        {
            newTestManager manager = GameObject.Find("scriptmanager").GetComponent<newTestManager>();
            // Clears the target only if it is still this object, so leaving one target does not
            // drop another target that was entered afterwards.
            if (manager.chkNPCIchi == this.gameObject) manager.chkNPCIchi = null;
        }
        catch { }
    }

}
