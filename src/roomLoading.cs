/*
 * Dresses the doll figure from worn wardrobe entries and, in room scenes, furnishes and decorates
 * the room. For each worn entry, Start calls clothReset and then clothSet for that entry's type.
 * The reset puts the slot back to its bare sprites, then the set replaces only the parts whose
 * names are not empty. With home 4 the head sprites are swapped for another set. When isRoom is
 * set, Start also shows a doll, instantiates placed furniture at its saved x, and picks floor and
 * background materials and hidden windows by parameters.home.
 */
using UnityEngine;

public class roomLoading : MonoBehaviour {
    public GameObject KAO;
    public GameObject kami;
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
    public GameObject uparmS;
    public GameObject sitaarmS;
    public GameObject sitaarmmaskS;
    public MeshRenderer Yuka;
    public MeshRenderer background;
    public Material lisaHome;
    public Material AmaRabitHome;
    public Material syaroHome;
    public Material yukaWood;
    public Material yukaIsi;
    public Material yukaGold;
    public GameObject mado1;
    public GameObject mado2;
    public GameObject mado3;
    public GameObject LisaDoll;
    public GameObject WitchDoll;
    /// <summary>
    /// isRoom enables the room furnishing in Start; when false, only the doll is dressed.
    /// </summary>
    public bool isRoom = false;
	// Use this for initialization
	void Start () {
        // The home 4 head swap sits inside the wardrobe loop, so it runs once per wardrobe entry
        // and not at all if the wardrobe is empty.
        foreach (wardrobeItems item in memo.wardrobe)
        {
            if(parameters.home == 4)
            {
                // Head and hair sprites are loaded by path from Resources; a missing asset yields
                // null, and the renderer then draws nothing.
                KAO.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/npcs/ヘブゴデdollあたま03");
                kami.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/npcs/ヘブゴデdollあたま03-1");
                // Child renderers are matched by object name, so renaming the kao63 or ココア11
                // children stops their sprites from being replaced.
                foreach (SpriteRenderer i in KAO.GetComponentsInChildren<SpriteRenderer>())
                {
                    if (i.name == "kao63")
                    {
                        i.sprite = Resources.Load<Sprite>("image/dollhead/ヘブゴデdollあたま105");
                    }
                    if(i.name == "ココア11")
                    {
                        i.sprite = Resources.Load<Sprite>("image/dollhead/ヘブゴデdollあたま105-1");
                    }
                }
            }
            // Reset comes before set because clothSet leaves a slot untouched when the entry's
            // field is empty; without the reset, the sprite already in the scene would remain
            // there.
            if (item.isWear)
            {
                clothReset(item.type);
                clothSet(item);
            }
        }
        if (isRoom)
        {
            // endStory 101 takes precedence: the Lisa doll shows even in home 4, and WitchDoll
            // then stays hidden.
            if (PlayerStats.endStory == 101)
            {
                LisaDoll.SetActive(true);
            }
            else if (parameters.home == 4)
            {
                WitchDoll.SetActive(true);
            }
            // Each entry marked isset is rebuilt at (myx, 0, 0), the x saved when it was placed
            // from the furniture menu.
            foreach (furnitureItems item in memo.furnitureSet)
            {
                if (item.isset)
                {
                    // If an objectname loads nothing, Instantiate throws; the empty catch skips
                    // that entry and carries on with the rest.
                    try
                    {
                        GameObject instance = Resources.Load<GameObject>("object/furniture/" + item.objectname);
                        Instantiate(instance, new Vector3(item.myx, 0, 0), new Quaternion(0f, 0f, 0f, 0f));
                    }
                    catch { }
                }
            }
            // Homes 0, 2 and 4 share the wood floor and the same background and differ only in
            // which windows are hidden. Home 1 hides none. Any other value leaves the scene's
            // materials and windows as they are.
            if (parameters.home == 0)
            {
                Yuka.material = yukaWood;
                background.material = AmaRabitHome;
                mado2.SetActive(false);
            }
            else if (parameters.home == 1)
            {
                Yuka.material = yukaGold;
                background.material = lisaHome;
            }
            else if (parameters.home == 2)
            {
                Yuka.material = yukaWood;
                background.material = AmaRabitHome;
                mado1.SetActive(false);
                mado3.SetActive(false);
            }
            else if (parameters.home == 3)
            {
                Yuka.material = yukaIsi;
                background.material = syaroHome;
                mado3.SetActive(false);
                mado2.SetActive(false);
            }
            else if (parameters.home == 4)
            {
                Yuka.material = yukaWood;
                background.material = AmaRabitHome;
                mado2.SetActive(false);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Types map to slots: 0 head decoration, 1 upper body and arms, 2 skirt and legs, 3 shoes; any
    /// other type changes nothing.
    /// </summary>
    void clothReset(int type){
        if (type == 0)
        {
            headdec.GetComponent<SpriteRenderer>().sprite = null;
        }
        else if (type == 1)
        {
            upCloth.GetComponent<SpriteRenderer>().sprite = null;
            // The arm sprites go back to the bare body images on both sides; the optional S copies
            // are reset only if assigned, so scenes without them still work.
            uparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア6");
            sitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア5");
            sitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア7");
            Ruparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア6");
            Rsitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア5");
            RsitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア7");
            if (uparmS != null)
            {
                uparmS.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア6");
            }
            if(sitaarmS != null)
            {
                sitaarmS.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア5");
            }
            if (sitaarmmaskS != null)
            {
                sitaarmmaskS.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア7");
            }
        }
        else if(type == 2){
            skirt.GetComponent<SpriteRenderer>().sprite = null;
            momo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア4");
            sitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア3");
            Rmomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア4");
            Rsitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollbody/ココア3");
        }
        else if(type == 3)
        {
            // Shoes are cleared to no sprite on both sides rather than restored to a body image.
            kutu.GetComponent<SpriteRenderer>().sprite = null;
            Rkutu.GetComponent<SpriteRenderer>().sprite = null;
        }
    }
    /// <summary>
    /// Loads each named part from image/dollcloth and applies it to the left and R-prefixed right
    /// renderers together, plus the S copy when present; an empty name keeps whatever clothReset
    /// left.
    /// </summary>
    void clothSet(wardrobeItems item)
    {
        if (item.type == 0)
        {
            if (item.headdec != string.Empty)
            {
                headdec.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.headdec);
            }
        }
        else if (item.type == 1)
        {
            if (item.upCloth != string.Empty)
            {
                upCloth.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.upCloth);
            }
            if(item.uparm != string.Empty)
            {
                uparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.uparm);
                Ruparm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.uparm);
                if (uparmS != null)
                {
                    uparmS.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.uparm);
                }
            }
            if (item.sitaarm != string.Empty)
            {
                sitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarm);
                Rsitaarm.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarm);
                if (sitaarmS != null)
                {
                    sitaarmS.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarm);
                }
            }
            if(item.sitaarmMask != string.Empty)
            {
                sitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarmMask);
                RsitaarmMask.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarmMask);
                if (sitaarmmaskS != null)
                {
                    sitaarmmaskS.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaarmMask);
                }
            }
        }
        else if (item.type == 2)
        {
            // For type 2 the skirt renderer takes the sitaCloth field, while momo and sitamomo
            // each set a left and a right renderer.
            if (item.sitaCloth != string.Empty)
            {
                skirt.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitaCloth);
            }
            if (item.momo != string.Empty)
            {
                momo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.momo);
                Rmomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.momo);
            }
            if (item.sitamomo != string.Empty)
            {
                sitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitamomo);
                Rsitamomo.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.sitamomo);
            }
        }
        else if (item.type == 3)
        {
            // Shoe art comes from the asi field and is shared by kutu and Rkutu.
            if (item.asi != string.Empty)
            {
                kutu.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.asi);
                Rkutu.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("image/dollcloth/" + item.asi);
            }
        }
    }
}
