/*
 * Plays a timed ending sequence. The thank-you panel stays for four seconds, then four more
 * seconds pass, then a saving message and mask appear. Two seconds later the game is saved with
 * home set to -1 and firstScene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class finalSceneScp : MonoBehaviour
{
    public GameObject thankyouPlane;
    public GameObject mask;
    /// <summary>
    /// Step counter: each expired timer adds one. Steps 1, 3 and 5 perform an action, and steps 1
    /// and 3 move on to an even value that waits for the next timer.
    /// </summary>
    int mission = 0;
    float delaytime = 0;
    // Start is called before the first frame update
    void Start()
    {
        delaytime = Time.time + 4f;
    }

    // Update is called once per frame
    void Update()
    {

        if (delaytime != 0f && delaytime < Time.time)
        {
            delaytime = 0f;
            mission += 1;
        }

        if (mission == 1)
        {
            thankyouPlane.SetActive(false);
            delaytime = Time.time + 4f;
            mission += 1;
        }
        else if (mission == 3)
        {
            floatMsgCreator("セーブ中...");
            delaytime = Time.time + 2f;
            mask.SetActive(true);
            mission += 1;
        }
        else if (mission == 5)
        {
            parameters.home = -1;
            PlayerStats.saveGame(string.Empty);
            SceneManager.LoadScene("firstScene");
        }

    }


    private void floatMsgCreator(string msg)
    {
        GameObject floatText;
        try
        {
            floatText = Resources.Load<GameObject>("object/floatText");
            floatText.GetComponent<floatTextScripts>().setText(msg);
            Instantiate(floatText, new Vector3(0, 0, 0), new Quaternion());
        }
        catch
        {

        }
    }
}
