/*
 * Runs the title screen. Start enlarges the camera to fit two check points, swaps the background
 * by the local clock and writes a small init file. gamestart either loads a save or offers to
 * delete it. A successful start shows the zoom mask and sets a two-second deadline, which Update
 * turns into a scene load.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public class openScript : MonoBehaviour {
	public GameObject chkPoint1;
	public GameObject chkPoint2;
	public GameObject zoomOutMask;	//スタート時に表示するマスク画像
	public GameObject fileDeletePlane;	//ファイル削除する奴を表示するかしないか
	public GameObject hosi1;			//昼に消える奴
	public GameObject hosi2;			//昼に消える奴
	public GameObject hosi3;			//昼に消える奴
	public GameObject skyimage;			//昼、夜の空画像
	public GameObject houseimage;		//昼、夜の空画像
	public GameObject hikari;			//昼、夜の空画像
	public Sprite	hiruImage;			//昼の空画像
	public Sprite	yugureImage;		//夕暮れの空画像
	public Sprite	houseImage;			//昼の背景
	float waittingTime;

	// Use this for initialization
	void Start () {
		//プレイヤーに映像を綺麗に見せたいので、強制的に大きくする。
		while(true)
		{
			// Grows the orthographic size by 0.5 per pass until chkPoint2 is left of the
			// viewport's right edge or chkPoint1 is above its bottom edge.
			if(Camera.main.WorldToViewportPoint(chkPoint2.transform.position).x < 1)	{break;}
			if(Camera.main.WorldToViewportPoint(chkPoint1.transform.position).y > 0)	{break;}
			Camera.main.orthographicSize = Camera.main.orthographicSize + 0.5f;
		}

		//時間に応じた背景に変更
		var time = System.DateTime.Now;
		if(time.Hour > 4 && time.Hour < 17)
		{
			hosi1.SetActive(false);
			hosi2.SetActive(false);
			hosi3.SetActive(false);
			skyimage.GetComponent<SpriteRenderer>().sprite = hiruImage;
			houseimage.GetComponent<SpriteRenderer>().sprite = houseImage;
			hikari.SetActive(true);
		}
		//夕方
		else if(time.Hour > 15 && time.Hour < 19)
		{
			hosi1.SetActive(false);
			hosi2.SetActive(false);
			hosi3.SetActive(false);
			skyimage.GetComponent<SpriteRenderer>().sprite = yugureImage;
			houseimage.GetComponent<SpriteRenderer>().sprite = houseImage;
		}

		File.WriteAllText(System.IO.Path.Combine(Application.persistentDataPath, "init"), "mission=" + 0);	//選曲の時などにミッションクリアになるので、強制的にセーブを書き込みしておこう
	}
	
	// Update is called once per frame
	void Update () {
		if(waittingTime != 0 && waittingTime < Time.time)
		{
			waittingTime = 0;

			//ゲームを進めていた場合は続きからスタート。
			if(parameters.home >-1 && parameters.home<5)
			{
				if(Application.CanStreamedLevelBeLoaded(PlayerStats.nowMapName))
				{
					SceneManager.LoadScene(PlayerStats.nowMapName);
				}
				else
				{
					SceneManager.LoadScene("room1Scene");
				}
			}
			//初めての場合は入学式（履歴書トリガから）のダイアログから開始
			else
			{
				SceneManager.LoadScene("hsScene");
			}
		}
	}

	//ゲームスタートボタンを押された時
	public void gamestart ()
	{
		GetComponent<AudioSource>().Play();

		//セーブファイルがない場合は、
		if(!System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "heavengarden.sav")))
		{
			//何も考えずにロードしてしまう
			zoomOutMask.SetActive(true);	//劇場に戻りましょう。		
			waittingTime = Time.time +2;	//2秒してから移動。
		}
		else if(PlayerStats.loadingGame())
		{
			zoomOutMask.SetActive(true);	//劇場に戻りましょう。		
			waittingTime = Time.time +2;	//2秒してから移動。
		}
		//読込に失敗した場合はセーブファイルを消すか消さないか聞く
		else
		{
			fileDeletePlane.SetActive(true);	
		}
	}

	public void deleteSaveFiles()
	{
		// Only heavengarden.sav is removed; the init file stays.
		if(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "heavengarden.sav")))
		{
			System.IO.File.Delete(System.IO.Path.Combine(Application.persistentDataPath, "heavengarden.sav"));
		}
    }

}
