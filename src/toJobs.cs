/*
 * A bobbing map object that sends the player into a job scene after the same achievement, heart
 * and affection checks as TransPortScript, handing the job's settings on through PlayerStats. A
 * successful click spends the costs, stores the return position, the current scene and the five
 * set* values in PlayerStats value fields, and shows the mask. Update loads toMapName two seconds
 * later. Before loading, it sets a Chiya or Lisa quest level to 1000 when the target and quest
 * stage match.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class toJobs : MonoBehaviour
{
    /// <summary>
    /// setIchi, setFixedGolds, setFixedExp, setLevel and setKinds go to PlayerStats.valueIn3,
    /// valueIn4, valueIn5, valueIn2 and valueIn respectively.
    /// </summary>
    public int setIchi = 3;
    public int setFixedGolds = 0;
    public int setFixedExp = 0;
    // The customer rush's level and how many of its spawner's cases can be drawn (6: all of them).
    public int setLevel = 1;
    public int setKinds = 6;
    public string toMapName = "JobScene";
    /// <summary>
    /// Public, but Start overwrites it with this object's x (y 0, or -0.64 when home is 4), so an
    /// inspector value never survives.
    /// </summary>
    public Vector3 nowichi;

    public GameObject mask;
    public GameObject AchievementBreakPref;
    public GameObject heartBreakPref;

    public int needChiya = 0;
    public int needSyaro = 0;
    public int needLisa = 0;
    public int needChino = 0;

    /// <summary>
    /// 0 means no load is pending; a successful click sets it to Time.time + 2.
    /// </summary>
    private float changeDelay = 0f;
    private MyUIHoverListener uiListener;

    private float myy;
    private float yChange = 0.01f;
    // Start is called before the first frame update
    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        nowichi = new Vector3(this.transform.position.x, 0, 0);
        if(parameters.home == 4) {
            nowichi -= new Vector3(0,0.64f,0);
        }
        myy = this.transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        if (changeDelay != 0 && changeDelay < Time.time) {
            changeDelay = 0;
            // The name comparisons are exact and case-sensitive, and Lisa's quest counts only when
            // setIchi is also 0.
            if("newtestsScene" == toMapName && PlayerStats.QuestChiya == 2) {
                PlayerStats.ChiyaQuestLevel = 1000;
            } else if ("newjobScene" == toMapName && setIchi == 0 && PlayerStats.QuestLisa == 1) {
                PlayerStats.LisaQuestLevel = 1000;
            }
            SceneManager.LoadScene(toMapName);
        }
    
        // Bobs 0.01 units per frame, reversing beyond ±0.3 of the starting y.
        this.transform.position += new Vector3(0,yChange,0);
        if(this.transform.position.y > myy + 0.3f || this.transform.position.y < myy - 0.3f) {
            yChange *= -1;
        }
    }

    void OnMouseDown () 
    {
        if(uiListener.isUIOverride) {
            return;
        }
        try {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        } catch {}
        if(parameters.home == 4) {
            // Home 4 is Chino's own route, where her requirement has no meaning.
            needChino = 0;
        }
        // A pending change blocks further clicks, so repeated clicks during the two-second wait
        // can't charge hearts and affection again. The sound and the Chino reset above still run.
        if(changeDelay != 0) {
            return;
        }
        // The achievement gate is waived when the target is newtestsScene. The other checks still
        // apply, and only the first failure is reported.
        if(!PlayerStats.achievementIsPass() && toMapName != "newtestsScene") {
            floatMsgCreator("学力不足");
            Instantiate(AchievementBreakPref, this.transform.position, new Quaternion (0,0,0,0));
            return;
        }
        if(PlayerStats.heart < 100) {
            floatMsgCreator("ハート不足(100必要)");
            Instantiate(heartBreakPref, this.transform.position, new Quaternion (0,0,0,0));
            return;
        }else if (needChiya > PlayerStats.ChiyaFix + PlayerStats.ChiyaTmp) {
            Instantiate(heartBreakPref, this.transform.position, new Quaternion (0,0,0,0));
            floatMsgCreator("好感度不足(チヤ:" + needChiya  + ")");
            return;
        }else if (needSyaro > PlayerStats.SyaroFix + PlayerStats.SyaroTmp) {
            Instantiate(heartBreakPref, this.transform.position, new Quaternion (0,0,0,0));
            floatMsgCreator("好感度不足(シャロ:" + needSyaro  + ")");
            return;
        }else if (needLisa > PlayerStats.LisaFix + PlayerStats.LisaTmp) {
            Instantiate(heartBreakPref, this.transform.position, new Quaternion (0,0,0,0));
            floatMsgCreator("好感度不足(リサ:" + needLisa  + ")");
            return;
        }else if (needChino > PlayerStats.ChinoFix + PlayerStats.ChinoTmp && parameters.home != 4) {
            Instantiate(heartBreakPref, this.transform.position, new Quaternion (0,0,0,0));
            floatMsgCreator("好感度不足(チノ:" + needChino  + ")");
            return;
        }
       
        PlayerStats.setHeart(-100);
        // Tmp pays only what a requirement exceeds Fix by: needSyaro 6 with SyaroFix 2 takes 4
        // from SyaroTmp, and a requirement at or below Fix takes nothing.
        PlayerStats.ChiyaTmp -= ( (needChiya - PlayerStats.ChiyaFix) > 0 ? (needChiya - PlayerStats.ChiyaFix) : 0);
        PlayerStats.SyaroTmp -= ( (needSyaro - PlayerStats.SyaroFix) > 0 ? (needSyaro - PlayerStats.SyaroFix) : 0);
        PlayerStats.LisaTmp -= ( (needLisa - PlayerStats.LisaFix) > 0 ? (needLisa - PlayerStats.LisaFix) : 0);
        if(parameters.home != 4) {
            PlayerStats.ChinoTmp -= ( (needChino - PlayerStats.ChinoFix) > 0 ? (needChino - PlayerStats.ChinoFix) : 0);
        }

        // A throw here skips the remaining assignments silently. changeDelay is set before the
        // mask, so a missing mask doesn't stop the load.
        try {
            PlayerStats.backIchi = nowichi;
            
            PlayerStats.nowMapName = SceneManager.GetActiveScene().name;
            PlayerStats.valueIn3 = setIchi;
            PlayerStats.valueIn4 = setFixedGolds;
            PlayerStats.valueIn5 = setFixedExp;
            PlayerStats.valueIn2 = setLevel;
            PlayerStats.valueIn = setKinds;
            changeDelay = Time.time + 2.0f;
            mask.SetActive(true);
        } catch {}
    }

    /// <summary>
    /// Loads the floatText prefab, sets its text and spawns it at the origin, swallowing any error.
    /// </summary>
    private void floatMsgCreator (string msg) {
        try {
            GameObject floatTextPref = Resources.Load<GameObject>("object/floatText");
            floatTextPref.GetComponent<floatTextScripts>().setText (msg);
            Instantiate (floatTextPref,  new Vector3(0,0,0), new Quaternion());
        }catch {}
    }
}
