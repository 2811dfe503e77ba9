/*
 * Guards the last quest step for one of four characters, chosen by the whoAmI string, and on a
 * click completes it and moves to the theater scene. Start removes the object unless that
 * character's quest stage is at its final value and its quest level is at least 1000. OnMouseDown
 * repeats the same test, updates the shared PlayerStats counters and sets delaytime. Update polls
 * delaytime and loads "newTheater" two seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class finalScripts : MonoBehaviour {
    private MyUIHoverListener uiListener;

    public string whoAmI = "Chino";
    public GameObject mask;

	// Use this for initialization
	void Start () {
		uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
		if(whoAmI == "Chino" && PlayerStats.QuestChino == 8 && PlayerStats.ChinoQuestLevel >= 1000){

		}else if(whoAmI == "Syaro" && PlayerStats.QuestSyaro == 6 && PlayerStats.SyaroQuestLevel >= 1000){

		}else if(whoAmI == "Lisa" && PlayerStats.QuestLisa == 7 && PlayerStats.LisaQuestLevel >= 1000){

		}else if(whoAmI == "Chiya" && PlayerStats.QuestChiya == 7 && PlayerStats.ChiyaQuestLevel >= 1000){

		}else{
            Destroy(this.gameObject);
        }

    }

    // Update is called once per frame
    void Update () {
        // A delaytime of 0 means no load is pending. It is cleared before loading, so the scene is
        // requested once per click.
        if (delaytime != 0.0f && delaytime < Time.time)
        {
            delaytime = 0.0f;
            SceneManager.LoadScene("newTheater");
        }
    }

    private float delaytime;

    private void OnMouseDown()
    {
		if (uiListener.isUIOverride){return;}
		// Each branch writes its own valueIn2 (18, 46, 57 or 37) and advances the quest stage.
		// After that the test fails, so any later click does nothing.
		if (whoAmI == "Chino" && PlayerStats.QuestChino == 8 && PlayerStats.ChinoQuestLevel >= 1000) {
			try{
				GameObject.Find ("succAudio").GetComponent<AudioSource>().Play ();
			}catch{}

			PlayerStats.valueIn2 = 18;
			PlayerStats.QuestChino++;
			PlayerStats.ChinoQuestLevel = 0;
			PlayerStats.ChinoFix++;
			// endStory is only written while it is below 99, so a value already at 99 or above is
			// kept. This branch writes 100, and the other three write 103, 101 and 102.
			if(PlayerStats.endStory < 99){
				PlayerStats.endStory = 100;
			}

            // The mask stays shown for the two seconds before Update changes scene.
            delaytime = Time.time + 2;
            mask.SetActive(true);

        }else if(whoAmI == "Syaro" && PlayerStats.QuestSyaro == 6 && PlayerStats.SyaroQuestLevel >= 1000){
			try{
				GameObject.Find ("succAudio").GetComponent<AudioSource>().Play ();
			}catch{}

			PlayerStats.valueIn2 = 46;
			PlayerStats.QuestSyaro++;
			PlayerStats.SyaroQuestLevel = 0;
			PlayerStats.SyaroFix++;
			if (PlayerStats.endStory < 99) {
				PlayerStats.endStory = 103;
			}

            delaytime = Time.time + 2;
            mask.SetActive(true);
        }
        else if(whoAmI == "Lisa" && PlayerStats.QuestLisa == 7 && PlayerStats.LisaQuestLevel >= 1000){
			try{
				GameObject.Find ("succAudio").GetComponent<AudioSource>().Play ();
			}catch{}

			PlayerStats.valueIn2 = 57;
			PlayerStats.QuestLisa++;
			PlayerStats.LisaQuestLevel = 0;
			PlayerStats.LisaFix++;
			if (PlayerStats.endStory < 99) {
				PlayerStats.endStory = 101;
			}

            delaytime = Time.time + 2;
            mask.SetActive(true);
        }
        else if(whoAmI == "Chiya" && PlayerStats.QuestChiya == 7 && PlayerStats.ChiyaQuestLevel >= 1000){
			try{
				GameObject.Find ("succAudio").GetComponent<AudioSource>().Play ();
			}catch{}

			PlayerStats.valueIn2 = 37;
			PlayerStats.QuestChiya++;
			PlayerStats.ChiyaQuestLevel = 0;
			PlayerStats.ChiyaFix++;
			if (PlayerStats.endStory < 99) {
				PlayerStats.endStory = 102;
			}

            delaytime = Time.time + 2;
            mask.SetActive(true);
		}
	}
}
