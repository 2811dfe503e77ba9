/*
 * Builds one button per entry of the shared memo.wardrobe list and dresses a layered sprite doll
 * from those entries. loading, run from Start, instantiates pref under this object for each item.
 * Each button uses a two-tap rule: the first tap selects an item, and a second tap on the selected
 * item wears it, replacing whatever of the same type was worn. clothReset and clothSet do the
 * sprite work, setting every limb slot and its R-prefixed twin alike. Each tap also writes the
 * item's details into tty.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class wardrobeScript : MonoBehaviour
{

    public Text tty;
    public GameObject headdec;
    public GameObject upCloth;
    public GameObject skirt;
    public GameObject uparm;
    public GameObject sitaarm;
    public GameObject sitaarmMask;
    public GameObject momo;
    public GameObject sitamomo;
    public GameObject Ruparm;
    public GameObject Rsitaarm;
    public GameObject RsitaarmMask;
    public GameObject Rmomo;
    public GameObject Rsitamomo;
    public GameObject kutu;
    public GameObject Rkutu;

    public GameObject pref;

    // Use this for initialization
    void Start()
    {
        loading();
    }

    /// <summary>
    /// counts is the item's index in memo.wardrobe; it becomes the button's ItemId and appears in
    /// its label. Buttons are only ever added, so calling loading again adds a second set.
    /// </summary>
    public void loading() {
        int counts = 0;
        foreach (wardrobeItems memos in memo.wardrobe) {
            addItems(memos, counts);
            counts++;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="type"></param>
    private void clothReset(int type) {
        // Clearing isWear on every item of this type leaves the item worn next as the only worn
        // one of its type.
        foreach (wardrobeItems memos in memo.wardrobe) {
            if (memos.type == type) {
                memos.isWear = false;
            }
        }

        // Each type's slots return to the bare doll. The head decoration and shoes are emptied,
        // and arms and legs get the base sprites from image/dollbody. A type outside 0–3 only has
        // its flags cleared.
        if (type == 0) {
            headdec.GetComponent<SpriteRenderer>().sprite = null;
        }else if (type == 1) {
            upCloth.GetComponent<SpriteRenderer>().sprite = null;
            uparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア6");
            sitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア5");
            sitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア7");
            Ruparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア6");
            Rsitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア5");
            RsitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア7");
        } else if (type == 2) {
            skirt.GetComponent<SpriteRenderer>().sprite = null;
            momo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア4");
            sitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア3");
            Rmomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア4");
            Rsitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア3");
        }else if (type == 3) {
            kutu.GetComponent<SpriteRenderer>().sprite = null;
            Rkutu.GetComponent<SpriteRenderer>().sprite = null;
        }
    }

    /// <summary>
    /// 衣装着せる
    /// </summary>
    /// <param name="item"></param>
    private void clothSet(wardrobeItems item) {
        // Each named sprite loads from image/dollcloth. An empty name keeps what clothReset left:
        // the skirt added in the garden scene has an empty momo, so the bare thigh sprite stays.
        if (item.type == 0) {
            if (item.headdec != string.Empty) {
                headdec.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.headdec);
            }
        } else if (item.type == 1) {
            if (item.upCloth != string.Empty) {
                upCloth.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.upCloth);
            }
            if (item.uparm != string.Empty) {
                uparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.uparm);
                Ruparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.uparm);
            }
            if (item.sitaarm != string.Empty) {
                sitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarm);
                Rsitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarm);
            }
            if (item.sitaarmMask != string.Empty) {
                sitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarmMask);
                RsitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarmMask);
            }
        } else if (item.type == 2) {
            if (item.sitaCloth != string.Empty) {
                skirt.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaCloth);
            }
            if (item.momo != string.Empty) {
                momo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.momo);
                Rmomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.momo);
            }
            if (item.sitamomo != string.Empty) {
                sitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitamomo);
                Rsitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitamomo);
            }
        } else if (item.type == 3) {
            if (item.asi != string.Empty) {
                kutu.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.asi);
                Rkutu.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.asi);
            }
        }
    }


    /// <summary>
    /// Clearing every selection when the panel is shown means the first tap after reopening only
    /// selects, even on the item that was selected before.
    /// </summary>
    private void OnEnable() {
        foreach (wardrobeItems memos in memo.wardrobe) {
            memos.isSelected = false;
        }
    }

    private void addItems(wardrobeItems item, int counts) {
        try {
            var clone = Instantiate(pref, this.transform);
            clone.GetComponent<clothItemScript>().ItemId = counts;
            // The lambda captures this call's item, so each button acts on its own entry.
            clone.GetComponent<Button>().onClick.AddListener(() => {
                try {
                    GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
                }catch { }

                // A worn item is only reselected. A selected, unworn item is worn after its type
                // is reset; the reset must come first because it clears isWear on the whole type,
                // including this item. Any other tap moves the selection to this item.
                if (item.isWear) {
                    foreach (wardrobeItems memos in memo.wardrobe) {
                        memos.isSelected = false;
                    }
                    item.isSelected = true;
                } else if (item.isSelected) {
                    //脱ぐ
                    clothReset(item.type);

                    //着る
                    clothSet(item);

                    item.isWear = true;
                } else {
                    //リセットする
                    foreach (wardrobeItems memos in memo.wardrobe) {
                        memos.isSelected = false;
                    }
                    item.isSelected = true;
                }

                // The details are rebuilt on every tap: wear state, washing days, type, remodel
                // level and enchantment.
                tty.gameObject.SetActive(true);
                if (item.isWear) {
                    tty.text = "[装備中]\n";
                } else {
                    tty.text = string.Empty;
                }
                // needWashing is compared with the day count: needWashing 5 on day 3 shows 2 days.
                // A value equal to or below the day count shows the available mark instead.
                if (item.needWashing > PlayerStats.nowDayPass) {
                    tty.text += "洗う日程: " + (item.needWashing - PlayerStats.nowDayPass).ToString() + "日間\n";
                } else {
                    tty.text += "[可]\n";
                }

                // Type 0 items get no type line.
                if (item.type == 1) {
                    tty.text += "タイプ：外着\n";
                } else if (item.type == 2) {
                    tty.text += "タイプ：スカート\n";
                } else if (item.type == 3) {
                    tty.text += "タイプ：靴\n";
                }
                tty.text += "リモデルレベル : " + item.Remodeling.ToString() + "\n";
                // The enchantment text is added only when the index falls inside
                // EnchantmentExplane, so a negative or too-large value shows nothing.
                if (item.Enchantment >= 0 && item.Enchantment < parameterD.EnchantmentExplane.Length) {
                    tty.text += "エンチャント:\n" + parameterD.EnchantmentExplane[item.Enchantment];
                }
            });
            clone.GetComponentInChildren<Text>().text = "服\n" + counts;
            // The button image is the item's imgs sprite from image/dollcloth.
            clone.GetComponent<Image>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.imgs);
        } catch (Exception ex) {
            // A failure while building one button is logged, and loading goes on with the next
            // item.
            Debug.Log(ex.Message);
        }
    }

    
}
