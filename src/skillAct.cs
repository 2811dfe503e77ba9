/*
 * One entry of a skill list, where skillId picks which PlayerStats level it shows and raises.
 * Start styles the Text and fills it through setskillText. A pointer click plays a sound and calls
 * skillSwitch, which spends kizuna on the next level when affordable and refreshes the text; the
 * click then recomputes the Syaro, Chiya and Chino quest levels. Ids 0–16 are levelled skills
 * capped at 10, 9 or 5, with costs taken from the parameterD table for that cap. Ids 17 and 18 are
 * one-time unlocks at 120 kizuna, and only one of them stays, depending on parameters.home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Security.Cryptography;

public class skillAct : MonoBehaviour,IPointerClickHandler
{
    public Text tty;
    /// <summary>
    /// -1 matches no case, so the text stays as authored and clicks buy nothing, though they still
    /// recompute the quest levels.
    /// </summary>
    public int skillId = -1;

    // Start is called before the first frame update
    void Start()
    {
        // Overflow lets the multi-line level and cost text extend past the Text rect instead of
        // being clipped vertically.
        tty.verticalOverflow = UnityEngine.VerticalWrapMode.Overflow;
        tty.fontSize = 20;
        setskillText();
    }

    /// <summary>
    /// Each levelled skill shows "(level/max)" and the cost of its next level, or "(max/max)" once
    /// capped. The cost is table[level] and is read only below the cap, so each table needs at
    /// least as many entries as its cap. Any skillId outside 0–18 leaves the text unchanged.
    /// </summary>
    void setskillText () {
        if (skillId == 0) {
            if (PlayerStats.soraWise > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                // E.g. soraWise 3 shows "(3/10)" and "Next:" followed by skillRequest10[3].
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.soraWise + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.soraWise]);
            }
        } else if (skillId == 1) {
            if (PlayerStats.starWise > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.starWise + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.starWise]);
            }
        } else if (skillId == 2) {
            if (PlayerStats.lunaWise > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.lunaWise + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.lunaWise]);
            }
        } else if (skillId == 3) {
            if (PlayerStats.fixedKizuna > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                // This skill has the same 10-level cap as the others, but its costs come from
                // skillRequestKizuna instead of skillRequest10.
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.fixedKizuna + "/10)\nNext:" + (parameterD.skillRequestKizuna[PlayerStats.fixedKizuna]);
            }
        } else if (skillId == 4) {
            if (PlayerStats.heartWarm > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.heartWarm + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.heartWarm]);
            }
        } else if (skillId == 5) {
            if (PlayerStats.BSora > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.BSora + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.BSora]);
            }
        } else if (skillId == 6) {
            if (PlayerStats.GLuna > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.GLuna + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.GLuna]);
            }
        } else if (skillId == 7) {
            if (PlayerStats.BStar > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.BStar + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.BStar]);
            }
        } else if (skillId == 8) {
            if (PlayerStats.knowledgeofTown > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.knowledgeofTown + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.knowledgeofTown]);
            }
        } else if (skillId == 9) {
            // The 9-level skills (ids 9, 12 and 15) cap at > 8 and price from skillRequest9.
            if (PlayerStats.knowledgePuzzle > 8) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(9/9)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.knowledgePuzzle + "/9)\nNext:" + (parameterD.skillRequest9[PlayerStats.knowledgePuzzle]);
            }
        } else if (skillId == 10) {
            if (PlayerStats.communiSkill > 9) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(10/10)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.communiSkill + "/10)\nNext:" + (parameterD.skillRequest10[PlayerStats.communiSkill]);
            }
        } else if (skillId == 11) {
            // The 5-level skills (ids 11, 13, 14 and 16) cap at > 4 and price from skillRequest5.
            if (PlayerStats.jobSkillSolar > 4) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(5/5)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.jobSkillSolar + "/5)\nNext:" + (parameterD.skillRequest5[PlayerStats.jobSkillSolar]);
            }
        } else if (skillId == 12) {
            if (PlayerStats.jobSkillLuna > 8) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(9/9)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.jobSkillLuna + "/9)\nNext:" + (parameterD.skillRequest9[PlayerStats.jobSkillLuna]);
            }
        } else if (skillId == 13) {
            if (PlayerStats.jobSkillStar > 4) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(5/5)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.jobSkillStar + "/5)\nNext:" + (parameterD.skillRequest5[PlayerStats.jobSkillStar]);
            }
        } else if (skillId == 14) {
            if (PlayerStats.jobSkillWorld > 4) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(5/5)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.jobSkillWorld + "/5)\nNext:" + (parameterD.skillRequest5[PlayerStats.jobSkillWorld]);
            }
        } else if (skillId == 15) {
            if (PlayerStats.jobSkillCupSet > 8) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(9/9)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.jobSkillCupSet + "/9)\nNext:" + (parameterD.skillRequest9[PlayerStats.jobSkillCupSet]);
            }
        }
        else if (skillId == 16) {
            if (PlayerStats.jobSkillCofe > 4) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(5/5)";
            } else {
                tty.text = (parameterD.SkillData[skillId]) + "\n(" + PlayerStats.jobSkillCofe + "/5)\nNext:" + (parameterD.skillRequest5[PlayerStats.jobSkillCofe]);
            }
        }
        else if (skillId == 17) {
            // Ids 17 and 18 exclude each other: 17 is removed when home is 4, and 18 in every
            // other home. Destroy takes effect at the end of the frame, so the text is simply left
            // unset.
            if (parameters.home == 4) {
                Destroy(this.gameObject);
            } else if (PlayerStats.IsDms) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(1/1)";
            } else if (PlayerStats.dmsOpen) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(0/1)\nNext:120";
            } else {
                tty.text = "习得条件:与Majo的好感度达到了【最终通告】，\n达到好感度第9段阶段并习得了全部学校内启动线索.";
            }
        }
        else if (skillId == 18) {
            if (parameters.home != 4) {
                Destroy(this.gameObject);
            } else if (PlayerStats.IsWakeup) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(1/1)";
            } else if (PlayerStats.wakeUpOpen) {
                tty.text = (parameterD.SkillData[skillId]) + "\n(0/1)\nNext:120";
            } else {
                tty.text = "习得条件:与Majo的好感度达到了【最终通告】，\n达到好感度第9段阶段并习得了全部咖啡馆内启动线索.";
            }
        }
    }


    /// <summary>
    /// Fired by the EventSystem through IPointerClickHandler rather than OnMouseDown. The quest
    /// levels below are recomputed on every click of any entry, whether or not skillSwitch bought
    /// anything.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        try {
            GameObject.Find("selectAudio").GetComponent<AudioSource>().Play();
        } catch {}
        skillSwitch();

        if(PlayerStats.QuestSyaro == 1) {
            // knowledgeofTown at 334 per level makes level 3 give 1002; quest stage 2 uses 167, so
            // level 6 gives 1002.
            PlayerStats.SyaroQuestLevel = PlayerStats.knowledgeofTown * 334;
        }else if (PlayerStats.QuestSyaro == 2) {
            PlayerStats.SyaroQuestLevel = PlayerStats.knowledgeofTown * 167;
        }

        if(PlayerStats.QuestChiya == 1) {
            // 250 per heartWarm level, so level 4 gives 1000.
            PlayerStats.ChiyaQuestLevel = PlayerStats.heartWarm * 250;
        }

        if(PlayerStats.QuestChino == 1) {
            // Stage 1 follows jobSkillCofe (level 3 gives 1002), stage 2 is set to 1000 directly,
            // and stage 3 follows fixedKizuna at 334 per level.
            PlayerStats.ChinoQuestLevel = PlayerStats.jobSkillCofe * 334;
        }else if (PlayerStats.QuestChino == 2) {
            PlayerStats.ChinoQuestLevel = 1000;
        }else if (PlayerStats.QuestChino == 3) {
            PlayerStats.ChinoQuestLevel = PlayerStats.fixedKizuna * 334;
        }

    }

    /// <summary>
    /// Buys one level of this entry's skill. A branch needs a matching skillId, a level under the
    /// cap and kizuna at least table[level]; it subtracts that cost before incrementing, so level n
    /// always costs table[n]. E.g. kizuna 50 with a cost of 30 leaves 20 and raises the level by
    /// one. When the purchase can't be made, the later branches test other ids, so nothing changes.
    /// </summary>
    void skillSwitch () {
        // The level-under-cap test comes before the table read and && short-circuits, so a capped
        // skill never indexes past its table.
        if(skillId == 0 && PlayerStats.soraWise < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.soraWise]) ) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.soraWise]);
            PlayerStats.soraWise ++;
        }else if (skillId == 1 && PlayerStats.starWise < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.starWise])) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.starWise]);
            PlayerStats.starWise ++;
        }else if (skillId == 2 && PlayerStats.lunaWise < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.lunaWise])) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.lunaWise]);
            PlayerStats.lunaWise ++;
        }else if (skillId == 3 && PlayerStats.fixedKizuna < 10 && PlayerStats.kizuna >= (parameterD.skillRequestKizuna[PlayerStats.fixedKizuna])) {
            PlayerStats.kizuna -= (parameterD.skillRequestKizuna[PlayerStats.fixedKizuna]);
            PlayerStats.fixedKizuna ++;
        }else if (skillId == 4 && PlayerStats.heartWarm < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.heartWarm])) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.heartWarm]);
            PlayerStats.heartWarm ++;
        }else if (skillId == 5 && PlayerStats.BSora < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.BSora]) ) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.BSora]);
            PlayerStats.BSora ++;
        }else if (skillId == 6 && PlayerStats.GLuna < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.GLuna])) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.GLuna]);
            PlayerStats.GLuna ++;
        }else if (skillId == 7 && PlayerStats.BStar < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.BStar])) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.BStar]);
            PlayerStats.BStar ++;
        }else if (skillId == 8 && PlayerStats.knowledgeofTown < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.knowledgeofTown])) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.knowledgeofTown]);
            PlayerStats.knowledgeofTown ++;
        }else if (skillId == 9 && PlayerStats.knowledgePuzzle < 9 && PlayerStats.kizuna >= (parameterD.skillRequest9[PlayerStats.knowledgePuzzle])) {
            PlayerStats.kizuna -= (parameterD.skillRequest9[PlayerStats.knowledgePuzzle]);
            PlayerStats.knowledgePuzzle ++;
        }
        else if (skillId == 10 && PlayerStats.communiSkill < 10 && PlayerStats.kizuna >= (parameterD.skillRequest10[PlayerStats.communiSkill])) {
            PlayerStats.kizuna -= (parameterD.skillRequest10[PlayerStats.communiSkill]);
            PlayerStats.communiSkill ++;
        }
        else if (skillId == 11 && PlayerStats.jobSkillSolar < 5 && PlayerStats.kizuna >= (parameterD.skillRequest5[PlayerStats.jobSkillSolar])) {
            PlayerStats.kizuna -= (parameterD.skillRequest5[PlayerStats.jobSkillSolar]);
            PlayerStats.jobSkillSolar ++;
        }
        else if (skillId == 12 && PlayerStats.jobSkillLuna < 9 && PlayerStats.kizuna >= (parameterD.skillRequest9[PlayerStats.jobSkillLuna])) {
            PlayerStats.kizuna -= (parameterD.skillRequest9[PlayerStats.jobSkillLuna]);
            PlayerStats.jobSkillLuna ++;
        }
        else if (skillId == 13 && PlayerStats.jobSkillStar < 5 && PlayerStats.kizuna >= (parameterD.skillRequest5[PlayerStats.jobSkillStar])) {
            PlayerStats.kizuna -= (parameterD.skillRequest5[PlayerStats.jobSkillStar]);
            PlayerStats.jobSkillStar ++;
        }
        else if (skillId == 14 && PlayerStats.jobSkillWorld < 5 && PlayerStats.kizuna >= (parameterD.skillRequest5[PlayerStats.jobSkillWorld])) {
            PlayerStats.kizuna -= (parameterD.skillRequest5[PlayerStats.jobSkillWorld]);
            PlayerStats.jobSkillWorld ++;
        }
        else if (skillId == 15 && PlayerStats.jobSkillCupSet < 9 && PlayerStats.kizuna >= (parameterD.skillRequest9[PlayerStats.jobSkillCupSet])) {
            PlayerStats.kizuna -= (parameterD.skillRequest9[PlayerStats.jobSkillCupSet]);
            PlayerStats.jobSkillCupSet ++;
        }
        else if (skillId == 16 && PlayerStats.jobSkillCofe < 5 && PlayerStats.kizuna >= (parameterD.skillRequest5[PlayerStats.jobSkillCofe])) {
            PlayerStats.kizuna -= (parameterD.skillRequest5[PlayerStats.jobSkillCofe]);
            PlayerStats.jobSkillCofe ++;
        } else if (skillId == 17) {
            // A one-time unlock at 120 kizuna that needs dmsOpen, not yet owned, and enough
            // kizuna. Setting IsDms makes later clicks skip the charge.
            if(PlayerStats.dmsOpen && !PlayerStats.IsDms && PlayerStats.kizuna >= 120) {
                PlayerStats.kizuna -= (120);
                PlayerStats.IsDms = true;
            }
        }else if (skillId == 18) {
            // Same rule for id 18, with wakeUpOpen and IsWakeup.
            if(PlayerStats.wakeUpOpen && !PlayerStats.IsWakeup && PlayerStats.kizuna >= 120) {
                PlayerStats.kizuna -= (120);
                PlayerStats.IsWakeup = true;
            }
        }

        // The text is refreshed after every attempt so the shown level and next cost match the new
        // state.
        setskillText();
    }
}
