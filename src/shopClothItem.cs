/*
 * Shows and sells one wardrobe or furniture item. The type flags are tested in a fixed order:
 * furniture, shoes, skirt, top. The first set flag with a non-empty name decides the icon and
 * label in Start and the purchase in OnPointerClick, and an item that matches none destroys
 * itself. A purchase adds an entry to memo.furnitureSet or memo.wardrobe and only then deducts
 * cost from PlayerStats.Golds.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.EventSystems;

public class ShopClothItem : MonoBehaviour, IPointerClickHandler
{

    public Text tty;
    public Image img;

    public bool isUwagi;
    public bool isSkirt;
    public bool isShose;
    public bool isFurtune;

    public string upCloth = string.Empty;
    public string uparm = string.Empty;
    public string sitaarm = string.Empty;
    public string sitaarmMask = string.Empty;
    public string sitaCloth = string.Empty;
    public string momo = string.Empty;
    public string sitamomo = string.Empty;
    public string asi = string.Empty;
    public string objectname = string.Empty;
    /// <summary>
    /// Price in Golds. A purchase needs at least this much, so exactly 10000 Golds buys an item at
    /// the default price.
    /// </summary>
    public int cost = 10000;


    // Use this for initialization
    void Start()
    {
        try
        {
            if (isFurtune && objectname != string.Empty)
            {
                GameObject furniturePrefab = Resources.Load<GameObject>("object/furniture/" + objectname);
                img.sprite = furniturePrefab.GetComponent<SpriteRenderer>().sprite;
                tty.text = "タイプ：家具\nCost : " + cost + " Golds";
            }
            else if (isShose && asi != string.Empty)
            {
                img.sprite = Resources.Load<Sprite>("image/dollcloth/" + asi);
                tty.text = "タイプ:靴"  + "\nCost : " + cost + " Golds";
            }
            else if (isSkirt && sitaCloth != string.Empty)
            {
                img.sprite = Resources.Load<Sprite>("image/dollcloth/" + sitaCloth);
                tty.text = "タイプ：スカート" + "\nCost : " + cost + " Golds";
            }
            else if (isUwagi && upCloth != string.Empty)
            {
                img.sprite = Resources.Load<Sprite>("image/dollcloth/" + upCloth);
                tty.text = "タイプ：外着" + "\nCost : " + cost + " Golds";
            }
            else
            {
                // No flag matched a non-empty name, so the item can be neither shown nor sold.
                Destroy(this.gameObject);
            }
        }
        catch
        {
            Destroy(this.gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {

        this.GetComponent<Animator>().Play("shopItemOnbuy", 0, 1f);

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        try
        {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();

        }
        catch
        {


        }
        // Gold is checked first, so with too little gold the shortage message appears even when
        // the target list is full.
        if (PlayerStats.Golds >= cost)
        {
            // Capacity limits: furniture holds up to 7 entries, and the wardrobe, shared by shoes,
            // skirts and tops, up to 14. A full list falls through to the final else.
            if (isFurtune && objectname != string.Empty && memo.furnitureSet.Count < 7)
            {                
                memo.furnitureSet.Add(new furnitureItems { objectname = objectname });
                PlayerStats.Golds -= cost;
                floatMsgCreator("購入しました");
            }
            else if (isShose && asi != string.Empty && memo.wardrobe.Count < 14)
            {

                // type is 3 for shoes, 2 for skirt and 1 for top. imgs repeats the main sprite
                // name, and the other fields carry the extra layers set on this item.
                memo.wardrobe.Add(new wardrobeItems { type = 3, btntext = "靴", imgs = asi, asi = asi});
                PlayerStats.Golds -= cost;
                floatMsgCreator("購入しました");
            }
            else if (isSkirt && sitaCloth != string.Empty && memo.wardrobe.Count < 14)
            {
                memo.wardrobe.Add(new wardrobeItems { type = 2, btntext = "スカート", imgs = sitaCloth, sitaCloth = sitaCloth, momo = momo, sitamomo = sitamomo});
                PlayerStats.Golds -= cost;
                floatMsgCreator("購入しました");
            }
            else if (isUwagi && upCloth != string.Empty && memo.wardrobe.Count < 14)
            {
                memo.wardrobe.Add(new wardrobeItems { type = 1, btntext = "上着", imgs = upCloth, upCloth = upCloth, uparm = uparm, sitaarm = sitaarm , sitaarmMask = sitaarmMask});
                PlayerStats.Golds -= cost;
                floatMsgCreator("購入しました");
            }
            else
            {
                floatMsgCreator("アイテムがいっぱい");
            }
        }
        else
        {
            floatMsgCreator("ゴールド不足");
        }
        

        // Replays the purchase animation from the start on every click, whether or not anything
        // was bought.
        this.GetComponent<Animator>().Play("shopItemOnbuy", 0, 0f);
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
