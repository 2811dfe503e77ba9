/*
 * Handles one map location button in two taps: a quick tap moves the selection arrows onto it, and
 * a second quick tap on the same spot shows the mask, plays a sound and arms a two-second timer.
 * Update then loads mapName, or a redirected scene chosen by quest state. Start and OnMouseDown
 * apply the same unlock checks, so a locked button is either removed or ignored. The fields
 * delaytime and changeDelay hold Time.time deadlines, and 0 means nothing is pending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mapButton : MonoBehaviour {
	public GameObject mask;	//スタート時に表示するマスク画像
	public GameObject arrows;	//選択中の場所を示す矢印
	public string mapName = "Map";	//移動したいシーンの名前を入れて
	public int UnlockLevel;	//Map画面を触れる知恵
	MyUIHoverListener uiListener;
	float delaytime;
	float changeDelay;

	void Start () {
		uiListener = GameObject.Find("Canvas").GetComponent<MyUIHoverListener>();
		// Buttons whose UnlockLevel exceeds the town knowledge are removed. For example,
		// UnlockLevel 3 with knowledgeofTown 2 destroys the button.
		if(UnlockLevel > PlayerStats.knowledgeofTown)
		{
			Destroy(gameObject);
			return;
		}

		//天国の庭が出てるが、ブレドがまだ居る場合（2回目ロジャー戦）
		if("Q11HeavenGardem" == mapName && PlayerStats.isHeavenGarden && parameters.home != 4)
		{
			Destroy(gameObject);
			return;
		}

		//天国の庭が出てるが、まだイベント回想ではない場合
		if("Q11HeavenGardem" == mapName && !PlayerStats.IsWakeup && parameters.home == 4)
		{
			Destroy(gameObject);
			return;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Zero means no move is pending. Otherwise this runs on the first frame after the
		// two-second wait set in OnMouseUp or gohome.
		if(changeDelay != 0 && changeDelay < Time.time)
		{
			changeDelay = 0;
			if( PlayerStats.QuestChino == 0 &&"Q02HighSchool" == mapName)
			{
				PlayerStats.ChinoQuestLevel = 1000;
			}

			//アリサの水泳教室終わってて
			//プールに行こうとしたら水着コンテストに行くようにする。
			if( PlayerStats.QuestLisa == 3 && "Q10Pool" == mapName)
			{
				PlayerStats.LisaQuestLevel = 1000;
			}

			//あーちゃんお悩み知ってて
			//高校に行こうとしたら水着コンテストに行くようにする。
			if( "Q02HighSchool" == mapName && PlayerStats.QuestChiya == 7 && PlayerStats.ChiyaQuestLevel < 1000)
			{
				PlayerStats.ChiyaQuestLevel = 1000;
				SceneManager.LoadScene("Q14Festvial");
			}
			//土曜日は、高校行くんじゃなくて、水着コンテストに移動させてしまおう
			else if(  "Q02HighSchool" == mapName && PlayerStats.nowDayPass % 7 == 0 && parameters.home == 4)
			{
				SceneManager.LoadScene("Q14Festvial");
			}
			else
			{
				SceneManager.LoadScene(mapName);
			}
		}
	}

	public void OnMouseDown()
	{
		//UI構造の上に乗っている場合には実行させない。
		if(uiListener.isUIOverride)
		{	
			return;
		}

		if(PlayerStats.QuestSyaro == 1)
		{
			// Quest levels are recalculated from current stats on every press. For example,
			// knowledgeofTown 3 gives 3 * 334 = 1002.
			PlayerStats.SyaroQuestLevel = PlayerStats.knowledgeofTown * 334;
		}
		else if(PlayerStats.QuestSyaro == 2)
		{
			PlayerStats.SyaroQuestLevel = PlayerStats.knowledgeofTown * 167;
		}

		if(PlayerStats.QuestChiya == 1)	{PlayerStats.ChiyaQuestLevel = PlayerStats.heartWarm * 250;}

		//ちの悩みクエストの感度再調整
		if(PlayerStats.QuestChino == 1)					{	PlayerStats.ChinoQuestLevel = PlayerStats.jobSkillCofe * 334;}
		else if(PlayerStats.QuestChino == 2)			{	PlayerStats.ChinoQuestLevel = 1000;}
		else if(PlayerStats.QuestChino == 3)			{	PlayerStats.ChinoQuestLevel = PlayerStats.fixedKizuna * 334;}

		PlayerStats.backIchi = new Vector3(0,0,0);	

		if(PlayerStats.heart < 1)
		{
			floatMsgCreator("ハートが0です");
			return;
		}

		if(UnlockLevel > PlayerStats.knowledgeofTown)
		{
			return;
		}

		//天国の庭へはロジャー撃破後に行けない
		if("Q11HeavenGardem" == mapName && PlayerStats.isHeavenGarden && parameters.home != 4)
		{
			return;
		}

		//天国の庭はイベント回想からじゃないと行けない
		if("Q11HeavenGardem" == mapName && !PlayerStats.IsWakeup && parameters.home == 4)
		{
			return;
		}

		// Marks a pending tap. OnMouseUp only acts if the release comes within 0.18 seconds.
		delaytime = Time.time + 0.18f;
	}

	public void OnMouseUp()
	{
		//UI構造の上に乗っている場合には実行させない。
		if(uiListener.isUIOverride)
		{	
			return;
		}

		// Both checks are needed: 0 means no press was accepted, and a passed deadline means the
		// press was held too long.
		if(delaytime != 0 && delaytime > Time.time)
		{
			//既に選んでいる場所をタップ
			if(arrows.transform.position == transform.position)
			{
				//移動したらチヤちゃんの進行度を進めていい。
				changeDelay = Time.time + 2.0f;
				if(PlayerStats.QuestChiya == 6 && PlayerStats.ChiyaQuestLevel < 1000)
				{
					PlayerStats.ChiyaQuestLevel += 100;
				}

				if(PlayerStats.QuestWitch == 1 && PlayerStats.WitchQuestLevel < 1000)
				{
					PlayerStats.WitchQuestLevel += 100;
				}

				mask.SetActive(true); // マスク画像表示
				try{		GameObject.Find("succAudio").GetComponent<AudioSource>().Play();}catch{}
			}
			else
			{
				try{		GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();}catch{}
				arrows.transform.position = transform.position;
			}
		}
		// Reset on every release so one press cannot count twice.
		delaytime = 0;
	}
	
	//ホーム（シオンシアター）に帰る奴です。
	public void gohome ()
	{
		try{	GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();}catch{}
		// Skips the tap checks and reuses Update's delayed load, with the destination that
		// mapThreaterChk returns.
		mapName = PlayerStats.mapThreaterChk();

		changeDelay = Time.time + 2.0f;
		mask.SetActive(true);
		delaytime = 0;
	}

    private void floatMsgCreator(string msg) {
        try {
            var floatTextPref = Resources.Load<GameObject>("object/floatText");
            // The text is set on the loaded prefab before a copy is made at the origin. Any
            // exception, such as a missing resource, is swallowed and no message appears.
            floatTextPref.GetComponent<floatTextScripts>().setText(msg);
            Instantiate( floatTextPref, new Vector3(0,0,0), new Quaternion() );
        } catch {}
    }
}
