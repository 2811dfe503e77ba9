/*
 * A collectible fish that attaches itself to the object named "shoot" when their 2D colliders
 * meet, but only if the star effect level allows it (or home is 1) and the shoot has room. On
 * attaching it clears its label and plays a sound. It then passes its Gold, Exp and Kizuna to the
 * TuriScript on "scriptmanager" and floats a message for each positive reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class fishScript : MonoBehaviour
{
    public int Gold = 0;
    public int Exp = 0;
    public int Kizuna = 0;
    public Text tty;
    /// <summary>
    /// Extra capacity from cloth enchantment 4, read in Start. The fish attaches only while the
    /// shoot has fewer than 1 + getFishCount children of any kind, so with 0 it needs a childless
    /// shoot.
    /// </summary>
    public int getFishCount;
    public int needEffect = 1;
    // Start is called before the first frame update
    void Start()
    {
        getFishCount = PlayerStats.getClothEnchantmentSum(4);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if( other.name == "shoot") {
            if(PlayerStats.getStarEffect() >= needEffect || parameters.home == 1) {
                if(other.transform.childCount  < 1 + getFishCount) {
                    this.transform.SetParent(other.transform);
                    this.transform.position = other.transform.position;
                    tty.text = string.Empty;
                    try {
                        GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
                    } catch {}
                    try {
                        GameObject.Find("scriptmanager").GetComponent<TuriScript>().setEndAction(Gold, Exp, Kizuna);
                        if(Gold > 0) {
                            floatMsgCreator("Golds+ " + Gold);
                        }
                        if(Exp > 0) {
                            floatMsgCreator("Exp+ " + Exp);
                        }
                        if(Kizuna > 0) {
                            floatMsgCreator("Skill Point+ " + Kizuna);
                        }
                    }catch {}
                }
            }
        }
    }

    public void setGoldExpKizuna (int gg, int ee, int kk, int nn) {
        Gold = gg;
        Exp = ee;
        Kizuna = kk;
        // needEffect is added to rather than replaced: from the default 1, nn = 2 makes it 3, and
        // a second call adds again.
        needEffect += nn;
    }

    public void setMyText (string msg) {
        tty.text = msg;
    }
    private void floatMsgCreator (string msg) {
        try {
            GameObject floatTextPref = Resources.Load<GameObject>("object/floatText");
            floatTextPref.GetComponent<floatTextScripts>().setText (msg);
            Instantiate (floatTextPref,  new Vector3(0,0,0), new Quaternion());
        }catch {}
    }
}
