/*
 * Runs a 4x4 tile-breaking minigame on buttons named b<row><col>. Start hides five catches in
 * random cells and labels every other cell with its number of orthogonally adjacent catches. It
 * also gives each tile a terrain sprite and a random hp, and registers one click listener per
 * tile. Each click spends one of the oks attempts and lowers that tile's hp by a terrain-dependent
 * amount; at zero hp the tile opens, and a catch pays rewards. Update ends the game after the
 * fifth catch or the last attempt, then loads the map two seconds later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class musiScript : MonoBehaviour
{
    public GameObject mask;
    public GameObject chkPoint;
    public Animator CocoaAction;

    public Text tty;
    /// <summary>
    /// Attempts left; each hit on an unopened tile spends one, and reaching zero ends the game.
    /// </summary>
    public int oks = 16;
    /// <summary>
    /// Catches opened so far; with five hidden, the end check catchNum &gt; 4 fires on the fifth.
    /// </summary>
    public int catchNum;

    public Sprite spTree;
    public Sprite spKusa;
    public Sprite spMori;
    public Sprite spIke;
    public Sprite spHana;
    public Sprite spOpen;

    public Sprite musi01;
    public Sprite musi02;
    public Sprite musi03;
    public Sprite musi04;
    public Sprite musi05;
    public Sprite musi06;
    public Sprite musi07;
    /// <summary>
    /// Extra damage added to every hit: zero without the enchantment, otherwise the enchantment sum
    /// plus 5, so a sum of 2 gives 7.
    /// </summary>
    private int bonusHit;


    void Start()
    {
        CocoaAction.Play("catchDoll", 0, 2.00f);
        bonusHit = PlayerStats.getClothEnchantmentSum(9);
        if (bonusHit != 0)
        {
            bonusHit += 5;
        }

        // Widens the orthographic camera in 0.1 steps until chkPoint is no longer below the bottom
        // edge of the viewport.
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0f)
        {
            Camera.main.orthographicSize += 0.1f;
        }

        // Terrain pool of 22 entries; the 16 tiles draw without replacement, so 6 go unused. These
        // letters only pick the sprite and damage type and are independent of where catches hide.
        List<string> gameCards = new List<string>
        {
            "A", "A", "A", "A", "A", "A", "A",
            "X", "X", "X", "X", "X",
            "V", "V", "V", "V",
            "B", "C", "B", "C","B","C"
        };

        
        List<int> catchCells = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 };

        // Removing random entries until five remain leaves five distinct cells, each set equally
        // likely.
        while (catchCells.Count > 5)
        {
            catchCells.RemoveAt(UnityEngine.Random.Range(0, catchCells.Count));
        }

        int[,] gameGrid = new int[4, 4];

        foreach (int i in catchCells)
        {
            // Cell index maps row-major onto the grid: 9 becomes row 2, column 1.
            gameGrid[i / 4, i % 4] = 1;
        }

        for (int yIdx = 0; yIdx < 4; yIdx++)
        {
            for (int xIdx = 0; xIdx < 4; xIdx++)
            {
                string myContent = string.Empty;
                string findname;
                // Random.Range on ints excludes its maximum, so at level 10 this is 13 to 32; the
                // same value is the tile's hp and scales the reward.
                int mylevel = 3+UnityEngine.Random.Range(PlayerStats.getLevel(), PlayerStats.getLevel()+20);
                int hp = mylevel;


                // Row then column, so row 2, column 1 is "b21".
                findname = "b" + yIdx.ToString() + xIdx.ToString();

                int chkNumber = UnityEngine.Random.Range(0, gameCards.Count);
                string terrain = gameCards[chkNumber];
                gameCards.RemoveAt(chkNumber);
                if (gameGrid[yIdx, xIdx] == 1)
                {
                    //中の、ハズレの数字は　X
                    myContent = "X";
                }
                else
                {
                    // Counts only the four orthogonal neighbours, giving 0 to 4; the edge checks
                    // keep indices inside 0..3.
                    int adjacentCatches = 0;
                    if (yIdx > 0 && gameGrid[yIdx - 1, xIdx] == 1)
                    {
                        adjacentCatches++;
                    }
                    if (xIdx > 0 && gameGrid[yIdx, xIdx - 1] == 1)
                    {
                        adjacentCatches++;
                    }
                    if (yIdx < 3 && gameGrid[yIdx + 1, xIdx] == 1)
                    {
                        adjacentCatches++;
                    }
                    if (xIdx < 3 && gameGrid[yIdx, xIdx + 1] == 1)
                    {
                        adjacentCatches++;
                    }
                    myContent = adjacentCatches.ToString();
                }

                // Any exception in this block, such as a missing object, skips the rest of that
                // tile's setup, including its listener.
                try
                {
                    if (terrain == "A") { GameObject.Find(findname).GetComponentInChildren<Image>().sprite = spKusa; }
                    else if (terrain == "X") { GameObject.Find(findname).GetComponentInChildren<Image>().sprite = spHana; }
                    else if (terrain == "V") { GameObject.Find(findname).GetComponentInChildren<Image>().sprite = spTree; }
                    else if (terrain == "B") { GameObject.Find(findname).GetComponentInChildren<Image>().sprite = spMori; }
                    else if (terrain == "C") { GameObject.Find(findname).GetComponentInChildren<Image>().sprite = spIke; }

                    GameObject.Find(findname).GetComponentInChildren<UnityEngine.UI.Text>().text = string.Empty;
                    // Each listener captures its own hp, terrain, myContent and findname, so
                    // per-tile state lives in the closure; this relies on these locals being
                    // declared inside the loop body.
                    GameObject.Find(findname).GetComponent<Button>().onClick.AddListener(() =>
                    {
                        if (oks < 1)
                        {
                            return;
                        }

                        if (hp <= 0)
                        {
                            //すでに開いてるので攻撃しない
                            return;
                        }

                        try { GameObject.Find("selectAudio").GetComponent<AudioSource>().Play(); } catch { }


                        // Builds a "before -> after" message such as "25 -> 18", shown only if the
                        // tile survives the hit.
                        string hpMsg = string.Empty + hp + " -> ";

                        // C and X use the solar effect, V and B the luna effect, A the star
                        // effect, each plus bonusHit; with hp 20, solar 6 and bonusHit 7, hp drops
                        // to 7.
                        if (terrain == "C"||terrain=="X") {

                            //火
                            hp -= PlayerStats.getSolarEffect()+ bonusHit;
                        }
                        else if (terrain == "V" || terrain == "B")
                        {
                            //水
                            hp -= PlayerStats.getLunaEffect() + bonusHit;
                        }
                        else
                        {
                            //風
                            hp -= PlayerStats.getStarEffect() + bonusHit;
                        }

                        // Each hit costs one attempt whether or not it opens the tile.
                        oks--;

                        if (hp <= 0)
                        {
                            // Writes the adjacency count, or X for a catch, into the label.
                            Open(findname, myContent);

                            if (myContent == "X")
                            {
                                //0になったので、取れた人形表示

                                CocoaAction.Play("catchDoll", 0, 0.00f);
                                catchNum++;

                                // Range(0, 3) yields 0, 1 or 2, so this branch pays experience one
                                // time in three; otherwise setKizuna is called.
                                if (UnityEngine.Random.Range(0, 3) == 1) { 
                                    // Experience is mylevel times 100, so a level 25 tile gives
                                    // 2500.
                                    PlayerStats.Exps += mylevel * 100;
                                    // Clears the X that Open just wrote, so only the catch sprite
                                    // shows.
                                    GameObject.Find(findname).GetComponentInChildren<Text>().text = string.Empty;

                                    //luna
                                    if (PlayerStats.dayFortune == 5)
                                    {
                                        // A dayFortune of 5 raises the gold from 600 to 3000; the
                                        // message text repeats these amounts and must be kept in
                                        // step with them.
                                        PlayerStats.Golds += 3000;
                                        floatMsgCreator("Exp:" + (mylevel * 100) + ", Golds:3000, 学力:300");
                                    }
                                    else
                                    {
                                        PlayerStats.Golds += 600;
                                        floatMsgCreator("Exp:" + (mylevel * 100) + ", Golds:600, 学力:300");
                                    }
                                    PlayerStats.Achievement += 300;
                                }
                                    else {
                                    //キズナ
                                    PlayerStats.setKizuna(mylevel);
                                    GameObject.Find(findname).GetComponentInChildren<Text>().text = string.Empty;
                                    if (PlayerStats.dayFortune == 5)
                                    {
                                        PlayerStats.Golds += 1500;
                                        floatMsgCreator("Sp:" + mylevel+ ", Golds:1500, 学力:100");
                                    }
                                    else
                                    {
                                        PlayerStats.Golds += 200;
                                        floatMsgCreator("Sp:" + mylevel + ", Golds:200, 学力:100");
                                    }
                                    PlayerStats.Achievement += 100;

                                }

                                // Range(0, 7) yields 0 to 6 and 6 falls to default, so each of the
                                // seven catch sprites is equally likely.
                                switch (UnityEngine.Random.Range(0, 7))
                                {
                                    case 0:
                                        GameObject.Find(findname).GetComponentInChildren<Image>().sprite = musi01;
                                        break;
                                    case 1:
                                        GameObject.Find(findname).GetComponentInChildren<Image>().sprite = musi02;
                                        break;
                                    case 2:
                                        GameObject.Find(findname).GetComponentInChildren<Image>().sprite = musi03;
                                        break;
                                    case 3:
                                        GameObject.Find(findname).GetComponentInChildren<Image>().sprite = musi04;
                                        break;
                                    case 4:
                                        GameObject.Find(findname).GetComponentInChildren<Image>().sprite = musi05;
                                        break;
                                    case 5:
                                        GameObject.Find(findname).GetComponentInChildren<Image>().sprite = musi06;
                                        break;
                                    default:
                                        GameObject.Find(findname).GetComponentInChildren<Image>().sprite = musi07;
                                        break;
                                }
                            }
                            else
                            {
                                //Xじゃない場合
                                GameObject.Find(findname).GetComponentInChildren<Image>().sprite = spOpen;
                            }
                        }
                        else
                        {
                            hpMsg += hp + string.Empty;

                            floatMsgCreator(hpMsg);
                        }
                    });
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Zero means no scene change is pending; otherwise the time after which Update loads the map.
    /// </summary>
    float delaytime = 0;
    bool EndChk;
    // Update is called once per frame
    void Update()
    {
        if (delaytime != 0 && delaytime < Time.time)
        {
            try
            {
                // Returns to the map recorded in nowMapName, falling back to the "Map" scene if
                // that load throws.
                SceneManager.LoadScene(PlayerStats.nowMapName);
            }
            catch
            {
                SceneManager.LoadScene("Map");
            }
            
        }

        // Ends on the fifth catch or when attempts reach zero.
        if (catchNum > 4 || oks == 0)
        {
            //きちんとfalseじゃないと、終わらないです
            if (EndChk == false)
            {
                EndChk = true;

                delaytime = Time.time + 2.0f;
                mask.SetActive(true);
                try { GameObject.Find("miniAudio").GetComponent<AudioSource>().Play(); } catch { }

            }
           
        }

        

        tty.text = string.Empty + oks;

    }

    /// <summary>
    /// Reveals a tile by putting its content into the child label; a failed lookup is ignored.
    /// </summary>
    private void Open(string findname, string myContent)
    {
        try
        {
            GameObject.Find(findname).GetComponentInChildren<UnityEngine.UI.Text>().text = myContent;
        }
        catch
        {
        }
    }

    /// <summary>
    /// Loads the floating-text prefab, sets the message on it and spawns an instance at the origin;
    /// any failure drops the message.
    /// </summary>
    private void floatMsgCreator(string msg)
    {
        try
        {

            GameObject obj = Resources.Load<GameObject>("object/floatText");
            obj.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(obj, new Vector3(0f, 0f, 0f), new Quaternion());
        }
        catch
        {
        }
    }

}
