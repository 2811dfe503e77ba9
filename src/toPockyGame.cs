/*
 * A one-use map object that opens the "pocky" scene. It hides itself in Start unless
 * PlayerStats.havePocky is set, and a click stores the return position, current scene and whoAmI
 * in PlayerStats before showing the mask. Update loads the scene two seconds later and clears
 * havePocky only at that point.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class toPockyGame : MonoBehaviour
{
    public GameObject mask;
    public Vector3 nowichi;
    private float changeDelay = 0f;
    

    public string whoAmI = "Chino";
    private MyUIHoverListener uiListener;
    // Start is called before the first frame update
    void Start()
    {
        uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
        nowichi = new Vector3(this.transform.position.x, 0, 0);

        if(!PlayerStats.havePocky) {
            this.gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (changeDelay != 0 && changeDelay < Time.time) {
            changeDelay = 0;
            PlayerStats.havePocky = false;
            SceneManager.LoadScene("pocky");
        }
    }

    void OnMouseDown () 
    {
        if(uiListener.isUIOverride) {
            return;
        }

        if(!PlayerStats.havePocky) {
            return;
        }
        try {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        } catch {}
        try {
            // The return y is the current y of the object named [Player]cocoa. If that object
            // isn't found, the throw is swallowed and nothing is scheduled.
            PlayerStats.backIchi = nowichi + new Vector3(0,GameObject.Find("[Player]cocoa").transform.position.y,0);
            
            PlayerStats.nowMapName = SceneManager.GetActiveScene().name;
            PlayerStats.valueSt = whoAmI;
            changeDelay = Time.time + 2.0f;
            mask.SetActive(true);
        } catch {}
    }
}
