/*
 * Plays one scripted two-portrait dialogue scene and then moves to another scene. Start picks a
 * script number, which is PlayerStats.valueIn2, or testIds when that is 0 or more. setHajime then
 * fills two parallel queues: story, whose entries carry a speaker flag, the text and picture
 * names, and storyAction, which holds one pair of portrait effects per line. Each nextStage call
 * shows the head of story through ChkIsASetContent and setSideABImage, runs the head of
 * storyAction through doAction, and pops both heads, but only once both text boxes report
 * isFinish. When story is empty, nextStage hides the boxes, shows the mask and arms delaytime, and
 * Update then loads the next scene chosen from PlayerStats.valueIn2.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The GameObject needs an AudioSource, because nextStage calls
/// GetComponent&lt;AudioSource&gt;().Play() at the start of every call, before any other check.
/// </summary>
public class storyMana2 : MonoBehaviour
{
    /// <summary>
    /// Marker that must end up at or above the bottom edge of the camera view; Start widens the
    /// orthographic size until the marker's viewport y is no longer negative.
    /// </summary>
    public GameObject chkPoint;
    /// <summary>
    /// Activated by nextStage only after the last line, at the same moment the two-second
    /// scene-change timer is armed.
    /// </summary>
    public GameObject mask;
    /// <summary>
    /// Scene backdrop. Most setHajime branches swap its sprite from Resources under
    /// image/backgrounds, but scripts 99 and 63 leave it with whatever sprite it already has.
    /// </summary>
    public Image background;
    /// <summary>
    /// Text box for lines whose isA is 0; hanacB takes every other isA value. nextStage checks
    /// isFinish on both boxes, including the one that is currently hidden, before it advances.
    /// </summary>
    public testScript2 hanacA;
    public testScript2 hanacB;
    /// <summary>
    /// Portrait driven by storyAction[0][0] in doAction and by ImageA in setSideABImage; sideB
    /// pairs with element 1 and ImageB in the same way.
    /// </summary>
    public theaterSctipt sideA;
    public theaterSctipt sideB;
    /// <summary>
    /// The Time.time at which Update leaves the scene, where 0 means no change is pending.
    /// nextStage sets it to the current time plus 2 seconds when the story runs out, and Update
    /// resets it to 0 before loading.
    /// </summary>
    float delaytime; 
    /// <summary>
    /// Queue of lines consumed from index 0. It starts empty, so an id with no branch in setHajime
    /// ends the scene on the very first nextStage call.
    /// </summary>
    List<storyContent> story = new List<storyContent>();
    /// <summary>
    /// Runs in lockstep with story, with one entry popped from each per nextStage. Every array that
    /// doAction reads needs at least two elements: index 0 for sideA and index 1 for sideB. If this
    /// list is shorter than story, the trailing lines play with no effect. Entries beyond story's
    /// length are never used, because the end branch runs first.
    /// </summary>
    List<storyAction[]> storyAction = new List<storyAction[]>();
    /// <summary>
    /// The default of -1 means the script comes from PlayerStats.valueIn2; any value of 0 or above
    /// forces that script instead. Update still routes by PlayerStats.valueIn2, so a test run
    /// leaves through whatever scene that value selects, not through testIds.
    /// </summary>
    public int testIds = -1;
    void Start()
    {
        // The script is chosen before the first nextStage call, because nextStage reads story and
        // storyAction at once.
        if (testIds < 0)
        {
            setHajime(PlayerStats.valueIn2);//游戏运行情节选择
        }
        else
        {
            setHajime(testIds);//测试情节选择
        }
        // Grows the orthographic size in steps of 0.01 until chkPoint is no longer below the
        // viewport's bottom edge, where viewport y < 0 means below. The whole loop runs inside
        // Start within a single frame. For example, if the view starts at size 5.0 and needs 5.3,
        // about 30 passes run before the marker's y reaches 0.
        while(Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0.0f)
        {
            Camera.main.orthographicSize = Camera.main.orthographicSize + 0.01f;
        }
        // Shows the first line immediately; every later line needs another call to this public
        // method.
        nextStage();//播放下一个文字版
    }

    // Update is called once per frame
    void Update()
    {
        // Fires on the first frame after the deadline. With delaytime at 0 the first test fails,
        // so nothing happens while a dialogue is still running.
        if(delaytime != 0.0f && delaytime < Time.time)//回到选择场面
        {
            // Cleared first, so that later frames before the new scene replaces this one do not
            // request the load again.
            delaytime = 0.0f;
            // PlayerStats.backIchi is zeroed on every exit path, before any branch below is
            // chosen.
            PlayerStats.backIchi = new Vector3(0.0f,0.0f,0.0f);
            // Routing uses the same number that chose the script, and 0 to 4 return to room1Scene.
            // For example, valueIn2 == 3 passes this range test and loads room1Scene without
            // reaching any later test.
            if(PlayerStats.valueIn2 >= 0 && PlayerStats.valueIn2 <= 4)
            {
                SceneManager.LoadScene("room1Scene");
            }
            else if(PlayerStats.valueIn2 == 64)
            {
                // 64 is the only number that leads to finalend.
                SceneManager.LoadScene("finalend");
            }
            else if(PlayerStats.valueIn2 == 20)
            {
                // 20 is rewritten to 21 before the load, so anything reading PlayerStats.valueIn2
                // afterwards sees 21. setHajime has a script for 21, and Update routes 21 to
                // endPlaneScene.
                PlayerStats.valueIn2 = 21;
                SceneManager.LoadScene("newTheater");
            }
            else if (PlayerStats.valueIn2 == 19)
            {
                // 19, 99, 21, 58, 38 and 47 each have a separate branch, and all of them load
                // endPlaneScene.
                SceneManager.LoadScene("endPlaneScene");
            }
            else if (PlayerStats.valueIn2 == 99)
            {
                SceneManager.LoadScene("endPlaneScene");
            }
            else if (PlayerStats.valueIn2 == 21)
            {
                SceneManager.LoadScene("endPlaneScene");
            }
            else if (PlayerStats.valueIn2 == 58)
            {
                SceneManager.LoadScene("endPlaneScene");
            }
            else if (PlayerStats.valueIn2 == 38)
            {
                SceneManager.LoadScene("endPlaneScene");
            }
            else if (PlayerStats.valueIn2 == 47)
            {
                SceneManager.LoadScene("endPlaneScene");
            }
            else
            {
                // Every other number ends in dayEnd, including negatives and numbers setHajime has
                // no script for, such as 5 or 39. For example, 57 matches none of the tests above
                // and lands here.
                SceneManager.LoadScene("dayEnd");
            }
        }
    }
    /// <summary>
    /// Advances the dialogue by one line, or starts the ending once the lines are exhausted. Start
    /// calls it once; each later call plays the sound but changes nothing else unless both boxes
    /// have finished printing.
    /// </summary>
    public void nextStage()
    {
        GetComponent<AudioSource>().Play();
        // Both boxes must be finished, not just the visible one; while either is still printing,
        // the call does nothing beyond the sound.
        if(hanacA.isFinish() && hanacB.isFinish())//字符打印完了
        {
            if(story.Count > 0)//选择下一个情节
            {
                // ChkIsASetContent and setSideABImage both read story[0], so they must run before
                // RemoveAt(0). Reversing the order would show the next line's text and pictures
                // and, on the last line, index an empty list.
                ChkIsASetContent();
                setSideABImage();
                story.RemoveAt(0);
                // Checked separately because storyAction can be shorter than story. Script 13 has
                // 12 lines and 11 pairs, so its twelfth line is shown with no doAction call.
                if(storyAction.Count > 0)
                {
                    // doAction also reads storyAction[0], so the pop has to follow it.
                    doAction();
                    storyAction.RemoveAt(0);
                }
            }
            else
            {
                // At the end of a script, both boxes are hidden and both portraits fade, whichever
                // side spoke last.
                hanacA.gameObject.SetActive(false);
                hanacB.gameObject.SetActive(false);
                sideA.alphaDown();
                sideB.alphaDown();
                mask.SetActive(true);
                // Arms Update's scene change for two seconds from now. Further calls in that
                // window reach this branch again whenever both boxes report finished, and each one
                // pushes the deadline to two seconds after that call.
                delaytime = Time.time + 2.0f;
            }
        }
    }
    /// <summary>
    /// Puts the current line into the box for its speaker and highlights that speaker's portrait.
    /// isA == 0 selects box A; any other value, which is 1 in every script here, selects box B. The
    /// speaking portrait is set white with order 1, and the listener is grayed with order 0.
    /// </summary>
    void ChkIsASetContent()
    {
        if(story[0].isA == 0)
        {
            // Turning one box on and the other off means only one line of text is visible at a
            // time; consecutive lines from the same side just refill the same box.
            hanacA.gameObject.SetActive(true);
            hanacB.gameObject.SetActive(false);
            hanacA.setMyText(story[0].myContent);
            sideA.setWhite();
            sideB.setgray();
            sideA.setOrder(1);
            sideB.setOrder(0);
        }
        else
        {
            hanacA.gameObject.SetActive(false);
            hanacB.gameObject.SetActive(true);
            hanacB.setMyText(story[0].myContent);
            sideB.setWhite();
            sideA.setgray();
            sideB.setOrder(1);
            sideA.setOrder(0);
        }
    }
    /// <summary>
    /// Swaps portrait sprites only when the current line gives a non-empty picture name; otherwise
    /// the portrait keeps its earlier sprite, which is how most lines keep the first line's
    /// pictures. Names are loaded from Resources under image/pictures/.
    /// </summary>
    void setSideABImage()
    {
        if(story[0].ImageA != string.Empty)
        {
            // Any exception from the load or from setSprite is swallowed, so a bad entry never
            // stops the dialogue. Resources.Load returns null rather than throwing for a missing
            // asset, and that null is passed on to setSprite.
            try
            {
                sideA.setSprite(Resources.Load<Sprite>("image/pictures/" + story[0].ImageA));
            }
            catch
            {

            }
        }
        // Checked independently of ImageA, so one line can change one portrait, both of them or
        // neither.
        if(story[0].ImageB != string.Empty)
        {
            try
            {
                sideB.setSprite(Resources.Load<Sprite>("image/pictures/" + story[0].ImageB));
            }
            catch
            {

            }
        }
    }
    /// <summary>
    /// Applies the current action pair. Element 0 drives sideA and element 1 drives sideB, and each
    /// can get a fade step and a motion. alphaAction 0 calls alphaDown, 1 calls alphaUp, and any
    /// other value skips the fade; actionMode 0 to 5 picks one motion, and other values pick none.
    /// Both can fire in one step, with the fade first. For example, alphaAction 1 with actionMode 4
    /// calls alphaUp and then intoFromLeft.
    /// </summary>
    void doAction()
    {
        if(storyAction[0][0].alphaAction == 0)//三人物变淡
        {
            sideA.alphaDown();
        }
        else
        if (storyAction[0][0].alphaAction == 1)//三人物变不明
        {
            sideA.alphaUp();
        }
        // This switch has no default, so values outside 0 to 5 produce no motion.
        switch (storyAction[0][0].actionMode)//肖像特效选择
        {
            case 0: sideA.shakingUpDown(); break;//X范围摇摆（室友正在点头）
            case 1: sideA.shakingLR(); break;//Y范围摇摆（摇头否认）
            case 2: sideA.moveToLeft(); break;//左移
            case 3: sideA.moveToRight(); break;//右移
            case 4: sideA.intoFromLeft(); break;//从左进入
            case 5: sideA.intoFromRight(); break;//从右进入
        }
        // The same decoding runs for sideB with storyAction[0][1], so the two portraits are
        // decided independently.
        if (storyAction[0][1].alphaAction == 0)//三人物变淡
        {
            sideB.alphaDown();
        }
        else
        if (storyAction[0][1].alphaAction == 1)//三人物变不明
        {
            sideB.alphaUp();
        }
        switch (storyAction[0][1].actionMode)//肖像特效选择
        {
            case 0: sideB.shakingUpDown(); break;//X范围摇摆（室友正在点头）
            case 1: sideB.shakingLR(); break;//Y范围摇摆（摇头否认）
            case 2: sideB.moveToLeft(); break;//左移
            case 3: sideB.moveToRight(); break;//右移
            case 4: sideB.intoFromLeft(); break;//从左进入
            case 5: sideB.intoFromRight(); break;//从右进入
        }
    }
    /// <summary>
    /// Loads script ids into story and storyAction and, for most ids, sets the background. Each id
    /// has its own if rather than an else-if chain, and since the ids are distinct, at most one
    /// branch runs. An id with no branch leaves both lists as they were, which at Start means
    /// empty. Calling this during playback replaces the queues mid-scene.
    /// </summary>
    public void setHajime(int ids)
    {
        // -1 is the same value testIds uses to mean no test, so it loads nothing.
        if(ids != -1)
        {
            // Script 99 sets no background, so the backdrop stays as the scene already has it. It
            // has four lines and four pairs, and Update sends 99 to endPlaneScene when it ends.
            // The opening pair passes (1,4) for sideA but leaves sideB empty, and B never gets
            // (1,5) in this script.
            if (ids == 99)
            {
                story = new List<storyContent>()
                {
					new storyContent(0,"今学期は無事に終わったわ。","CocoaNormal",""),
					new storyContent(0,"友達も沢山でき、学校生活を満喫した。",""),
					new storyContent(0,"来学期も絶対に楽しいはず！",""),
					new storyContent(0,"さてと、今までの事を家族に手紙で知らせないと！",""),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 64 has twelve lines and twelve pairs, so every line runs doAction and both
            // queues empty together. Its exit is the only route to finalend in Update.
            if (ids == 64)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(0,"...?","ChinoNormalS","CocoaSleep"),
                    new storyContent(1,"...ZZZ"),
                    new storyContent(0,"ココア？"),
                    new storyContent(0,"起きません.."),
                    new storyContent(0,"お姉ちゃんのねぼうすけ"),
                    new storyContent(1,"!!!","","CocoaNormal"),
                    new storyContent(0,"おはよう、ココア。どうしたの？"),
                    new storyContent(1,"チノ！あなたは橋で卒倒して、酷い風邪をひき、ずっと寝てたのよ！もうとても心配したわ！","","CocoaAngry"),
                    new storyContent(0,"私が着てるこの服は何？","","CocoaNormal"),
                    new storyContent(1,"リサがあなたを送ってきてくれたときには既にその服を着てたよ。"),
                    new storyContent(0,"......"),
                    new storyContent(0,"...これも私のお母さんの手作りなのかも。","ChinoHappyS",""),
                };
                // Pairs six and seven pass the same argument to both portraits, 2 and then 3, so
                // both sides react on the same step.
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(2),new storyAction(2)},
                    new storyAction[]{new storyAction(3),new storyAction(3)},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Like 99, script 63 leaves the background unchanged. It has six lines and six pairs,
            // and B's (1,5) arrives only with the closing pair, alongside (0,2) for A. 63 has no
            // branch in Update, so it exits to dayEnd.
            if (ids == 63)
            {
                story = new List<storyContent>()
                {
					new storyContent(0,"何これ？手紙？何て書いてあるの？","ChinoNormal",""),
                    new storyContent(0,"読んでみよう。"),
                    new storyContent(0,"......(読み続ける)............"),
                    new storyContent(0,"チノちゃんは一番大切な妹よ。いつの時も自慢できるお姉ちゃんでありたいわ。"),
                    new storyContent(0,"この話..."),
                    new storyContent(1,"...","","Mamori04"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0,2),new storyAction(1,5)},
                };
            }
            // Script 62 has seven lines and seven pairs. The fourth and fifth lines both pass new
            // picture arguments, and the fourth and fifth pairs both give sideA storyAction(4). It
            // exits to dayEnd.
            if (ids == 62)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加12");
                story = new List<storyContent>()
                {
					new storyContent(1,"本日の料理はいかが？","ChinoHappy","ChiyaNormal"),
                    new storyContent(0,"いつも通り素晴らしかったよ。"),
                    new storyContent(1,"ありがとうございます。彼女と同じ私の料理は人を幸せにすることができるよ。","","ChiyaHappy"),
                    new storyContent(0,"...","Mamori04",""),
                    new storyContent(0,"貴方は私のお母さんを知っているの？","ChinoNormal","ChiyaNormal"),
                    new storyContent(1,"そうよ、クラスがずっと一緒だったのよ。"),
                    new storyContent(0,"..."),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(4),new storyAction()},
                    new storyAction[]{new storyAction(4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 61 has six lines and six pairs. Apart from the opening, only the last pair
            // passes arguments, with (4) for A and (0,2) for B. It exits to dayEnd.
            if (ids == 61)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(1,"チノ、こんばんは！","ChinoNormal","SyaroNormal"),
                    new storyContent(0,"こんばんは、シャロさん。今仕事中？"),
                    new storyContent(1,"そうよ、チラシを終わらさないと。今日の服は可愛いね。"),
                    new storyContent(0,"ありがとう。お母さんの手作りなの。","ChinoHappy"),
                    new storyContent(1,"とても素敵な人なのね。"),
                    new storyContent(0,"...","Mamori04"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(4),new storyAction(0,2)},
                };
            }
            // Script 60 follows the shape of 61: a two-sided opening, six empty pairs, then (4)
            // and (0,2) on the eighth and final line. It exits to dayEnd.
            if (ids == 60)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(1,"こんばんは、チノ。","ChinoHappy","LisaNormal"),
                    new storyContent(0,"こんばんは、リサさん。"),
                    new storyContent(1,"どこに行くの？"),
                    new storyContent(0,"今からお母さんが私に買いたいものがあるからお店に行くの。"),
                    new storyContent(1,"お母さんが？"),
                    new storyContent(0,"そうよ？","ChinoNormal"),
                    new storyContent(1,"そう、彼女はとても明るい人なのね。"),
                    new storyContent(0,"...","Mamori04"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(4),new storyAction(0,2)},
                };
            }
            // Script 58 has six lines and six pairs, with (0) for sideA on the second and fifth
            // pairs. 58 has a separate branch in Update and leads to endPlaneScene.
            if (ids == 58)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加07");
                story = new List<storyContent>()
                {
					new storyContent(1,"ココア、私卒業したら、夢に向かうために専門学校に入る。","CocoaNormal","LisaNormal"),
                    new storyContent(0,"さすが！でも、遠く離れてしまうと寂しいわ。"),
                    new storyContent(1,"大丈夫よ、この街の近くだから、今住んでいるところから通うわ。",""),
                    new storyContent(1,"私もあなたに伝えたい事があるの。あなたの夢を聞いたら勇気がわいて決めたの。"),
                    new storyContent(0,"それはよかったわ、リサ！今度は私の番ね。私はこの街のバリスタと国際弁護士と・・・","CocoaHappy"),
                    new storyContent(1,"お願いだから、まずは一つ決めましょう。","","LisaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 57 has seven lines and seven pairs. Besides the opening, only the fourth pair
            // passes an argument, storyAction(0) for sideB. It exits to dayEnd.
            if (ids == 57)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(0,"どうしたの、リサ？","CocoaNormal","LisaSad"),
                    new storyContent(1,"私の夢の事でお父さんともめたの。"),
                    new storyContent(0,"先生になる夢？貴方の家は裕福で代々受け継がれているからもしかしたらこの夢を受け入れるのが難しいのかもね。"),
                    new storyContent(1,"違うの！私の夢に対して笑ったのよ！","","LisaAngry"),
                    new storyContent(0,"そう・・・（でも、彼女の夢は彼女にあっていないのよね・・・）"),
                    new storyContent(1,"暫くここで泊まっていい？","","LisaSad"),
                    new storyContent(0,"もちろん！"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 56 has nine lines and nine pairs. Arguments appear only in the opening, the
            // fourth pair for sideA and the last pair for sideB. It exits to dayEnd.
            if (ids == 56)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(1,"ココア、一緒に来てくれてありがとう。","CocoaNormal","LisaNormal"),
                    new storyContent(0,"私も来てよかったわ。"),
                    new storyContent(1,"貴方の将来の夢の事を聞きたくて。"),
                    new storyContent(0,"えっと・・・、街一番のバリスタと国際弁護士とパン屋さんと、後作家も！","CocoaHappy"),
                    new storyContent(1,"多い！","","LisaAngry"),
                    new storyContent(0,"リサの夢はなに？","CocoaNormal","LisaNormal"),
                    new storyContent(1,"チノと働き始めた時から、私は小学校の先生になりたいと思ったの。これが私の夢なのかも。","","LisaHappy"),
                    new storyContent(0,"後、あなたが子供と遊んでいるところもたまに見るわ！"),
                    new storyContent(1,"（ス、ストーカー！？）","","LisaAngry"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                };
            }
            // Script 55 has five lines and five pairs, and every pair passes at least one
            // argument: sideB gets (1) twice, while sideA gets (0) and later (3). It exits to
            // dayEnd.
            if (ids == 55)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加11");
                story = new List<storyContent>()
                {
					new storyContent(0,"この熊のお人形はどこで買ったの？","CocoaNormal","LisaNormal"),
                    new storyContent(1,"私の手作りよ。"),
                    new storyContent(0,"！！！私も作ってみたい！"),
                    new storyContent(1,"問題ないよ、でも・・・"),
                    new storyContent(0,"ありがとう、リサ！"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                    new storyAction[]{new storyAction(3),new storyAction()},
                };
            }
            // Script 54 has ten lines and ten pairs, and its last pair gives sideA (0,2) and sideB
            // (2). It exits to dayEnd.
            if (ids == 54)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加11");
                story = new List<storyContent>()
                {
					new storyContent(0,"これは何？","CocoaNormal","LisaNormal"),
                    new storyContent(1,"ラテアートよ。ラテの中にミルクを注いで絵を描くの。"),
                    new storyContent(0,"凄い！私もやってみたい！","CocoaHappy"),
                    new storyContent(1,"本当に？","CocoaNormal"),
                    new storyContent(0,"......"),
                    new storyContent(1,"......"),
                    new storyContent(0,"難しい...","CocoaSad"),
                    new storyContent(1,"これはこのように注いて、ここはこのようにする必要があるのよ。"),
                    new storyContent(0,"！！！リサの説明はとても分かりやすくて、先生みたい。","CocoaNormal"),
                    new storyContent(1,"......"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(2)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(0,2),new storyAction(2)},
                };
            }
            // Besides its dialogue, script 53 adds items to memo.wardrobe, a list kept outside
            // this component. It has five lines and five pairs and exits to dayEnd.
            if (ids == 53)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加05");
                // Both entries are added only while the list holds fewer than 13 items, and the
                // count is checked once before both Adds. From 11 items the list grows to 13, and
                // a later run adds nothing; from 12 it grows to 14.
                if (memo.wardrobe.Count < 13)
                {
                    // This type 1 entry fills upCloth, uses the same name for imgs, and passes
                    // empty strings for the three arm fields.
                    memo.wardrobe.Add(new wardrobeItems() { type = 1, btntext = "上着", imgs = "ヘブゴデdoll衣装15",
                        upCloth = "ヘブゴデdoll衣装15",uparm = "",sitaarm = "",sitaarmMask = "" });
                    // This type 2 entry fills sitaCloth, momo and sitamomo instead, and here imgs
                    // names a different asset from sitaCloth.
                    memo.wardrobe.Add(new wardrobeItems()
                    {
                        type = 2,
                        btntext = "スカート",
                        imgs = "310127vga",
                        sitaCloth = "ヘブゴデdollスカート3101211",
                        momo = "",
                        sitamomo = ""
                    });

                }
                story = new List<storyContent>()
                {
					new storyContent(0,"リサ！誰かが服を着たままプールへ入ってしまったわ！","CocoaAngry","LisaNormal"),
                    new storyContent(1,"入らないの？"),
                    new storyContent(0,"え、でも・・・。水着がないから。","CocoaSad"),
                    new storyContent(1,"分かったわ、これあなたにあげるわ。（水着を手に入れた）"),
                    new storyContent(0,"ありがとう！！","CocoaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(2)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                };
            }
            // Script 52 has five lines and five pairs. Its fourth pair passes two arguments on
            // both sides, (1,4) and (0,3), and its last pair is empty. It exits to dayEnd.
            if (ids == 52)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(1,"バイバイ～","junior2","LisaNormal"),
                    new storyContent(0,"バイバイ～！"),
                    new storyContent(1,"......"),
                    new storyContent(0,"（リサが離れたところにいる）","CocoaNormal"),
                    new storyContent(0,"（子供達と遊んでいて、いつもの彼女との印象が違う。）"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0,2),new storyAction()},
                    new storyAction[]{new storyAction(1,4),new storyAction(0,3)},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 51 has six lines and six pairs. The opening leaves sideB empty, and B's (1,5)
            // comes on the fourth pair instead. The final line passes new picture arguments for
            // both portraits. It exits to dayEnd.
            if (ids == 51)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(1,"コーヒー！ラテ！カプチーノ！","CocoaNormal","LisaNormal"),
                    new storyContent(0,"...?"),
                    new storyContent(1,"コーヒー！ラテ！カプチーノ！"),
                    new storyContent(0,"リサ、何をしているの？"),
                    new storyContent(1,"あっ、ココア！今チノに大きな声を出す練習をしているの。彼女の声はいつも小さいから。"),
                    new storyContent(0,"優しく教えてあげてね。","CocoaSad","ChinoSad"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(3),new storyAction(1,5)},
                    new storyAction[]{new storyAction(2),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(5)},
                };
            }
            // Script 50 has seven lines and seven pairs. After the opening, arguments go only to
            // sideA: (0) on the third pair and (1) on the seventh. It exits to dayEnd.
            if (ids == 50)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加11");
                story = new List<storyContent>()
                {
					new storyContent(0,"リサは裕福そうに見えるけど、チノと一緒にこの小さな店で働いている。","CocoaNormal","LisaNormal"),
                    new storyContent(1,"お父さんがここで働けって言われたから、お金は二の次よ。チノのお父さんと私のお父さんは昔ながらの友人なの。"),
                    new storyContent(0,"へー！チノとはどうなの？友達なの？"),
                    new storyContent(1,"彼女の事はここで働いて始めて知ったわ。とてもおとなしくて、人見知りするから始めはどうやって接すればいいかわからなかったわ。"),
                    new storyContent(0,"そう！でもそれが彼女の良いところでもあるのよ！"),
                    new storyContent(1,"うん、だから私は彼女には全力でいっぱい働いてもらっているわ。"),
                    new storyContent(0,"ヒドイ！","CocoaAngry"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                };
            }
            // Script 47 has five lines and five pairs, and Update gives 47 a separate branch that
            // loads endPlaneScene.
            if (ids == 47)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加01");
                story = new List<storyContent>()
                {
					new storyContent(1,"ココア、パーティを手伝ってくれてありがとう。","CocoaNormal","SyaroNormal"),
                    new storyContent(0,"どういたしまして！ねー、今手に持っているものは何？"),
                    new storyContent(1,"これはリサのユニフォームのボタンよ。卒業の記念としてくれたわ。"),
                    new storyContent(0,"もう卒業の時期だもんね。リサはあなたにとってとても大事な人なのね。"),
                    new storyContent(1,"そう、そしてココア、あなたもよ！","","SyaroHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                };
            }
            // Script 46 has seven lines and seven pairs. After the opening, only sideA gets
            // arguments: (1) on the fourth pair and (0) on the sixth. It exits to dayEnd.
            if (ids == 46)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加04");
                story = new List<storyContent>()
                {
					new storyContent(0,"シャロ！このドレスはパーティに着ていくためにプレゼントよ！","CocoaHappy","SyaroNormal"),
                    new storyContent(1,"!!!"),
                    new storyContent(1,"コ、ココア。でも、こんな高価なプレゼント受け取れないわ。","","SyaroSad"),
                    new storyContent(0,"この先、あなたがドレス買うための手助けだと思ってくれる？","CocoaSad"),
                    new storyContent(1,"ありがとう、でも・・・"),
                    new storyContent(0,"だったら、このドレスはあなたに貸すわ。パーティが終わったらこのドレスを返してくれれば大丈夫でしょ？","CocoaHappy"),
                    new storyContent(1,"ココア・・・","","SyaroHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 45 has five lines and five pairs, and each of its last three pairs passes one
            // argument to a single side. It exits to dayEnd.
            if (ids == 45)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(0,"こんにちは、この時間で会うのは珍しいね、今からアルバイト？","CocoaNormal","SyaroSad"),
                    new storyContent(1,"いえ、今日のバイトは終わったの。後、これをリサからもらったわ。"),
                    new storyContent(0,"あら、パーティの招待状じゃないの！リサがパーティへ招待してくれたのね！素敵じゃない！","CocoaHappy"),
                    new storyContent(1,"うん、でも制服しかないからパーティに着ていく服がないの。","CocoaNormal"),
                    new storyContent(0,"......","CocoaSad"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                    new storyAction[]{new storyAction(1),new storyAction()},
                };
            }
            // Script 44 has four lines and four pairs, and every pair after the two-sided opening
            // is storyAction() on both sides. It exits to dayEnd.
            if (ids == 44)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(0,"シャロ、こんにちは。今日はチラシを配っているのね。","CocoaNormal","SyaroNormal"),
                    new storyContent(1,"そう、これが私の仕事よ。"),
                    new storyContent(0,"リサとはどうなの？"),
                    new storyContent(1,"うん、アルバイト先だけではなく、学校と放課後でも会うわ。"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 43 has seven lines and seven pairs. The fourth line passes a new picture
            // argument while its pair is empty. It exits to dayEnd.
            if (ids == 43)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(0,"大丈夫？何か元気がないけど？","CocoaNormal","SyaroSad"),
                    new storyContent(1,"大丈夫よ。ただ、昨日リサがアルバイトを辞めるって、それで少し寂しいの。"),
                    new storyContent(0,"少しではなくとてもでしょ？","CocoaSad"),
                    new storyContent(1,"今はもう大丈夫よ。アルバイトに戻らないと。","","SyaroNormal"),
                    new storyContent(0,"・・・（私に何か出来る事がないのかしら？）"),
                    new storyContent(0,"待って！私がリサにアルバイトを続けるように説得するわ。","CocoaNormal"),
                    new storyContent(1,"それはやめて！","","SyaroAngry"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                };
            }
            // Script 42 has six lines and six pairs. The fifth line changes a picture argument,
            // while the only mid-script effect is sideB's (0) on the fourth pair. It exits to
            // dayEnd.
            if (ids == 42)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(0,"これは前と同じバイトなの？","CocoaNormal","SyaroHappy"),
                    new storyContent(1,"チラシ配りと同じよ。"),
                    new storyContent(0,"今まで見たことないほど嬉しそうだけど、何か良いことあったの？"),
                    new storyContent(1,"うん！リサと一緒にアルバイトが出来るの！"),
                    new storyContent(0,"いつも一緒にバイトしているの？","","SyaroNormal"),
                    new storyContent(1,"ううん、いつも同じスケジュールじゃないよ。それにリサは臨時で一ヶ月だけしかバイトしないわ。"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 41 has five lines and five pairs. As in 51, the opening leaves sideB empty,
            // and B's (1,5) comes with the second line. The first two lines both use isA 0, so box
            // A stays active. It exits to dayEnd.
            if (ids == 41)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(0,"見て！あそこシャロがいるわ！","CocoaNormal","SyaroNormal"),
                    new storyContent(0,"シャロ！ここで何しているの？また新しいバイト？"),
                    new storyContent(1,"そうよ、今回のバイトはチラシ配りよ。"),
                    new storyContent(0,"一枚もらってもいい？"),
                    new storyContent(1,"もちろん！"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 40 has seven lines and seven pairs with a reversed opening: sideB gets (1,5)
            // on the first pair, and sideA's (1,4) waits for the second. It exits to dayEnd.
            if (ids == 40)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加07");
                story = new List<storyContent>()
                {
					new storyContent(1,">///<","CocoaNormal","SyaroHappy"),
                    new storyContent(0,"シャロ、何をしているの？"),
                    new storyContent(1,"!!!","","SyaroAngry"),                    
                    new storyContent(0,"それはリサの写真じゃない！彼女の事知っているの？でも、学年違うよね？"),
                    new storyContent(1,"えっと！"),
                    new storyContent(1,"ま、前に不良に絡まれたときに助けてくれて。","","SyaroNormal"),
                    new storyContent(0,"凄い！私も彼女に助けてもらいたいなー！","CocoaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(),new storyAction(1,5)},
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                };
            }
            // Script 38 has eight lines and eight pairs, with single arguments alternating between
            // the two sides. Update routes 38 to endPlaneScene.
            if (ids == 38)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加12");
                story = new List<storyContent>()
                {
					new storyContent(1,"ココア","CocoaNormal","ChiyaNormal"),
                    new storyContent(0,"何かあったの？"),
                    new storyContent(1,"私のお店が雑誌に取り上げられたの！それで、それによって芸能人が何人かが来るの！","","ChiyaHappy"),
                    new storyContent(0,"おめでとう！","CocoaHappy"),
                    new storyContent(1,"これが続けば、私の夢も現実になるわ。","CocoaNormal","ChiyaNormal"),
                    new storyContent(0,"私もきっと夢が叶うって信じているわ。"),
                    new storyContent(1,"必ずアマウサの社長になるって約束するわ！"),
                    new storyContent(0,"貴方の夢も叶うこと祈るわ。"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                };
            }
            // Script 37 has six lines and six pairs. Both of its first two lines pass picture
            // arguments, so sideB's sprite can change again on the second step. It exits to
            // dayEnd.
            if (ids == 37)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加10");
                story = new List<storyContent>()
                {
					new storyContent(0,"学園祭が終わって疲れた～！あれ、チヤどうしたの？","CocoaNormal","ChiyaSad"),
                    new storyContent(1,"あまりお店の宣伝にならなかったわ。いいイベントだったけど、少し落ち込んでいるの。","","ChiyaSad"),
                    new storyContent(0,"もう、いつもお店の事を考えて・・・、もう少し肩に力を抜こうよ。","CocoaAngry"),
                    new storyContent(1,"その通りね。"),
                    new storyContent(0,"もちろんあなたの夢もとても大事よ！私でよければいつでも力になるよ！"),
                    new storyContent(1,"ありがとう、ココア。","CocoaNormal","ChiyaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 36 has five lines and five pairs; arguments appear only in the opening and in
            // the third pair. It exits to dayEnd.
            if (ids == 36)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加08");
                story = new List<storyContent>()
                {
					new storyContent(0,"こんなところでどうしたの？ジョギング？","CocoaNormal","ChiyaNormal"),
                    new storyContent(1,"そう！体育祭のために少し鍛えているの！後、前にも宣言したように健康のために少し運動もかねて。"),
                    new storyContent(0,"いいね！"),
                    new storyContent(1,"リサも体育祭に参加するけど、一緒に参加する？"),
                    new storyContent(0,"ううん、大丈夫よ。","CocoaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 35 has four lines and four pairs and, as in 44, every pair after the opening
            // is empty. It exits to dayEnd.
            if (ids == 35)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加10");
                story = new List<storyContent>()
                {
					new storyContent(0,"これで十分だわ！ロイヤル校の友達が沢山の材料を提供してくれたわ！","CocoaNormal","ChiyaNormal"),
                    new storyContent(1,"うん、思っていた以上に提供してくれたので、彼女らの優しさが伝わったわ！学校の倉庫に材料を保管したから、今日の作業は終わりね。"),
                    new storyContent(0,"これで今日は終わり～！お疲れ様～！","CocoaHappy"),
                    new storyContent(1,"お疲れ様～！","","ChiyaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 34 has six lines and six pairs. sideA gets (0) on the fifth pair and sideB
            // gets (0) on the sixth. It exits to dayEnd.
            if (ids == 34)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加10");
                story = new List<storyContent>()
                {
					new storyContent(0,"そろそろ学園祭と体育祭だわ。","CocoaNormal","ChiyaNormal"),
                    new storyContent(1,"今回私が係りになったから、うちのお店を宣伝するにはとても良い機会だわ。これでお店ももっと大きくなるといいな！"),
                    new storyContent(0,"チェイン店にでもするの？"),
                    new storyContent(1,"そう！それで世界中にお店を開けれたらいいな！"),
                    new storyContent(0,"それが叶ったら、あなたがアマウサの社長ね！","CocoaHappy"),
                    new storyContent(1,"うん、それが私の夢よ！","","ChiyaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                };
            }
            // Script 33 has seven lines and seven pairs, and every pair after the opening is
            // storyAction() on both sides. It exits to dayEnd.
            if (ids == 33)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加10");
                story = new List<storyContent>()
                {
					new storyContent(1,"・・・（食事中）","CocoaNormal","ChiyaNormal"),
                    new storyContent(0,"最近、よくい間食をしているけど、少し太ったんじゃない？"),
                    new storyContent(1,"結構スタイルとか気になる年頃だし。"),
                    new storyContent(0,"どう？食べ過ぎているんだったら、少し運動したら？"),
                    new storyContent(1,"私、運動しなくても太らない体質なの。"),
                    new storyContent(1,"後、別にスタイルとか気にしていないし。・・・でも健康のために少し運動した方がいいかも。","","ChiyaHappy"),
                    new storyContent(0,"その方がいいよ、チヤ！","CocoaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 32 has four lines and four pairs, with single (0) arguments alternating
            // sideB, sideA, sideB. It exits to dayEnd.
            if (ids == 32)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加03");
                story = new List<storyContent>()
                {
					new storyContent(0,"チヤ、その雑誌は何？","CocoaNormal","ChiyaNormal"),
                    new storyContent(1,"カフェの雑誌よ。今回私のお店が載っているのよ！","","ChiyaHappy"),
                    new storyContent(0,"凄ーい！このお店も、あなたも有名になっちゃうね！サイン会を開かないと！"),
                    new storyContent(1,"今サインが欲しかったら、あげるよ。"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                };
            }
            // Script 31 has four lines and four pairs, and the third line and the third pair both
            // act on side B. It exits to dayEnd.
            if (ids == 31)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加03");
                story = new List<storyContent>()
                {
					new storyContent(0,"メニューに載せている名前ってどうやって決めているの？","CocoaNormal","ChiyaNormal"),
                    new storyContent(1,"私が子供の頃に行ったカフェのメニューが魔法みたいな名前だったのよ。"),
                    new storyContent(1,"それをなくたしくなかったから、そこから名前を決めているの！","","ChiyaAngry"),
                    new storyContent(0,"ははは・・・","CocoaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 30 has seven lines and seven pairs, and its fourth and fifth lines both use
            // isA 0. It exits to dayEnd.
            if (ids == 30)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加12");
                story = new List<storyContent>()
                {
					new storyContent(1,"いらっしゃいませ！","CocoaNormal","ChiyaHappy"),
                    new storyContent(0,"こんにちは、チヤ。あなたのお店とても可愛くて、このスタイル私は好きだわ！","CocoaHappy"),
                    new storyContent(1,"ありがとうございます。こちらがメニューになります。"),
                    new storyContent(0,"えっと・・・、","CocoaAngry"),
                    new storyContent(0,"メニューに載っている名前がよくわからないんだけど・・・。","","ChiyaNormal"),
                    new storyContent(1,"説明しましょうか？"),
                    new storyContent(0,"ううん、何となくわかるか、これがいいわ！","CocoaNormal"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(2)},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // 21 is the number Update writes after script 20 before loading newTheater. This
            // script has six lines and six pairs, and when it ends, 21 routes to endPlaneScene.
            if (ids == 21)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加06");
                story = new List<storyContent>()
                {
					new storyContent(0,"ここがあなたの学校よ。","CocoaAngry","ChinoNormal"),
                    new storyContent(1,"ココアさん・・・、","","ChinoSad"),
                    new storyContent(0,"うちの妹がお世話になります！！","CocoaHappy"),
                    new storyContent(1,"もう、やめてよ。","","ChinoAngry"),
                    new storyContent(1,"......","","ChinoNormal"),
                    new storyContent(1,"...(ありがとうおねえちゃ..)","","ChinoHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(0,2),new storyAction(2)},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 20 has eight lines and eight pairs. Unlike every other ending, finishing 20
            // changes PlayerStats.valueIn2 to 21 and loads newTheater.
            if (ids == 20)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(1,"ココアさん、これ見て。","CocoaNormal","ChinoNormal"),
                    new storyContent(0,"...?"),
                    new storyContent(0,"!!!","","ChinoSad"),
                    new storyContent(0,"・・・残念な結果だったけど、あなたは全力でやったわ。","CocoaSad"),
                    new storyContent(1,"......"),
                    new storyContent(0,"......"),
                    new storyContent(0,"こっちへ来て！","CocoaAngry"),
                    new storyContent(1,"...?"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 19 shares 20's background and first entry but has nine lines and nine pairs.
            // 19 exits to endPlaneScene rather than newTheater.
            if (ids == 19)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(1,"ココアさん、これ見て。","CocoaNormal","ChinoNormal"),
                    new storyContent(0,"...?"),
                    new storyContent(0,"!!!"),
                    new storyContent(0,"あなたの事はいつも信じているわ。これはあなたのテストよ。","CocoaHappy"),
                    new storyContent(1,"ありがとう、お姉ちゃん。（ココアさん）","CocoaNormal"),
                    new storyContent(0,"！！！もう一回お願い！"),
                    new storyContent(1,"はい？ありがとう、お姉ちゃん（ココアさん）"),
                    new storyContent(0,"素敵だわ！","CocoaHappy"),
                    new storyContent(1,"・・・（幻聴かしら？）"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1)},
                };
            }
            // Script 18 has nine lines and nine pairs. Its opening is split as in 41 and 3, with
            // B's (1,5) arriving on the second pair. It exits to dayEnd.
            if (ids == 18)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加11");
                story = new List<storyContent>()
                {
					new storyContent(0,"いらっしゃい、チノ。入学試験はどうだった？","CocoaNormal","ChinoSad"),
                    new storyContent(1,"・・・良くも悪くもないわ。"),
                    new storyContent(0,"あなたは全力出したのだし、私は必ず入れるって信じているわ！","CocoaHappy"),
                    new storyContent(1,"...お姉ちゃん、ありがとう。","","ChinoNormal"),
                    new storyContent(0,"..!!","CocoaNormal"),
                    new storyContent(0,"今、何て言った？"),
                    new storyContent(1,"ありがとう、ココアさんって言ったのよ。"),
                    new storyContent(0,"嘘ー！もう一回言って！お願い！"),
                    new storyContent(1,"ありがとう、ココアさん。","","ChinoHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1,5)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 17 has twelve lines and twelve pairs; 64 is the only other script where both
            // lists reach twelve. It exits to dayEnd.
            if (ids == 17)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(0,"試験勉強した？","CocoaNormal","ChinoNormal"),
                    new storyContent(1,"したよ。"),
                    new storyContent(0,"夜中遅く勉強するのは良いことじゃないわ。","CocoaSad"),
                    new storyContent(1,"でも、そんなに時間がなかったし。","CocoaNormal"),
                    new storyContent(1,"友達と一緒にこの学校に入るって約束したのだもの。"),
                    new storyContent(0,"!!!"),
                    new storyContent(0,"お姉さんとの約束は？","CocoaSad"),
                    new storyContent(1,"えっと、それは・・・","","ChinoSad"),
                    new storyContent(0,"お姉さんのことを認めてる？","CocoaHappy"),
                    new storyContent(1,"!!!","","ChinoNormal"),
                    new storyContent(0,"頑張ってね！ずっと応援しているから。"),
                    new storyContent(1,"ココアさん・・・"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 16 has nine lines and nine pairs. Its opening is reversed as in 40 and 4, so
            // sideB's (1,5) comes first. It exits to dayEnd.
            if (ids == 16)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(1,"う～ん、この質問難しい・・・。","CocoaNormal","ChinoNormal"),
                    new storyContent(0,"答えは25よ。そして次の答えは72"),
                    new storyContent(1,"ココアさんは数学は得意よね。"),
                    new storyContent(0,"そう？","CocoaHappy"),
                    new storyContent(1,"でも、私は自分で答えを出さないといけないの。だから、今後は答えを教えないでくれる？"),
                    new storyContent(0,"・・・ごめん。","CocoaSad"),
                    new storyContent(1,"......"),
                    new storyContent(1,"質問があったら聞くね。"),
                    new storyContent(0,"うん！","CocoaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(),new storyAction(1,5)},
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                };
            }
            // Script 15 has ten lines and ten pairs, with sideA alone taking arguments after the
            // opening. It exits to dayEnd.
            if (ids == 15)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加11");
                story = new List<storyContent>()
                {
					new storyContent(0,"これはなに？","CocoaNormal","ChinoNormal"),
                    new storyContent(1,"ロイヤル校の入学試験よ。このテストを頂いた生徒は学費を払わずに学校に行けるのよ。"),
                    new storyContent(0,"!!!"),
                    new storyContent(0,"あなたも私と一緒に学校に行きたい？","CocoaAngry"),
                    new storyContent(1,"......","","ChinoSad"),
                    new storyContent(1,"私もその学校の事調べて、試してみるわ！"),
                    new storyContent(0,"......","CocoaSad"),
                    new storyContent(1,"......ココアさん?"),
                    new storyContent(0,"頑張って、わたしの妹なら絶対に受かるよ！","CocoaHappy"),
                    new storyContent(1,"ありがとう！でも妹じゃない。","","ChinoHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 14 has six lines and six pairs. The fourth and fifth lines both repeat a
            // picture name already shown, so setSideABImage reloads that same sprite. It exits to
            // dayEnd.
            if (ids == 14)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(0,"チノ、そこで何しているの？","CocoaNormal","ChinoNormal"),
                    new storyContent(1,"...!!!"),
                    new storyContent(0,"待って！それってうちの制服よね？似合っているし、一緒に学校へ行けるね！"),
                    new storyContent(1,"違うわ。引き出しの中を確認していただけよ。","","ChinoNormal"),
                    new storyContent(0,"嬉しい！","CocoaHappy","ChinoNormal"),
                    new storyContent(1,"......"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 13 has twelve lines but only eleven action pairs. One pair is popped per
            // line, so the pair list empties after the eleventh line, and the Count check in
            // nextStage shows the twelfth without calling doAction. It exits to dayEnd.
            if (ids == 13)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(1,"起きて、ココアさん。学校の時間よ。","CocoaSleep","ChinoNormal"),
                    new storyContent(0,"んー・・・後10分"),
                    new storyContent(1,"......"),
                    new storyContent(1,"どうしたらいいの？"),
                    new storyContent(1,"......"),
                    new storyContent(1,"・・・こうなったら"),
                    new storyContent(1,"お姉ちゃんのねぼうすけ"),
                    new storyContent(1,"!!!"),
                    new storyContent(0,"痛い...","CocoaSad","ChinoAngry"), 
                    new storyContent(1,"何をしたの？"),
                    new storyContent(0,"おはよう～","CocoaHappy"),
                    new storyContent(1,"さあ、支度を整えて行くよ。"),
                };
                // Pairs eight and nine mirror each other, giving (3)/(2) and then (2)/(3).
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(3),new storyAction(2)},
                    new storyAction[]{new storyAction(2),new storyAction(3)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 12 has seven lines and seven pairs, and sideB takes arguments on the last
            // three pairs. It exits to dayEnd.
            if (ids == 12)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加09");
                story = new List<storyContent>()
                {
					new storyContent(1,"起きて、ココアさん。学校に行く時間よ。","CocoaSleep","ChinoNormal"),
                    new storyContent(0,"・・・んー、後5分"),
                    new storyContent(1,"ああ、もう！ぐっすり寝ている。また学校を遅刻するわね。"),
                    new storyContent(1,"ココアさん！早くしたくしないんだったら、私は1人で行くよ！・・・バイバイ～"),
                    new storyContent(0,"・・・クー"),
                    new storyContent(1,"......"),
                    new storyContent(1,"ココアさん、起きて！置いていくよ！","","ChinoAngry"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0,3)},
                    new storyAction[]{new storyAction(),new storyAction(1,2)},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                };
            }
            // Script 11 has six lines and six pairs; besides the opening, only the fifth pair
            // passes an argument. It exits to dayEnd.
            if (ids == 11)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加07");
                story = new List<storyContent>()
                {
					new storyContent(0,"わあ、素敵な学校！生徒も皆お淑やかね。","CocoaNormal","ChinoNormal"),
                    new storyContent(1,"......"),
                    new storyContent(0,"チノ、どうしたの？"),
                    new storyContent(1,"この学校のエレガントさに惚れた。"),
                    new storyContent(0,"まあ、どうしよう。私の妹を取られてしまったわ！","CocoaSad"),
                    new storyContent(1,"あのね・・・","","ChinoAngry"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Script 10 has six lines and six pairs, with sideA taking (0) and then (1). It exits
            // to dayEnd.
            if (ids == 10)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加06");
                story = new List<storyContent>()
                {
					new storyContent(1,"ここがこの街の高校の1つよ。","CocoaNormal","ChinoNormal"),
                    new storyContent(0,"私の通う学校よ！チノちゃんもこの学校に通わない？一緒に登校出来るよ！","CocoaHappy"),
                    new storyContent(1,"......"),
                    new storyContent(1,"気持ちだけ貰うわ。一緒の学校になっても、私は一人で行くわ。"),
                    new storyContent(0,"私達家族よね？家族はいつも一緒よ！","CocoaSad"),
                    new storyContent(1,"あの家に十分住んだわ。十分すぎるくらい。"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(0),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                };
            }
            // Ids 0 to 4 share Update's first branch and return to room1Scene. Script 0 is the
            // shortest here, with three lines and three pairs.
            if (ids == 0)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加01");
                story = new List<storyContent>()
                {
					new storyContent(1,"ようこそ、我が家族に！これからよろしくね。","CocoaNormal","Mamori00"),
                    new storyContent(1,"娘が1人いて貴方と過ごすのを楽しみにしているわ。"),
                    new storyContent(0,"宜しく！","CocoaHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(0),new storyAction()},
                };
            }
            // Script 1 has four lines and four pairs, and its first three lines all use isA 1. It
            // exits to room1Scene.
            if (ids == 1)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加02");
                story = new List<storyContent>()
                {
					new storyContent(1,"今日うちに越してきた子よね？","CocoaNormal","Mamori01"),
                    new storyContent(1,"私の娘と暮らすのは楽じゃないから気をつけてね。とりあえず・・・"),
                    new storyContent(1,"よろしく！！"),
                    new storyContent(0,"え・・・ありがとうございます？","CocoaSad"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction(1,5)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                };
            }
            // Script 2 has five lines and five pairs. It is the only script whose opening swaps
            // the usual numbers, giving sideA (1,5) and sideB (1,4). It exits to room1Scene.
            if (ids == 2)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加03");
                story = new List<storyContent>()
                {
					new storyContent(1,"..............","CocoaNormal","Mamori02"),
                    new storyContent(1,"......................................................................?!"),
                    new storyContent(0,"......"),
                    new storyContent(0,"ご招待していただきありがとうございます。よろしくお願いします？？","CocoaSad"),
                    new storyContent(1,"うん、よろしく。","CocoaNormal"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,5),new storyAction(1,4)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(2)},
                };
            }
            // Script 3 has seven lines and seven pairs, with its opening split across the first
            // two pairs. It exits to room1Scene.
            if (ids == 3)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加04");
                story = new List<storyContent>()
                {
					new storyContent(0,"失礼ですが、この辺りにあるキリマさんのお宅を探しています。","CocoaNormal","SyaroNormal"),
                    new storyContent(1,"あそこだよ。"),
                    new storyContent(0,"この倉庫が？冗談でしょ？"),
                    new storyContent(1,"なに、私の家に不満？？","","SyaroAngry"),
                    new storyContent(0,"ああ・・あそこがキリマさんの家、すいません・・・その・・・","CocoaSad"),
                    new storyContent(0,"よろしく！","CocoaHappy"),
                    new storyContent(1,"..."),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(1,5)},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(1),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                };
            }
            // Script 4 has eight lines and eight pairs. Its opening is reversed so that sideB acts
            // first, and its last pair gives both sides arguments, (3) and (0,3). It exits to
            // room1Scene.
            if (ids == 4)
            {
                background.sprite = Resources.Load<Sprite>("image/backgrounds/ヘブゴデ背景310124追加01");
                story = new List<storyContent>()
                {
					new storyContent(1,"起きなさい、チノ","ChinoNormal","Mamori04"),
                    new storyContent(0,"おはよう・・・ママ？"),
                    new storyContent(1,"チノちゃんもふもふしているわね。"),
                    new storyContent(0,"どうしたの？ママ？"),
                    new storyContent(1,"娘と一緒に今日のもふもふを蓄えているのよ。"),
                    new storyContent(0,"冬眠している動物みたい・・・"),
                    new storyContent(1,"娘を愛しているのだからそういう事は言わないの。朝ごはんにしましょ。"),
                    new storyContent(0,"......","ChinoHappy"),
                };
                storyAction = new List<storyAction[]>()
                {
                    new storyAction[]{new storyAction(),new storyAction(1,5)},
                    new storyAction[]{new storyAction(1,4),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(2)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(3)},
                    new storyAction[]{new storyAction(),new storyAction()},
                    new storyAction[]{new storyAction(),new storyAction(0)},
                    new storyAction[]{new storyAction(3),new storyAction(0,3)},
                };
            }
        }
    }
}
