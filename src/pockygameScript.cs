/*
 * Runs a kizuna minigame for the character named in PlayerStats.valueSt. Start fits the camera and
 * shows that character's hair, setting whoAmID to 0 to 3. goPositionStart starts a 30 second round
 * in which each setKizuna call raises or lowers point. Update ends the round by showing the back
 * button, and after goBack it adds point to that character's PlayerStats total and reloads the map
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class pockygameScript : MonoBehaviour {
  public GameObject pockyBoll, pockyIchiChk, barBoll, barIchiChk, chkPoint;
  public GameObject bkActive, failPlane, heartAnimate, buttonBack;

  public GameObject coin1, coin2, coin3;

  public GameObject home4ChangeCocoa, home4ChangeChino;

  public Text pointTty;

  public GameObject ChinoHair, ChiyaHair, RisaHair, SyaroHair;

  public GameObject opi;
  /// <summary>
  /// whoAmID stays at its default 0 when valueSt matches no name, so Chino's id is then used.
  /// </summary>
  private int point, whoAmID;

  private float EndTime;
  private bool startChk;

  public Animator ani1, ani2;

  // Use this for initialization
  private void Start () {
    // Zooms out 0.1 per step until chkPoint is no longer below the bottom edge of the view.
    while (Camera.main.WorldToViewportPoint(chkPoint.transform.position).y < 0f){
      Camera.main.orthographicSize += 0.1f;
    }

    if(parameters.home == 4){
      home4ChangeCocoa.SetActive(false);
      home4ChangeChino.SetActive(true);
    }

    if (PlayerStats.valueSt == "Chino"){
      ChinoHair.SetActive(true);
      ChiyaHair.SetActive(false);
      RisaHair.SetActive(false);
      SyaroHair.SetActive(false);
      whoAmID = 0;
    }else if (PlayerStats.valueSt == "Chiya"){
      ChinoHair.SetActive(false);
      ChiyaHair.SetActive(true);
      RisaHair.SetActive(false);
      SyaroHair.SetActive(false);

      // The opi object is switched on only for Chiya and Lisa.
      opi.SetActive(true);

      whoAmID = 1;
    }else if (PlayerStats.valueSt == "Lisa"){
      ChinoHair.SetActive(false);
      ChiyaHair.SetActive(false);
      RisaHair.SetActive(true);
      SyaroHair.SetActive(false);

      opi.SetActive(true);

      whoAmID = 2;
    }else if (PlayerStats.valueSt == "Syaro"){
      ChinoHair.SetActive(false);
      ChiyaHair.SetActive(false);
      RisaHair.SetActive(false);
      SyaroHair.SetActive(true);

      whoAmID = 3;
    }
  }

  /// <summary>
  /// Zero means no return is pending; goBack sets this to two seconds ahead.
  /// </summary>
  private float changeDelay;
  public GameObject mask;
  // Update is called once per frame
  void Update () {
    if(changeDelay != 0f && changeDelay < Time.time){
      changeDelay = 0f;
      // Once the delay passes, point goes to the matching character's Tmp total before the map
      // scene loads.
      PlayerStats.havePocky = false;
      if (whoAmID == 0){
        PlayerStats.ChinoTmp += point;
      }
      if (whoAmID == 1){
        PlayerStats.ChiyaTmp += point;
      }
      if (whoAmID == 2){
        PlayerStats.LisaTmp += point;
      }
      if (whoAmID == 3){
        PlayerStats.SyaroTmp += point;
      }

      SceneManager.LoadScene(PlayerStats.nowMapName);
    }


    //しちおくん追従
    Vector3 vecTmp = pockyIchiChk.transform.position;
    // Only the height comes from the position check objects; each ball keeps its own x and z.
    vecTmp.x = pockyBoll.transform.position.x;
    vecTmp.z = pockyBoll.transform.position.z;
    pockyBoll.transform.position = vecTmp;
    vecTmp = barIchiChk.transform.position;
    vecTmp.x = barBoll.transform.position.x;
    vecTmp.z = barBoll.transform.position.z;
    barBoll.transform.position = vecTmp;

    // EndTime is 0 before goPositionStart, so the end of the round can only fire after a round has
    // begun, and clearing startChk makes it fire once.
    if(EndTime < Time.time && startChk && EndTime != 0f){
      try{GameObject.Find("miniAudio").GetComponent<AudioSource>().Play();}catch{}
      buttonBack.SetActive(true);
      heartAnimate.SetActive(true);

      startChk = false;
    }

    if(startChk){
      pointTty.text = "きずな +" + point;
    }
  }

  // きずな計算
  public bool setKizuna(int values){
    // A matching id adds 2 and returns true; any other id subtracts 1 but never goes below 0, so
    // from point 1 two misses leave 0.
    if(whoAmID == values){
      // きずなプラス
      try{GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();}catch{}
      point += 2;
      return true;
    }else{
      point--;
      if(point < 0){
        point = 0;
      }
      return false;
    }
  }

  public void goPositionStart(){
    bkActive.SetActive(true);
    coin1.SetActive(true);
    coin2.SetActive(true);
    coin3.SetActive(true);

    ani1.SetInteger("mission",1);
    ani2.SetInteger("mission",1);

    startChk = true;
    // The round lasts 30 seconds from now, which Update checks against Time.time.
    EndTime = Time.time + 30f;
  }

  public void goBack(){
    try{GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();}catch{}
    changeDelay = Time.time + 2f;
    mask.SetActive(true);
  }
}
