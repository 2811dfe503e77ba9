/*
 * Two entry points that show the mask and have Update load a scene two seconds later. toCityMap
 * floats a message, saves the game as "Map", sets myrandomNPC to -1 and calls setHeart(-20), then
 * loads "Map". goHome sets myrandomNPC to -1 and loads the scene name returned by
 * PlayerStats.mapThreaterChk.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using UnityEngine.UI;

public class tomapc : MonoBehaviour
{
    public GameObject mask;
    private float changeDelay = 0f;
    /// <summary>
    /// The scene Update loads; goHome replaces it with mapThreaterChk's result.
    /// </summary>
    private string mapName = "Map";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (changeDelay != 0 && changeDelay < Time.time) {
            changeDelay = 0;
            SceneManager.LoadScene(mapName);
        }
    }

    public void toCityMap () 
    {
        floatMsgCreator("セーブ中...");
        PlayerStats.saveGame("Map");
        PlayerStats.myrandomNPC = -1;
        changeDelay = Time.time + 2.0f;
        PlayerStats.setHeart(-20);
        mask.SetActive(true);
    }

    public void goHome () 
    {
        PlayerStats.myrandomNPC = -1;
        changeDelay = Time.time + 2.0f;
        mapName = PlayerStats.mapThreaterChk();
        mask.SetActive(true);
    }

    private void floatMsgCreator (string msg) {
        try {
            GameObject floatTextPref = Resources.Load<GameObject>("object/floatText");
            floatTextPref.GetComponent<floatTextScripts>().setText (msg);
            Instantiate (floatTextPref,  new Vector3(0,0,0), new Quaternion());
        }catch {}
    }
}
