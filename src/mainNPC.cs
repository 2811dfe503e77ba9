/*
 * Lets the player spend hearts plus an element point on an NPC in exchange for skill points and
 * quest progress. Start caches the canvas hover listener and the base scale, Update mirrors the
 * NPC to face the player, and OnMouseDown runs the exchange. It rejects clicks while a panel is
 * open or hearts are under 10, charges a cost chosen by whoAmI, then grants setKizuna and bumps
 * counters and quest levels. All state lives in the static PlayerStats.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mainNPC : MonoBehaviour {

    private MyUIHoverListener uiListener;
    public GameObject tagnpc;
    public GameObject heartPositon;
    public GameObject hreatPref;
    public string whoAmI="Chino";
    /// <summary>
    /// Scale captured in Start; Update only flips the sign of its x, so repeated frames never
    /// accumulate.
    /// </summary>
    Vector3 nowScale;
	// Use this for initialization
	void Start () {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        nowScale = tagnpc.transform.localScale;
        
        try
        {
            // Integer Random.Range excludes the upper bound, so mission is 0, 1 or 2; a missing
            // Animator is ignored.
            tagnpc.GetComponent<Animator>().SetInteger("mission", Random.Range(0, 3));
        }
        catch
        {

        }
	}
	
	// Update is called once per frame
	void Update () {
        // The player is looked up by name every frame; negating x mirrors the sprite whenever the
        // player stands to its right.
        var playerX = GameObject.Find("[Player]cocoa").transform.position.x;
        if(playerX > tagnpc.transform.position.x)
        {
            tagnpc.transform.localScale = new Vector3(nowScale.x * -1, nowScale.y, nowScale.z);
        }
        else
        {
            tagnpc.transform.localScale = nowScale;
        }
	}
    void OnMouseDown()
    {
        // Clicks that land while any tracked panel is open are dropped before any cost is taken.
        if (uiListener.isUIOverride) return;
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {

        }
        if(PlayerStats.heart < 10)
        {
            floatMsgCreator("ハート不足");
            return;
        }
        int charlvl = PlayerStats.getLevel();
        int solarEffect = PlayerStats.getSolarEffect();
        int lunaEffect = PlayerStats.getLunaEffect();
        int starEffect = PlayerStats.getStarEffect();
        // Integer division: with effects 20, 10 and 10, level 5 and communiSkill 1, 45 / 10 = 4,
        // plus 5 plus 2 gives 11.
        int spGain = (solarEffect + lunaEffect + starEffect + charlvl) / 10 + 5 + PlayerStats.communiSkill * 2;

        bool heartClickAct = false;
        if (whoAmI == "Chino")
        {
            // Chino needs 30 hearts: 20 here plus the shared 10 taken below.
            if(PlayerStats.heart >= 30)
            {
                PlayerStats.setHeart(-20);
                heartClickAct = true;
                floatMsgCreator("H:30 -> Sp:" + spGain + ", R+1");
            }
            else
            {
                floatMsgCreator("ハート不足");
            }
            
        }
        else if (whoAmI == "Chiya")
        {
            // Cost is half of effect plus level, plus 10 minus communiSkill; solar effect 20,
            // level 5 and communiSkill 1 give 12 + 9 = 21. Lisa and Syaro use the same formula
            // with star and luna.
            if (PlayerStats.sora >= (solarEffect + charlvl) / 2 + (10-PlayerStats.communiSkill))
            {
                PlayerStats.setSolar(-1 * ((solarEffect + charlvl) / 2 + (10-PlayerStats.communiSkill)));
                heartClickAct = true;
                floatMsgCreator("H:10, Solar:" + ((solarEffect + charlvl) / 2 + (10-PlayerStats.communiSkill)) + "\n -> Sp:" + spGain + ", R+1");
            }
            else
            {
                floatMsgCreator("太陽ポイント不足");
            }
        }
        else if (whoAmI == "Lisa")
        {
            if (PlayerStats.star >= (starEffect + charlvl) / 2 + (10-PlayerStats.communiSkill))
            {
                PlayerStats.setStar(-1 * ((starEffect + charlvl) / 2 + (10-PlayerStats.communiSkill)));
                heartClickAct = true;
                floatMsgCreator("H:10, Star:" + ((starEffect + charlvl) / 2 +(10-PlayerStats.communiSkill)) + "\n -> Sp:" + spGain + ", R+1");
            }
            else
            {
                floatMsgCreator("ほしポイント不足");
            }
        }
        else if (whoAmI == "Syaro")
        {
            if (PlayerStats.luna >= (lunaEffect + charlvl) / 2 + (10-PlayerStats.communiSkill))
            {
                PlayerStats.setLuna(-1 * ((lunaEffect + charlvl) / 2 + (10-PlayerStats.communiSkill)));
                heartClickAct = true;
                floatMsgCreator("H:10, Luna:" + ((lunaEffect + charlvl) / 2 + (10-PlayerStats.communiSkill)) + "\n -> Sp:" + spGain + ", R+1");
            }
            else
            {
                floatMsgCreator("月ポイント不足");
            }
        }

        // Only reached after a successful charge; an unrecognised whoAmI leaves it false, so only
        // the sound plays.
        if (heartClickAct)
        {
            PlayerStats.setHeart(-10);
            PlayerStats.setKizuna(spGain);
            //ハートエフェクト
            if (whoAmI == "Chino")
            {
                PlayerStats.chinoClick++;
                PlayerStats.ChinoTmp++;
                // The < 1000 check comes before the add, so a level can end above 1000, e.g. 986 +
                // 34 = 1020; the else-if lets one click advance at most one quest.
                if (PlayerStats.QuestChino == 4 && PlayerStats.ChinoQuestLevel < 1000)
                {
                    PlayerStats.ChinoQuestLevel += 34;
                }
                else if(PlayerStats.QuestLisa == 5 && PlayerStats.LisaQuestLevel < 1000)
                {
                    PlayerStats.LisaQuestLevel += 50;
                }
            }
            else if(whoAmI == "Chiya")
            {
                PlayerStats.ChiyaTmp++;
                if(PlayerStats.QuestChiya == 0 && PlayerStats.ChiyaQuestLevel < 1000)
                {
                    PlayerStats.ChiyaQuestLevel += 200;
                }
            }
            else if (whoAmI == "Lisa")
            {
                PlayerStats.LisaTmp++;
                if(PlayerStats.QuestChino == 5 && PlayerStats.ChinoQuestLevel < 1000)
                {
                    PlayerStats.ChinoQuestLevel += 50;
                }
                else if(PlayerStats.QuestChiya == 5 && PlayerStats.ChiyaQuestLevel < 1000)
                {
                    PlayerStats.ChiyaQuestLevel += 100;
                }
            }
            else if(whoAmI == "Syaro")
            {
                PlayerStats.SyaroTmp++;
                if(PlayerStats.QuestSyaro == 5 && PlayerStats.SyaroQuestLevel < 1000)
                {
                    PlayerStats.SyaroQuestLevel += 50;
                }
                else if(PlayerStats.QuestChiya == 5 && PlayerStats.ChiyaQuestLevel < 1000)
                {
                    PlayerStats.ChiyaQuestLevel += 100;
                }
            }

            Instantiate(hreatPref, heartPositon.transform.position, new Quaternion(0, 0, 0, 0));
        }
        else
        {
            
        }
    }


    /// <summary>
    /// Sets the message on the loaded prefab and instantiates it at the origin; failures are
    /// swallowed silently.
    /// </summary>
    private void floatMsgCreator(string msg)
    {
        try
        {
            GameObject floatingTextPref = Resources.Load<GameObject>("object/floatText");
            floatingTextPref.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(floatingTextPref, new Vector3(0, 0, 0), default(Quaternion));
        }
        catch
        {
        }
    }
}
