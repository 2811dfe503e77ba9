/*
 * Makes a UI card that, when clicked, spends sora, luna or star points from PlayerStats and
 * applies its skill to the NPCs tagged jobMinigameNpc, then locks itself for a cooldown. cardId
 * picks the skill. Start removes cards whose skill level is below 1, and Update re-enables the
 * card and restores its colour once the cooldown passes. Damage goes through the jobNpcs hpReduce
 * methods, stuns through addCount, and time recovery through jobScriptManager.endTimeRecover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class jobScript : MonoBehaviour,IPointerClickHandler
{
    public int cardId;
    public Image img;
    public float cdTime = 3;
    /// <summary>
    /// Holds the Time.time when the cooldown ends; 0 means no cooldown is running.
    /// </summary>
    private float delaytime;
    private bool canAction = true;

    public void OnPointerClick(PointerEventData eventData) {
        if (!canAction)
            return;
        // The cooldown starts before the cost check, so a click without enough points still locks
        // the card for cdTime, but the card is not dimmed.
        delaytime = Time.time + cdTime;
        canAction = false;
        switch (cardId) {
            // The basic attack always fires, and each pool pays 2 only if it holds at least 2.
            case 0:
                if (PlayerStats.sora >= 2) {
                    PlayerStats.sora -= 2;
                }
                if (PlayerStats.star >= 2) {
                    PlayerStats.star -= 2;
                }
                if (PlayerStats.luna >= 2) {
                    PlayerStats.luna -= 2;
                }
                hitEnemyBase();
                img.color = new Color(100,100,100,0.5f);
                break;
            case 1:
                if (PlayerStats.sora >= 7) {
                    PlayerStats.sora -= 7;
                    if (PlayerStats.jobSkillSolar > 0) {
                        // Damage per hit is the solar effect times the skill level, applied as one
                        // hit.
                        hitEnemySolar(PlayerStats.getSolarEffect() * PlayerStats.jobSkillSolar, 1);
                    }
                    img.color = new Color(100, 100, 100, 0.5f);
                }

                break;
            case 2:
                if (PlayerStats.luna >= 12) {
                    PlayerStats.luna -= 12;
                    if (PlayerStats.jobSkillLuna > 0) {
                        // Luna damage is 60% of the luna effect, truncated, with one hit per skill
                        // level; an effect of 25 at level 3 gives three hits of 15.
                        hitEnemyLuna((int)(PlayerStats.getLunaEffect()*0.6f), PlayerStats.jobSkillLuna);
                    }
                   
                    img.color = new Color(100, 100, 100, 0.5f);
                }
                break;
            case 3:
                if (PlayerStats.star >= 12) {
                    PlayerStats.star -= 12;
                    if (PlayerStats.jobSkillStar > 0) {
                        // Uses the solar damage path with 60% of the solar effect times the star
                        // skill level, as two hits.
                        hitEnemySolar((int)(PlayerStats.getSolarEffect() * 0.6f * PlayerStats.jobSkillStar), 2);
                    }
                    img.color = new Color(100, 100, 100, 0.5f);
                }
                break;
            case 4:
                if (PlayerStats.star >= 60) {
                    // This card's cooldown is 8 seconds per skill level instead of cdTime, and it
                    // gives the manager 5 seconds of time per level.
                    delaytime = Time.time + 8* PlayerStats.jobSkillWorld;
                    PlayerStats.star -= 60;
                    if (PlayerStats.jobSkillWorld > 0) {
                        try {
                            GameObject.Find("scriptmanager").GetComponent<jobScriptManager>().endTimeRecover(PlayerStats.jobSkillWorld * 5);
                        } catch {

                        }
                       
                    }
                    img.color = new Color(100, 100, 100, 0.5f);
                }
                
                break;
            case 5:
                if (PlayerStats.sora >= 15) {
                    PlayerStats.sora -= 15;
                    if (PlayerStats.jobSkillCupSet > 0) {
                        // Adds the skill level to each NPC's stop count, which stuns those that
                        // reach their threshold.
                        EnemyEffect(PlayerStats.jobSkillCupSet);
                    }
                    img.color = new Color(100, 100, 100, 0.5f);
                }
                break;
            case 6:
                if (PlayerStats.luna >= 15) {
                    PlayerStats.luna -= 15;
                    if (PlayerStats.jobSkillCofe > 0) {
                        // Sets the shared flag that the manager mirrors onto defentPlane.
                        PlayerStats.minigameDefent = true;
                    }
                    img.color = new Color(100, 100, 100, 0.5f);
                }
                break;
            default:
                break;
        }
    }

    void hitEnemyBase() {
        // The NPC list is queried on every use, so customers spawned later are included. An NPC
        // without jobNpcs is skipped by the empty catch, and the loop goes on.
        GameObject[] allNpcs = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
        foreach(GameObject obj in allNpcs) {
            try {
                obj.GetComponent<jobNpcs>().hpReduceBase();
            } catch {

            }
            
        }
    }
    void hitEnemySolar(int values, int hitCount) {
        GameObject[] allNpcs = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
        foreach (GameObject obj in allNpcs) {
            try {
                obj.GetComponent<jobNpcs>().hpReduceSolar(values, hitCount);
            } catch {

            }

        }
    }
    void hitEnemyLuna(int values, int hitCount) {
        GameObject[] allNpcs = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
        foreach (GameObject obj in allNpcs) {
            try {
                obj.GetComponent<jobNpcs>().hpReduceLuna(values, hitCount);
            } catch {

            }
        }
    }
    void EnemyEffect(int values) {
        GameObject[] allNpcs = GameObject.FindGameObjectsWithTag("jobMinigameNpc");
        foreach (GameObject obj in allNpcs) {
            try {
                obj.GetComponent<jobNpcs>().addCount(values);
            } catch {

            }
        }
    }
    void Start()
    {
        // Cards for skills the player has not learned remove themselves, while card 0 always
        // stays.
        if (cardId == 1 && PlayerStats.jobSkillSolar < 1) {
            Destroy(gameObject);
        }
        else if (cardId == 2 && PlayerStats.jobSkillLuna < 1) {
            Destroy(gameObject);
        }
        else if (cardId == 3 && PlayerStats.jobSkillStar < 1) {
            Destroy(gameObject);
        }
        else if (cardId == 4 && PlayerStats.jobSkillWorld < 1) {
            Destroy(gameObject);
        }
        else if (cardId == 5 && PlayerStats.jobSkillCupSet < 1) {
            Destroy(gameObject);
        }
        else if (cardId == 6 && PlayerStats.jobSkillCofe < 1) {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Card 6 stays locked while its effect flag is set, so its cooldown cannot end until the
        // flag is cleared.
        if (cardId == 6) {
            if (PlayerStats.minigameDefent) {
                return;
            }
        }
        // Restores the colour and clicks once the cooldown ends; resetting delaytime to 0 stops
        // this from repeating.
        if (delaytime != 0 && delaytime < Time.time) {
            canAction = true;
            delaytime = 0;
            img.color = new Color(255, 255, 255, 1);
        }
    }
}
