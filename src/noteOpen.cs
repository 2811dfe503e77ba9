/*
 * Fills the in-game notebook from the static PlayerStats. Update keeps hearts, golds and the pocky
 * icon live, while setNoteContent first recomputes quest levels that derive from stats and then
 * redraws the fortune, stats, relation, puzzle and quest panels. When parameters.home is 4, the
 * Chino relation row and the other quest rows are hidden, and the Chino quest slot shows the witch
 * quest instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class noteOpen : MonoBehaviour {
    public Text HeartShow;
    public Text GoldsShow;
    public GameObject pocky;
    public int testInt = 0;
    public GameObject myPlaneFortune;
    public GameObject myPlaneStats;
    public GameObject PanelPuzzle;
    public GameObject lisaFin;
    public GameObject chiyaFin;
    public GameObject syaroFin;
    public GameObject chinoFin;
    public Text daysLeft;
    public Text cardsExplent;
    public Text RelationLisa;
    public Text RelationChiya;
    public Text RelationSyaro;
    public Text RelationChino;
    public Text QLisa;
    public Text QChiya;
    public Text QSyaro;
    public Text QChino;
    // Use this for initialization
    void Start () {
        // Overflow lets long quest descriptions extend past the Text box instead of being clipped.
        QLisa.verticalOverflow = VerticalWrapMode.Overflow;
        QChiya.verticalOverflow=VerticalWrapMode.Overflow;
        QSyaro.verticalOverflow=VerticalWrapMode.Overflow;
        QChino.verticalOverflow=VerticalWrapMode.Overflow;
    }
	// Update is called once per frame
	void Update () {
        // Refreshed every frame so spending elsewhere shows while the note is open.
        HeartShow.text = PlayerStats.heart + "";
        pocky.SetActive(PlayerStats.havePocky);
        GoldsShow.text = "Golds:"+PlayerStats.Golds;
	}

    public void setNoteContent()
    {
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {

        }
        
        // These stages track a stat directly, so the level is rebuilt from it on every open; with
        // knowledgeofTown 3, 3 × 334 = 1002, which reads as 100%. This must precede myQuest so the
        // shown rate is current.
        if(PlayerStats.QuestSyaro == 1)
        {
            PlayerStats.SyaroQuestLevel = PlayerStats.knowledgeofTown * 334;
        }
        else if (PlayerStats.QuestSyaro == 2)
        {
            PlayerStats.SyaroQuestLevel = PlayerStats.knowledgeofTown * 167;
        }

        // Chiya stage 1 needs four heartWarm points: 4 × 250 = 1000.
        if (PlayerStats.QuestChiya == 1)
        {
            PlayerStats.ChiyaQuestLevel = PlayerStats.heartWarm * 250;
        }

        // Chino stage 1 uses jobSkillCofe and stage 3 uses fixedKizuna, both at 334 per point;
        // stage 2 reads as complete.
        if (PlayerStats.QuestChino == 1)
        {
            PlayerStats.ChinoQuestLevel = PlayerStats.jobSkillCofe * 334;
        }
        else if (PlayerStats.QuestChino == 2)
        {
            PlayerStats.ChinoQuestLevel = 1000;
        }
        else if (PlayerStats.QuestChino == 3)
        {
            PlayerStats.ChinoQuestLevel = PlayerStats.fixedKizuna * 334;
        }

        myFortune();
        myStats();
        myFriends();
        myPuzzle();
        myQuest();
    }

    /// <summary>
    /// Each row shows the Tmp / Fix counters for a character.
    /// </summary>
    private void myFriends()
    {
        RelationLisa.text = PlayerStats.LisaTmp + " / " + PlayerStats.LisaFix;
        RelationChiya.text = PlayerStats.ChiyaTmp + " / " + PlayerStats.ChiyaFix;
        RelationSyaro.text = PlayerStats.SyaroTmp + " / " + PlayerStats.SyaroFix;
        // home 4 hides the whole Chino relation row through its parent.
        if (parameters.home != 4)
        {
            RelationChino.text = PlayerStats.ChinoTmp + " / " + PlayerStats.ChinoFix;
        }
        else
        {
            RelationChino.transform.parent.gameObject.SetActive(false);
        }
    }

    private void myQuest()
    {
        // finIcon replaces a finished quest's text; each character has its own final-stage
        // threshold below.
        Sprite finIcon = Resources.Load<Sprite>("image/icons/bbcicon");

        if(parameters.home == 4)
        {
            QLisa.transform.parent.gameObject.SetActive(false);
            QChiya.transform.parent.gameObject.SetActive(false);
            QSyaro.transform.parent.gameObject.SetActive(false);
            // Witch stages above 4 count as finished.
            if (PlayerStats.QuestWitch > 4)
            {
                QChino.text = string.Empty;
                chinoFin.SetActive(true);
                chinoFin.GetComponent<Image>().sprite = finIcon;
            }
            else
            {
                try
                {
                    // Rate is level / 10 with integer division, so 1000 shows 100%; a stage index
                    // past the description array is swallowed and leaves the previous text.
                    QChino.text = parameterD.QuestWitch[PlayerStats.QuestWitch] + "\n\nCompletion Rate : " + PlayerStats.WitchQuestLevel / 10 + "%";
                }
                catch
                {

                }
                chinoFin.SetActive(false);
            }
        }
        else
        {
            // Finished thresholds differ per character: Lisa and Chiya 8, Syaro 7, Chino 9.
            if (PlayerStats.QuestLisa >= 8)
            {
                QLisa.text = string.Empty;
                lisaFin.SetActive(true);
                lisaFin.GetComponent<Image>().sprite = finIcon;
            }
            else
            {
                try
                {
                    QLisa.text = parameterD.QuestLisa[PlayerStats.QuestLisa] + "\n\nCompletion Rate : " + PlayerStats.LisaQuestLevel / 10 + "%";
                }
                catch
                {

                }
                lisaFin.SetActive(false);
            }

            if (PlayerStats.QuestChiya >= 8)
            {
                QChiya.text = string.Empty;
                chiyaFin.SetActive(true);
                chiyaFin.GetComponent<Image>().sprite = finIcon;
            }
            else
            {
                try
                {
                    QChiya.text = parameterD.QuestChiya[PlayerStats.QuestChiya] + "\n\nCompletion Rate : " + PlayerStats.ChiyaQuestLevel / 10 + "%"; ;
                }
                catch
                {

                }
                chiyaFin.SetActive(false);
            }
            if (PlayerStats.QuestSyaro >= 7)
            {
                QSyaro.text = string.Empty;
                syaroFin.SetActive(true);
                syaroFin.GetComponent<Image>().sprite = finIcon;
            }
            else
            {
                try
                {
                    QSyaro.text = parameterD.QuestSyaro[PlayerStats.QuestSyaro] + "\n\nCompletion Rate : " + PlayerStats.SyaroQuestLevel / 10 + "%"; ;
                }
                catch
                {

                }
                syaroFin.SetActive(false);
            }
            if (PlayerStats.QuestChino >= 9)
            {

                QChino.text = string.Empty;
                chinoFin.SetActive(true);
                chinoFin.GetComponent<Image>().sprite = finIcon;
            }
            else
            {
                try
                {
                    QChino.text = parameterD.QuestChino[PlayerStats.QuestChino] + "\n\nCompletion Rate : " + PlayerStats.ChinoQuestLevel / 10 + "%";
                }
                catch
                {

                }
                chinoFin.SetActive(false);
            }
        }
     
    }

    private void mySkill()
    {

    }

    private void myPuzzle()
    {
        int count = 0;
        // Images are paired with PuzzleChk by order; GetComponentsInChildren also returns an Image
        // on PanelPuzzle itself, which would take index 0.
        foreach(Image i in PanelPuzzle.GetComponentsInChildren<Image>())
        {
            try
            {
                // The sign encodes state: a positive value n picks icon n drawn half-transparent
                // black, otherwise the icon for the negated value is drawn opaque; an index past
                // PuzzleChk is swallowed.
                if (PlayerStats.PuzzleChk[count] > 0)
                {
                    i.sprite = Resources.Load<Sprite>("image/icons/itemplus77-" + PlayerStats.PuzzleChk[count]);
                    i.color = new Color(0, 0, 0, 0.5f);
                }
                else
                {
                    i.sprite = Resources.Load<Sprite>("image/icons/itemplus77-" + PlayerStats.PuzzleChk[count] * -1);
                    i.color = new Color(255, 255, 255);
                }
            }
            catch
            {
            }
            count++;
        }
    }

    public void myStats()
    {

        int exp = PlayerStats.Exps;
        int lvl = 0;

        // Walks the per-level exp table, subtracting each requirement that fits; the remainder is
        // progress within the current level. With exps 100, 200 and Exps 250: 250 − 100 = 150,
        // then 150 < 200 stops at index 1, lvl++ gives Lv.2, and the text reads 150/200.
        for(lvl=0; lvl < parameterD.exps.Length; lvl++)
        {
            if(exp >= parameterD.exps[lvl])
            {
                exp -= parameterD.exps[lvl];
            }
            else
            {
                break;
            }
        }
        lvl++;
        // Level is capped at 50, which shows dashes instead of progress.
        if(lvl > 50)
        {
            lvl = 50;
        }

        foreach(Text item in myPlaneStats.GetComponentsInChildren<Text>())
        {
            // Texts are matched by GameObject name; unmatched ones are left alone.
            if (item.name == "TextHeart")
            {
                item.text = PlayerStats.heart + "/" + PlayerStats.getMaxHeart();
            }
            else if (item.name == "TextSora")
            {
                item.text = PlayerStats.sora + "/" + PlayerStats.getMaxSolar() + "[" + PlayerStats.getSolarEffect() +"]";
            }
            else if (item.name == "TextLuna")
            {
                item.text = PlayerStats.luna + "/" + PlayerStats.getMaxLuna() + "[" + PlayerStats.getLunaEffect() + "]";
            }
            else if (item.name == "TextStar")
            {
                item.text = PlayerStats.star + "/" + PlayerStats.getMaxStar() + "[" + PlayerStats.getStarEffect() + "]";
            }
            else if (item.name == "TextGolds")
            {
                item.text = "Golds : " + PlayerStats.Golds;
            }
            else if (item.name == "TextExp")
            {
                if (lvl == 50)
                {
                    item.text = "Lv.50(-----)";
                }
                else
                {
                    // exps[lvl - 1] is the requirement for the level being progressed, since lvl
                    // was incremented after the loop.
                    item.text = "Lv." + lvl + "(" + exp + "/" + parameterD.exps[lvl - 1] + ")";
                }
            }
            else if (item.name == "TextAchievement")
            {
                item.text = PlayerStats.Achievement + "/" + PlayerStats.achievementIsPassDay();
            }
            else if (item.name == "TextKizuna")
            {
                item.text = "スキルポイント : " + PlayerStats.kizuna + "/" + PlayerStats.getFixedKizuna() ;
            }
        }
    }

    private void myFortune()
    {
        // Remaining days count down from 20 by nowDayPass.
        daysLeft.text = "体験版残った日数:" + ( 20-PlayerStats.nowDayPass);
        try
        {
            // Adding 100 and dropping the first digit zero-pads the card number: fortune 7 → "107"
            // → "07". If the lookup throws, card 00 and effect 0 are shown.
            myPlaneFortune.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("image/icons/ヘブゴデタロット" + (100 + PlayerStats.dayFortune).ToString().Substring(1));
            cardsExplent.text =parameterD.fortuneEffect[PlayerStats.dayFortune];
        }
        catch
        {
            myPlaneFortune.GetComponentInChildren<Image>().sprite = Resources.Load<Sprite>("image/icons/ヘブゴデタロット00");
            cardsExplent.text = parameterD.fortuneEffect[0];
        }
    }

}
