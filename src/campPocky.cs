/*
 * Shows up to four pickup items whose visible count follows the shared PlayerStats.valueIn, and
 * lets a click take one. Start finds the hover listener on the Canvas and draws the items through
 * setpocky. OnMouseDown ignores clicks that land on UI. When the player holds none, it lowers the
 * count, sets PlayerStats.havePocky, reveals the assigned i1–i4 objects and pops a floating
 * message, then redraws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class campPocky : MonoBehaviour {

    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;
    public GameObject i1;
    public GameObject i2;
    public GameObject i3;
    public GameObject i4;
	private MyUIHoverListener uiListener;


	// Use this for initialization
	void Start () {
		uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
		setpocky ();
	}

    /// <summary>
    /// Turns on the first valueIn of p1–p4 and the rest off, so 2 shows p1 and p2. At 0 the whole
    /// object is also deactivated, and a value outside 0–4 changes nothing.
    /// </summary>
    void setpocky()
    {
        if (PlayerStats.valueIn == 4)
        {
            p1.SetActive(true);
            p2.SetActive(true);
            p3.SetActive(true);
            p4.SetActive(true);
        }
        if (PlayerStats.valueIn == 3)
        {
            p1.SetActive(true);
            p2.SetActive(true);
            p3.SetActive(true);
            p4.SetActive(false);
        }
        if (PlayerStats.valueIn == 2)
        {
            p1.SetActive(true);
            p2.SetActive(true);
            p3.SetActive(false);
            p4.SetActive(false);
        }
        if (PlayerStats.valueIn == 1)
        {
            p1.SetActive(true);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
        }
        if (PlayerStats.valueIn == 0)
        {
            p1.SetActive(false);
            p2.SetActive(false);
            p3.SetActive(false);
            p4.SetActive(false);
            this.gameObject.SetActive(false);
        }

    }

	// Update is called once per frame
	void Update () {
		
	}

    private void OnMouseDown()
    {
		if(uiListener.isUIOverride){return;}
		// A count outside 1–4 has nothing to take, so the click is dropped before the sound plays.
		if(PlayerStats.valueIn < 1 || PlayerStats.valueIn > 4){return;}
		try{
			GameObject.Find ("selectAudio").GetComponent<AudioSource>().Play ();
		}catch{}
        // Only one item can be held: while havePocky is set, a click plays the sound and redraws
        // but takes nothing. Otherwise a count of 3 drops to 2, and the redraw below hides p3.
        if (!PlayerStats.havePocky)
        {
            PlayerStats.valueIn--;
            PlayerStats.havePocky = true;
			if(i1 != null){
            	i1.SetActive(true);
			}
			if(i2 != null){
           		i2.SetActive(true);
			}
			if(i3 != null){
				i3.SetActive(true);
			}
			if(i4 != null){
				i4.SetActive(true);
			}
            floatMsgCreator("クッキー入手！");
        }
        setpocky();
    }

    /// <summary>
    /// Loads the floatText prefab from Resources, sets the text on the loaded asset and then
    /// instantiates it at the world origin. Any failure, such as a missing prefab or component, is
    /// swallowed, so the pickup itself still completes.
    /// </summary>
    private void floatMsgCreator(string msg) {
        try
        {
            GameObject floatTextPref = Resources.Load<GameObject>("object/floatText");
            floatTextPref.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(floatTextPref, new Vector3(0f, 0f, 0f), new Quaternion());
        }
        catch { }
    }

}
