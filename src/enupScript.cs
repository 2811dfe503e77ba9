/*
 * Runs an item screen that shows every entry of memo.furnitureSet and memo.wardrobe as a button
 * and spends PlayerStats.kizuna to enchant, upgrade or discard the selected entry. Start clears
 * all isSelected flags and builds the buttons. Each button's click handler clears every flag again
 * and then sets its own, so at most one entry across both lists is marked. The action methods find
 * that entry by scanning for isSelected, furniture first. After a change, the info text in tty is
 * rebuilt and the shine animation plays for one second before Update hides it. Clothing at
 * wardrobe positions 0 to 2 is refused by every action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;


public class enupScript : MonoBehaviour
{
    public GameObject prefFurniture;
    public GameObject prefCloth;
    public GameObject mask;
    public GameObject confirmPlane;
    public GameObject deleteInfoPlane;
    public GameObject chkPoint;
    public Text tty;
    public Text deleteInfoTty;
    public Animator shinePlane;
    public Text KizunaTty;
    /// <summary>
    /// Time at which Update loads the dayEnd scene; 0 means no load is pending.
    /// </summary>
    float delaytime;
    /// <summary>
    /// Time at which Update hides shinePlane again; 0 means nothing is pending.
    /// </summary>
    float shineOutDelay;
    // Start is called before the first frame update
    void Start()
    {
        while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0) Camera.main.orthographicSize += 0.1f;
        // Clears any selection left from earlier use of the lists, so no entry starts marked
        // before the player clicks one.
        itemsResetting();

        // The running counter is each entry's list index. It becomes the button's ItemId and
        // label, so buttons must be built in list order.
        int counts = 0;
        foreach (furnitureItems item in memo.furnitureSet)
        {
            addItemsF(item, counts);
            counts++;
        }

        counts = 0;
        foreach (wardrobeItems item in memo.wardrobe)
        {
            addItemsC(item,counts);
            counts++;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Redrawn every frame, so kizuna spent by the action methods shows up on the next frame.
        KizunaTty.text = PlayerStats.kizuna+ "/"+ PlayerStats.getFixedKizuna();


        // Zero is the no-timer value. The field is zeroed before loading so the scene load is
        // requested only once.
        if(delaytime!=0 && delaytime < Time.time)
        {
            delaytime = 0;
            SceneManager.LoadScene("dayEnd");
        }

        // Same one-shot pattern as above: shinePlane is hidden once, one second after an action
        // shows it.
        if (shineOutDelay != 0f && shineOutDelay < Time.time)
        {
            shineOutDelay = 0;
            shinePlane.gameObject.SetActive(false);
        }
    }


    public void goBack()
    {
        // Starts a two-second wait before Update loads dayEnd and shows the mask meanwhile.
        // Calling it again pushes the deadline back.
        delaytime = Time.time + 2f;
        mask.SetActive(true);
    }


    //アイテム初期化
    private void itemsResetting()
    {
        // The click handlers call this before marking one entry, which keeps the single-selection
        // rule the action methods rely on.
        foreach(furnitureItems item in memo.furnitureSet)
        {
            item.isSelected = false;
        }
        foreach( wardrobeItems item in memo.wardrobe)
        {
            item.isSelected = false;
        }
    }

    //ボタン追加
    private void addItemsF(furnitureItems item,int counts)
    {
        // The furniture prefab is loaded only to borrow its SpriteRenderer sprite for the button
        // image below.
        GameObject img = Resources.Load<GameObject>("object/furniture/" + item.objectname);
        GameObject obj = Instantiate(prefFurniture, this.transform);
        // ItemId is the entry's position at build time. It no longer matches once the list
        // shrinks, which is why DeleteItems rebuilds every button.
        obj.GetComponent<furItems>().ItemId = counts;
        obj.GetComponent<Button>().onClick.AddListener(delegate () {
            // Find returns null when no selectAudio object exists, so GetComponent throws. The
            // empty catch lets the click go on without sound.
            try
            {
                GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
            }
            catch
            {

            }
            itemsResetting();
            // The delegate captures this entry object, so the button stays tied to the entry
            // itself rather than to an index.
            item.isSelected = true;

            tty.gameObject.SetActive(true);
            if (item.isset)
            {
                tty.text = "[設置中]\n";
            }
            else
            {
                tty.text = string.Empty;
            }
            tty.text += "リモデルレベル: " + item.Remodeling + "\n";
            // A description is added only when Enchantment indexes into
            // parameterD.EnchantmentExplane. A negative or too-large value adds no line.
            if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length)
            {
                tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
            }
        });//ボタンを押したら
        obj.GetComponentInChildren<Text>().text = "家具\n" + counts;
        obj.GetComponent<Image>().sprite = img.GetComponent<SpriteRenderer>().sprite;
    }
    private void addItemsC(wardrobeItems item,int counts)
    {
        GameObject obj = Instantiate(prefCloth, this.transform);
        obj.GetComponent<clothItemScript>().ItemId = counts;
        obj.GetComponent<Button>().onClick.AddListener(delegate {
            try
            {
                GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
            }
            catch
            {

            }
            itemsResetting();
            item.isSelected = true;

            tty.gameObject.SetActive(true);
            if (item.isWear)
            {
                tty.text = "[装備中]\n";
            }
            else
            {
                tty.text = string.Empty;
            }


            // At or past needWashing the entry shows as ready. Otherwise the remaining days are
            // shown: for example, needWashing 5 on day 3 shows 2.
            if (item.needWashing <= PlayerStats.nowDayPass)
            {
                tty.text += "[可]\n";
            }
            else
            {
                tty.text += "洗う日程: " + (item.needWashing - PlayerStats.nowDayPass) + "日間\n";
            }

            // Only types 1, 2 and 3 get a type line; any other value prints none.
            if (item.type == 1)
            {
                tty.text += "タイプ：外着\n";
            }
            else if (item.type == 2)
            {
                tty.text += "タイプ：スカート\n";
            }
            else if (item.type == 3)
            {
                tty.text += "タイプ：靴\n";
            }
            tty.text += "リモデルレベル : " + item.Remodeling + "\n";
            if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length)
            {
                tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
            }
        });
        obj.GetComponentInChildren<Text>().text = "服\n" + counts;
        // Clothing sprites come straight from Resources by the entry's imgs name, unlike
        // furniture, which reads them from a prefab.
        obj.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.imgs);//衣服画像所

    }


    public void Enchantment()
    {
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {

        }

        // Enchanting costs 25 by default and 10 when home is 2. The same cost applies to furniture
        // and clothing.
        int cost = 25; //何をするにも25消費
        if (parameters.home == 2) cost = 10;
        // Unity's integer Random.Range excludes its upper bound. Clothing therefore gets 1 to 9
        // and furniture gets 10 to 16. Both are rolled on every call, though only one is used.
        int clothBonus = Random.Range(1, 10); //衣服エンチャント結果
        int furnitureBonus = Random.Range(10, 17);//家具エンチャント結果

        int counts;

        // The first selected furniture entry handles the whole call and returns, so the wardrobe
        // is scanned only when no furniture is selected.
        foreach (furnitureItems item in memo.furnitureSet)
        {
            if (item.isSelected)
            {
                // Points are checked before anything changes, so a refusal leaves both the entry
                // and kizuna as they were.
                if (PlayerStats.kizuna < cost)
                {
                    floatMsgCreator("スキルポイントが\n不足しています(" + cost + "必要)");
                    return;
                }
                PlayerStats.kizuna -= cost;

                // The new roll replaces any earlier enchantment, and the remodel level is set to
                // 1, or to 2 when home is 0, whatever it was before.
                item.Enchantment = furnitureBonus;
                item.Remodeling = 1;
                if(parameters.home==0) item.Remodeling = 2;

                tty.gameObject.SetActive(true);
                if (item.isset)
                {
                    tty.text = "[設置中]\n";
                }
                else
                {
                    tty.text = string.Empty;
                }
                tty.text += "リモデルレベル : " + item.Remodeling + "\n";
                if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length)
                {
                    tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
                }

                // Activates the shine plane, replays the ShinePlane state from its start and
                // schedules Update to hide it one second later.
                shinePlane.gameObject.SetActive(true);
                shineOutDelay = Time.time + 1f;
                shinePlane.Play("ShinePlane", 0, 0);

                return;

            }
        }

        //衣服エンチャント
        counts = 0;
        // counts tracks the wardrobe index. It is only incremented past unselected entries, which
        // is enough because every path through a selected entry returns.
        foreach (wardrobeItems item in memo.wardrobe)
        {
            if (item.isSelected)
            {
                // The first three wardrobe entries can never be enchanted.
                if (counts < 3)
                {
                    floatMsgCreator("このアイテムは\nエンチャントできません");
                    return;
                }

                // A clothing entry whose Enchantment is 0 is also refused, so only entries with a
                // non-zero value can be re-rolled.
                if (item.Enchantment == 0)
                {
                    floatMsgCreator("このアイテムは\nエンチャントできません");
                    return;
                }
                if (PlayerStats.kizuna < cost)
                {
                    floatMsgCreator("スキルポイントが\n不足しています(" + cost + "必要)");
                    return;
                }
                PlayerStats.kizuna -= cost;
                item.Enchantment = clothBonus;
                item.Remodeling = 1;
                if (parameters.home == 0) item.Remodeling = 2;

                if (item.isWear)
                {
                    tty.text = "[装備中]\n";
                }
                else
                {
                    tty.text = string.Empty;
                }

                if (item.needWashing <= PlayerStats.nowDayPass)
                {
                    tty.text += "[可]\n";
                }
                else
                {
                    tty.text += "洗う日程: " + (item.needWashing-PlayerStats.nowDayPass) + "日間\n";
                }


                if (item.type == 1)
                {
                    tty.text += "タイプ：外着\n";
                }
                else if (item.type == 2)
                {
                    tty.text += "タイプ：スカート\n";
                }
                else if (item.type == 3)
                {
                    tty.text += "タイプ：靴\n";
                }
                tty.text += "リモデルレベル : " + item.Remodeling + "\n";
                if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length)
                {
                    tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
                }

                shinePlane.gameObject.SetActive(true);
                shineOutDelay = Time.time + 1f;
                shinePlane.Play("ShinePlane", 0, 0);
                return;
            }
            counts++;
        }
        // Reached only when neither list has a selected entry.
        floatMsgCreator("選択しているものがないです");
    }

    public void upgreat()
    {
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {

        }


        //家具のチェック
        foreach (furnitureItems item in memo.furnitureSet)
        {
            if (item.isSelected)
            {
                // Remodel level goes from 1 to 2 for 50 points and from 2 to 3 for 120. Level 3,
                // or any other value, is refused without charge.
                if(item.Remodeling == 1)
                {
                    if (PlayerStats.kizuna < 50)
                    {
                        floatMsgCreator("スキルポイントが\n不足しています(50必要)");
                        return;
                    }
                    PlayerStats.kizuna -= 50;
                    item.Remodeling = 2;
                }
                else if(item.Remodeling == 2)
                {
                    if (PlayerStats.kizuna < 120)
                    {
                        floatMsgCreator("スキルポイントが\n不足しています(120必要)");
                        return;
                    }
                    PlayerStats.kizuna -= 120;
                    item.Remodeling = 3;
                }
                else
                {
                    floatMsgCreator("このアイテムは\nアップグレードできません");
                    return;
                }

                tty.gameObject.SetActive(true);
                if (item.isset)
                {
                    tty.text = "[設置中]\n";
                }
                else
                {
                    tty.text = string.Empty;
                }
                tty.text += "リモデルレベル : " + item.Remodeling + "\n";
                if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length)
                {
                    tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
                }

                shinePlane.gameObject.SetActive(true);
                shineOutDelay = Time.time + 1f;
                shinePlane.Play("ShinePlane", 0, 0);

                return;
            }
        }

        //衣服のチェック
        int counts = 0;
        foreach (wardrobeItems item in memo.wardrobe)
        {
            if (item.isSelected)
            {

                // Clothing must sit at index 3 or later and have a non-zero Enchantment before its
                // remodel level is even looked at.
                if (counts < 3)
                {
                    floatMsgCreator("このアイテムは\nアップグレードできません");
                    return;
                }

                if (item.Enchantment == 0)
                {
                    floatMsgCreator("このアイテムは\nアップグレードできません");
                    return;
                }
                if (item.Remodeling == 1)
                {
                    if (PlayerStats.kizuna < 50)
                    {
                        floatMsgCreator("スキルポイントが\n不足しています(50必要)");
                        return;
                    }
                    PlayerStats.kizuna -= 50;
                    item.Remodeling = 2;
                }
                else if (item.Remodeling == 2)
                {
                    if (PlayerStats.kizuna < 120)
                    {
                        floatMsgCreator("スキルポイントが\n不足しています(120必要)");
                        return;
                    }
                    PlayerStats.kizuna -= 120;
                    item.Remodeling = 3;
                }
                else
                {
                    floatMsgCreator("このアイテムは\nアップグレードできません");
                    return;
                }


                if (item.isWear)
                {
                    tty.text = "[装備中]\n";
                }
                else
                {
                    tty.text = string.Empty;
                }

                if (item.needWashing <= PlayerStats.nowDayPass)
                {
                    tty.text += "[可]\n";
                }
                else
                {
                    tty.text += "洗う日程: " + (item.needWashing - PlayerStats.nowDayPass) + "日間\n";
                }

                if (item.type == 1)
                {
                    tty.text += "タイプ：外着\n";
                }
                else if (item.type == 2)
                {
                    tty.text += "タイプ：スカート\n";
                }
                else if (item.type == 3)
                {
                    tty.text += "タイプ：靴\n";
                }
                tty.text += "リモデルレベル : " + item.Remodeling + "\n";
                if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length)
                {
                    tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
                }

                shinePlane.gameObject.SetActive(true);
                shineOutDelay = Time.time + 1f;
                shinePlane.Play("ShinePlane", 0, 0);
                return;
            }
            counts++;
        }
        floatMsgCreator("選択しているものがないです");

    }

    //削除の確認
    public void openDeleteConfirmPlane()
    {
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {

        }
        int counts = 0;
        // The flags are read in priority order: okflag, then notflag, then wearflag, otherwise
        // nothing is selected. A selected furniture entry always sets okflag.
        bool okflag = false;
        bool notflag = false;
        bool wearflag = false;

        // This method only decides whether to open confirmPlane; nothing is removed here.
        foreach (furnitureItems item in memo.furnitureSet)
        {
            if (item.isSelected)
            {
                okflag = true;
                break;
            }
        }

        counts = 0;
        foreach (wardrobeItems item in memo.wardrobe)
        {
            if (item.isSelected)
            {
                // Position is checked before worn state, so a worn entry among the first three
                // gets the cannot-discard message.
                if (counts < 3)
                {
                    notflag = true;
                    break;
                }

                if (item.isWear)
                {
                    wearflag = true;
                    break;
                }

                okflag = true;
                break;
            }
            counts++;
        }

        if (okflag)
        {
            confirmPlane.SetActive(true);
        }
        else if (notflag)
        {
            floatMsgCreator("このアイテムは\n捨てる事ができません");
        }else if(wearflag)
        {
            floatMsgCreator("着ている服は\n捨てられません");

        }
        else
        {
            floatMsgCreator("選択しているものがないです");
        }
    }

    //削除の実行
    public void DeleteItems()
    {
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        }
        catch
        {

        }
        // Clears the info text, since the entry it described may be about to disappear.
        tty.text = string.Empty;

        bool okflag = false;
        int counts = 0;

        foreach (furnitureItems item in memo.furnitureSet)
        {
            if (item.isSelected)
            {
                // RemoveAt shifts later entries down by one. The immediate break is required,
                // because continuing a foreach over a list that has changed throws.
                memo.furnitureSet.RemoveAt(counts);
                okflag = true;
                floatMsgCreator("取り除かれました");
                break;
            }
            counts++;
        }

        counts = 0;
        foreach (wardrobeItems item in memo.wardrobe)
        {
            // A furniture removal skips the whole wardrobe pass, so at most one entry is removed
            // per call.
            if (okflag)
            {
                break;
            }
            if (item.isSelected)
            {

                // In this pass a worn entry is refused before the position check.
                if (item.isWear)
                {
                    floatMsgCreator("着ている服は\n捨てられません");
                    break;
                }

                if (counts < 3)
                {
                    floatMsgCreator("このアイテムは\n捨てる事ができません");
                    break;
                }
                memo.wardrobe.RemoveAt(counts);
                okflag = true;
                floatMsgCreator("取り除かれました");
                break;
            }
            counts++;
        }




        // No reward and no rebuild happen unless an entry was actually removed.
        if (!okflag)
        {   return;
        }

        // Range(0, 9) yields 0 to 8. Values 0 to 2 (three in nine) refill every stat. Values 3 to
        // 6 each have a one-in-nine chance. Values 7 and 8 fall to default for 50,000 experience.
        switch (Random.Range(0, 9))
        {
            case 0:
            case 1:
            case 2:
                PlayerStats.kizuna = PlayerStats.getFixedKizuna();
                PlayerStats.luna = PlayerStats.getMaxLuna();
                PlayerStats.heart = PlayerStats.getMaxHeart();
                PlayerStats.star = PlayerStats.getMaxStar();
                PlayerStats.sora = PlayerStats.getMaxSolar();
                deleteInfoPlane.SetActive(true);
                deleteInfoTty.text = "全てのステータスが満タンです";
            break;
            case 3:
                PlayerStats.SyaroFix += 1;
                deleteInfoPlane.SetActive(true);
                deleteInfoTty.text = "シャロと固定好感度を持つ";
                break;
            case 4:
                PlayerStats.ChiyaFix += 1;
                deleteInfoPlane.SetActive(true);
                deleteInfoTty.text = "チヤと固定好感度を持つ";
                break;
            case 5:
                PlayerStats.LisaFix += 1;
                deleteInfoPlane.SetActive(true);
                deleteInfoTty.text = "リサと固定好感度を持つ";
                break;
            case 6:
                deleteInfoPlane.SetActive(true);
                // With home 4, the three Tmp values rise by 15 each instead of ChinoFix rising by
                // one.
                if (parameters.home == 4)
                {
                    PlayerStats.SyaroTmp += 15;
                    PlayerStats.LisaTmp += 15;
                    PlayerStats.ChiyaTmp += 15;
                    deleteInfoTty.text = "全ての友達との好感度5入手";
                }
                else
                {
                    PlayerStats.ChinoFix += 1;
                    deleteInfoTty.text = "チノと固定好感度を持つ";
                }
                break;
            default:
                PlayerStats.Exps += 50000;
                deleteInfoPlane.SetActive(true);
                deleteInfoTty.text = "50,000経験値入手";
                break;

        }



        // Every button is destroyed and rebuilt, so ItemId and labels match the shifted indexes.
        // itemsResetting leaves nothing selected afterwards.
        foreach (furItems item in GetComponentsInChildren<furItems>())
        {
            item.deleteSelf();
        }

        foreach (clothItemScript item in GetComponentsInChildren<clothItemScript>())
        {
            item.deleteSelf();
        }

        itemsResetting();

        counts = 0;
        foreach (furnitureItems item in memo.furnitureSet)
        {
            addItemsF(item, counts);
            counts++;
        }

        counts = 0;
        foreach (wardrobeItems item in memo.wardrobe)
        {
            addItemsC(item, counts);
            counts++;
        }

        shinePlane.gameObject.SetActive(true);
        shineOutDelay = Time.time + 1f;
        shinePlane.Play("ShinePlane", 0, 0);
    }

    private void floatMsgCreator(string msg)
    {
        GameObject floatText;
        try
        {
            // Sets the message on the loaded floatText prefab and then instantiates a copy at the
            // origin. Any exception, such as a missing prefab or component, is swallowed so the
            // caller carries on.
            floatText = Resources.Load<GameObject>("object/floatText");
            floatText.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(floatText, new Vector3(0, 0, 0), new Quaternion());
        }catch
        {

        }
    }

}
