/*
 * Shows a bobbing tag icon that the player clicks to find puzzle ids. A click works only in a
 * scene whose scriptmanager has a tomapc component; it passes the achievement and heart gates,
 * then looks up ids in PlayerStats.PuzzleChk. A match charges hearts, negates that entry to mark
 * it found, raises four counters, reports completion once no positive entry is left and calls
 * goHome. A miss costs 5 hearts.
 */
using UnityEngine;
using UnityEngine.UI;

public class shisutoScript : MonoBehaviour
{
   MyUIHoverListener uiListener;
    public GameObject heartPref;
    public GameObject heartBreakPref;
    public GameObject AchievementBreakPref;
    public int ids = -1;

    float myy;
    float yChange = 0.01f;




    private void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        myy = this.transform.position.y;
        try
        {
            // The sprite name is built from ids. If this throws, the icon removes itself.
            this.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/icons/itemplus77-" + ids);


        }
        catch
        {
            Destroy(this.gameObject);
        }
    }


    private void Update()
    {
        this.transform.position += new Vector3(0f, yChange, 0f);

        if (this.transform.position.y > myy + 0.3f || this.transform.position.y < myy - 0.3f)
        {
            yChange *= -1f;
        }
    }

    private void OnMouseDown()
    {
        if (uiListener.isUIOverride)
        {
            return;
        }

        GameObject scriptmanager = GameObject.Find("scriptmanager");
        // When scriptmanager is not found, GetComponent on null throws, and the catch ends the
        // click.
        try
        {
            if (scriptmanager.GetComponent<tomapc>() == null) return;
        }
        catch
        {
            //異なる画面ではスルー
            return;
        }

        
        // The cost shrinks as knowledgePuzzle grows and is capped at -5: knowledgePuzzle 4 gives
        // -30, and 9 or more gives -5.
        int heartChange = (PlayerStats.knowledgePuzzle * 5) - 50;
        if (heartChange > -5)
        {
            heartChange = -5;
        }

        // During witch quest 3, while its level is below 1000, both gates are skipped.
        if ((PlayerStats.QuestWitch == 3) && (PlayerStats.WitchQuestLevel < 1000))
        {

        }
        else
        {
            if (!PlayerStats.achievementIsPass())
            {
                Instantiate(AchievementBreakPref, this.transform.position, new Quaternion(0f, 0f, 0f, 0));
                floatMsgCreator("学力不足");
                try
                {
                    GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();

                }
                catch
                {


                }

                return;
            }


            // The click is blocked when the cost exceeds current hearts: a cost of 30 fails with
            // 25 hearts and passes with 30.
            if (-1 * heartChange > PlayerStats.heart)
            {
                Instantiate(heartBreakPref, this.transform.position, new Quaternion(0f, 0f, 0f, 0));
                floatMsgCreator("ハート不足");
                try
                {
                    GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();

                }
                catch
                {


                }
                return;
            }
        }





        bool isExists = false;

        int index = 0;

        

        // index ends at the match's position. PuzzleChk holds ids that are positive while still
        // unfound.
        foreach (int puzzleId in PlayerStats.PuzzleChk)
        {
            if (this.ids == puzzleId)
            {
                isExists = true;
                break;
            }
            index++;
        }

        if (isExists)
        {
            //ハートを消費
            PlayerStats.setHeart(heartChange);

            // Negating the entry marks the tag found. With a positive ids, a later click on the
            // same tag no longer matches and takes the 5-heart miss path.
            PlayerStats.PuzzleChk[index] = PlayerStats.PuzzleChk[index] * -1;

            PlayerStats.ChiyaTmp += 1;
            PlayerStats.SyaroTmp += 1;
            if (parameters.home != 4)
            {
                PlayerStats.ChinoTmp += 1;
            }
            PlayerStats.LisaTmp += 1;

            Instantiate(heartPref, this.transform.position, new Quaternion(0f, 0f, 0f, 0));

            // Complete when no entry is still positive.
            bool isComp = true;
            foreach (int puzzleId in PlayerStats.PuzzleChk)
            {

                if (puzzleId > 0)
                {
                    isComp = false;
                }
            }


            if (isComp)
            {

                if (PlayerStats.QuestWitch == 3)
                {
                    PlayerStats.WitchQuestLevel = 1000;
                }
                floatMsgCreator("シスト完成しました");
                
            }
            else
            {
                floatMsgCreator("タグ発見！");
            }

            try
            {
                GameObject.Find("succAudio").GetComponent<AudioSource>().Play();

            }
            catch
            {
                

            }

                // Reached on every successful find, whether or not the set is complete.
                scriptmanager.GetComponent<tomapc>().goHome();

        }
        else
        {
            //失敗しました
            PlayerStats.setHeart(-5);
            floatMsgCreator("タグがありません..");

            try
            {
                GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();

            }
            catch
            {


            }
        }
    }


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
