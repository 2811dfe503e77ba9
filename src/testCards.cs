/*
 * Implements skill cards for the job minigame. Clicking a card spends sora, star or luna from
 * PlayerStats and applies its effect to every object tagged jobMinigameNpc through jobNpcs, or to
 * the job script manager or a PlayerStats flag. Start removes cards whose job skill level is below
 * 1. A click locks the card and Update unlocks it when delaytime passes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems; //イベント取得用

public class testCards : MonoBehaviour, IPointerClickHandler
{
  public int cardId;
  public Image img;

  /// <summary>
  /// Seconds a card stays locked after a click, unless a card sets its own delay.
  /// </summary>
  public float cdTime = 3f;
  private float delaytime;
  private bool canAction = true;

  public void OnPointerClick(PointerEventData eventData)
  {
    if(!canAction){
      return;
    }

    // The lock is set before the cost check, so a click without enough resources still locks the
    // card for cdTime but does not change its colour.
    delaytime = Time.time + cdTime;
    canAction = false;

    // Card 0 takes 2 from each resource that has at least 2, and then always hits all enemies.
    if(cardId == 0){
      if(PlayerStats.sora >= 2){
        PlayerStats.sora -= 2;
      }
      if(PlayerStats.star >= 2){
        PlayerStats.star -= 2;
      }
      if(PlayerStats.luna >= 2){
        PlayerStats.luna -= 2;
      }
      hitEnemyBase();
      // Half alpha marks the card as used until Update restores it.
      img.color = new Color(100f, 100f, 100f, 0.5f);
    }else if(cardId == 1){
      if(PlayerStats.sora >= 7){
        PlayerStats.sora -= 7;
        if(PlayerStats.jobSkillSolar > 0){
          // Solar damage scales with the skill level and hits once; with effect 10 and level 3, 30
          // damage is passed on.
          hitEnemySolar(PlayerStats.getSolarEffect() * PlayerStats.jobSkillSolar, 1);
        }
        img.color = new Color(100f, 100f, 100f, 0.5f);
      }
    }else if(cardId == 2){
      if(PlayerStats.luna >= 12){
        PlayerStats.luna -= 12;
        if(PlayerStats.jobSkillLuna > 0){
          // The luna effect is cut to 60 percent and truncated, and the skill level gives the hit
          // count; an effect of 25 gives 15.
          hitEnemyLuna(((int)(PlayerStats.getLunaEffect() * 0.6f)), PlayerStats.jobSkillLuna);
        }
        img.color = new Color(100f, 100f, 100f, 0.5f);
      }
    }else if(cardId == 3){
      if(PlayerStats.star >= 12){
        PlayerStats.star -= 12;
        if(PlayerStats.jobSkillStar > 0){
          // Star uses the solar effect at 60 percent times the skill level, with two hits.
          hitEnemySolar((int)(PlayerStats.getSolarEffect() * 0.6f * PlayerStats.jobSkillStar), 2);
        }
        img.color = new Color(100f, 100f, 100f, 0.5f);
      }
    }else if(cardId == 4){
      if(PlayerStats.star >= 60){
        // Replaces the cdTime lock with 8 seconds per World skill level, so level 2 locks for 16
        // seconds.
        delaytime = Time.time + 8 * PlayerStats.jobSkillWorld;
        PlayerStats.star -= 60;
        if(PlayerStats.jobSkillWorld > 0){
          try{GameObject.Find("scriptmanager").GetComponent<jobScriptManager>().endTimeRecover(PlayerStats.jobSkillWorld * 5);}catch{}
        }
        img.color = new Color(100f, 100f, 100f, 0.5f);
      }
    }else if(cardId == 5){
      if(PlayerStats.sora >= 15){
        PlayerStats.sora -= 15;
        if(PlayerStats.jobSkillCupSet > 0){
          EnemyEffect(PlayerStats.jobSkillCupSet);
        }
        img.color = new Color(100f, 100f, 100f, 0.5f);
      }
    }else if(cardId == 6){
      if(PlayerStats.luna >= 15){
        PlayerStats.luna -= 15;
        if(PlayerStats.jobSkillCofe > 0){
          PlayerStats.minigameDefent = true;
        }
        img.color = new Color(100f, 100f, 100f, 0.5f);
      }
    }
  }

  private void hitEnemyBase()
  {
    GameObject[] EnemyArray  = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
    foreach(GameObject Enemy in EnemyArray){
      try{Enemy.GetComponent<jobNpcs>().hpReduceBase();}catch{}
    }
  }

  private void hitEnemySolar(int values, int hitCount)
  {
    GameObject[] EnemyArray  = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
    foreach(GameObject Enemy in EnemyArray){
      try{Enemy.GetComponent<jobNpcs>().hpReduceSolar(values, hitCount);}catch{}
    }
  }

  private void hitEnemyLuna(int values, int hitCount)
  {
    GameObject[] EnemyArray  = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
    foreach(GameObject Enemy in EnemyArray){
      try{Enemy.GetComponent<jobNpcs>().hpReduceLuna(values, hitCount);}catch{}
    }
  }

  private void EnemyEffect(int values)
  {
    GameObject[] EnemyArray  = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
    foreach(GameObject Enemy in EnemyArray){
      try{Enemy.GetComponent<jobNpcs>().addCount(values);}catch{}
    }
  }

  /// <summary>
  /// Card 0 is never removed, while cards 1 to 6 need their skill level to be at least 1.
  /// </summary>
  void Start () {
    if(cardId == 1 && PlayerStats.jobSkillSolar < 1){
      Destroy(this.gameObject);
    }else if(cardId == 2 && PlayerStats.jobSkillLuna < 1){
      Destroy(this.gameObject);
    }else if(cardId == 3 && PlayerStats.jobSkillStar < 1){
      Destroy(this.gameObject);
    }else if(cardId == 4 && PlayerStats.jobSkillWorld < 1){
      Destroy(this.gameObject);
    }else if(cardId == 5 && PlayerStats.jobSkillCupSet < 1){
      Destroy(this.gameObject);
    }else if(cardId == 6 && PlayerStats.jobSkillCofe < 1){
      Destroy(this.gameObject);
    }
	}
	
	void Update () {
    // While minigameDefent is true, card 6 stays locked and keeps its half alpha.
    if(cardId == 6 && PlayerStats.minigameDefent){

    }else if(delaytime != 0f && delaytime < Time.time){
      canAction = true;
      delaytime = 0f;

      // Restores full alpha, which undoes the used marking.
      img.color = new Color(255f, 255f, 255f, 1f);
    }
	}
}
