/*
 * A clickable map object that bobs up and down and, when clicked, checks entry requirements and
 * sends the player to the scene named in GoToMapName. OnMouseDown tests the achievement gate, 100
 * hearts and four affection thresholds in turn, and for the first one that fails it shows a
 * floating message and spawns a break effect. Otherwise it spends the costs, stores the return
 * position and current scene in PlayerStats, and shows the mask. Update loads the target scene two
 * seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class TransPortScript : MonoBehaviour
{
    public GameObject mask;
    public GameObject heartBreakPref;
    public GameObject AchievementBreakPref;
    public string GoToMapName = "";

    public int needChiya = 0;
    public int needSyaro = 0;
    public int needLisa = 0;
    public int needChino = 0;
    /// <summary>
    /// Return position: this object's x, with y and z at 0, moved down 0.64 when parameters.home is
    /// 4. It is written to PlayerStats.backIchi on a successful click.
    /// </summary>
    private Vector3 nowichi;
    /// <summary>
    /// 0 means no scene change is pending; otherwise it holds the Time.time after which Update
    /// loads GoToMapName.
    /// </summary>
    private float changeDelay = 0f;
    private MyUIHoverListener uiListener;

    /// <summary>
    /// Resting y, captured in Start. yChange is added every frame without deltaTime scaling and
    /// flips sign once y leaves myy ± 0.3, so the object bobs about 0.6 units peak to peak.
    /// </summary>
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
        // changeDelay is reset to 0 before loading so the load is requested only once.
        if (changeDelay != 0 && changeDelay < Time.time) {
            changeDelay = 0;
            SceneManager.LoadScene(GoToMapName);
        }
    
        this.transform.position += new Vector3(0,yChange,0);
        if(this.transform.position.y > myy + 0.3f || this.transform.position.y < myy - 0.3f) {
            yChange *= -1;
        }
    }

    void OnMouseDown () 
    {
        // Clicks are ignored while the listener's isUIOverride flag is set.
        if(uiListener.isUIOverride) {
            return;
        }
        // A missing selectAudio object or AudioSource throws here, and the empty catch makes the
        // sound optional.
        try {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        } catch {}
        // Home 4 is Chino's own route, where her requirement has no meaning; it is zeroed there.
        if(parameters.home == 4) {
            needChino = 0;
        }
        // Only the first failure is reported, in this order: achievement, hearts, then Chiya,
        // Syaro, Lisa and Chino affection.
        if(!PlayerStats.achievementIsPass()) {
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
        // Tmp pays only the part of a requirement that Fix doesn't cover. With the numbers above,
        // ChiyaTmp drops by 5 − 3 = 2 to 2, and a requirement at or below Fix costs nothing.
        PlayerStats.ChiyaTmp -= ( (needChiya - PlayerStats.ChiyaFix) > 0 ? (needChiya - PlayerStats.ChiyaFix) : 0);
        PlayerStats.SyaroTmp -= ( (needSyaro - PlayerStats.SyaroFix) > 0 ? (needSyaro - PlayerStats.SyaroFix) : 0);
        PlayerStats.LisaTmp -= ( (needLisa - PlayerStats.LisaFix) > 0 ? (needLisa - PlayerStats.LisaFix) : 0);
        if(parameters.home != 4) {
            PlayerStats.ChinoTmp -= ( (needChino - PlayerStats.ChinoFix) > 0 ? (needChino - PlayerStats.ChinoFix) : 0);
        }

        // If a statement here throws, the rest are skipped silently. changeDelay is set before the
        // mask, so a missing mask still leaves the scene change pending.
        try {
            PlayerStats.backIchi = nowichi;
            
            PlayerStats.nowMapName = SceneManager.GetActiveScene().name;
            changeDelay = Time.time + 2.0f;
            mask.SetActive(true);
        } catch {}
    }

    /// <summary>
    /// Loads the floatText prefab from Resources, sets its text through floatTextScripts and spawns
    /// it at the world origin, swallowing any error.
    /// </summary>
    private void floatMsgCreator (string msg) {
        try {
            GameObject floatTextPref = Resources.Load<GameObject>("object/floatText");
            floatTextPref.GetComponent<floatTextScripts>().setText (msg);
            Instantiate (floatTextPref,  new Vector3(0,0,0), new Quaternion());
        }catch {}
    }
}
