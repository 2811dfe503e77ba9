/*
 * Rewards each catch made by this trigger: the touching object is destroyed, a sound plays, and
 * the catch is counted on sakanaManager. Experience, gold and kizuna are then added to
 * PlayerStats, and a floating message shows them. Start computes the rewards once, so they stay
 * fixed while the object exists.
 */
using UnityEngine;

public class amiScript : MonoBehaviour {
  private int expPlus, enchantBonus;

  // Use this for initialization
  void Start () {
    enchantBonus = PlayerStats.getClothEnchantmentSum(8);

    expPlus = PlayerStats.getLevel();
    // Levels past the end of parameterD.exps reuse its last entry.
    if(expPlus > parameterD.exps.Length - 1){
      expPlus = parameterD.exps.Length - 1;
    }
    expPlus = parameterD.exps[expPlus];
    // Experience is full only when dayFortune is 5; otherwise it is divided by 5 with integer
    // division, so 23 becomes 4.
    if(PlayerStats.dayFortune != 5){
      expPlus = expPlus / 5;
    }
  }

  // Update is called once per frame
  void Update () {

  }

  void OnTriggerEnter2D(Collider2D other)
  {
    Destroy(other.gameObject);
    try{GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();}catch{}

    try{
      GameObject.Find("scriptmanager").GetComponent<sakanaManager>().setCatchCount();
      PlayerStats.setKizuna(5);
      PlayerStats.Exps += expPlus;
      // An enchantment sum of 3 adds 300 gold and 6 kizuna on top of the flat 5; a sum of 0 adds
      // neither, and the shorter message is shown.
      PlayerStats.Golds += enchantBonus * 100;
      PlayerStats.setKizuna(enchantBonus * 2);
      if(enchantBonus > 0){
        floatMsgCreator("Exp:"+expPlus + "\nボーナス Golds:" + (enchantBonus * 100) + ", Sp:" + (enchantBonus * 2));
      }else{
        floatMsgCreator("Exp:"+expPlus);
      }
    }catch{}
  }

  private void floatMsgCreator(string msg){
    try{
      GameObject floatTextPref = Resources.Load<GameObject>("object/floatText");
      floatTextPref.GetComponent<floatTextScripts>().setText(msg);
      Instantiate(floatTextPref, new Vector3(0f,0f,0f), default(Quaternion));
    }catch{}
  }
}
