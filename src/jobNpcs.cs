/*
 * Controls one walking customer in the job minigame. It moves left each frame, takes damage from
 * the skill cards and can be stunned. It earns points once its HP reaches zero, or cuts the
 * manager's remaining time if it walks past x = -11 with HP left. resetLevel scales its stats, the
 * hpReduce methods lower nowHp and queue hearts, and Update shows progress, spawns hearts and
 * moves it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class jobNpcs : MonoBehaviour
{
    public float moveSpeed = -0.025f;
    public int Level =1;
    public int baseHp =10;
    public int baseAtk = 1;
    public int baseDef;
    public int baseMdef;
    public int baseFlee = 5;

    public int stopCountNeed = 10;
    public Animator ani;
    public SpriteRenderer frontkami;
    public SpriteRenderer backKami;
    public int nowHp;
    public int nowStopCount;
    public Text infoTty;
    public GameObject heartPref;
    public GameObject prefChk;
    private int nowcount;
    private float delayTime;
    private float heartShowDelay;
    private bool isChkHp0;
    // Start is called before the first frame update
    void Start()
    {
        resetLevel(Level);
        try {
            string[] hairs = new string[] { "NPC髪", "NPC髪2", "NPC髪3", "NPC髪4", "NPC髪5", "NPC髪6", "NPC髪7" };
            // Picks one of seven hair sprites; for the third through seventh, the back hair is
            // hidden.
            int n = UnityEngine.Random.Range(0, hairs.Length);
            frontkami.sprite = Resources.Load<Sprite>("image/npcs/" + hairs[n]);
            if (n > 1) {
                backKami.gameObject.SetActive(false);
            }
        } catch {

        }
       
    }


    /// <summary>
    /// Scales the current field values rather than fixed bases, so a second call compounds them.
    /// With baseHp 10 and Level 3, HP becomes 30. Attack is Level times base minus getStarEffect(),
    /// never below 10.
    /// </summary>
    public void resetLevel(int values) {
        Level = values;
        baseAtk = ((baseAtk * Level) - PlayerStats.getStarEffect());
        if (baseAtk < 10) {
            baseAtk = 10;
        }
        baseDef = baseDef * Level;
        baseMdef = baseMdef * Level;
        baseFlee = baseFlee + Level;
        baseHp = baseHp * Level;
        nowHp = baseHp;
    }

    public void setOrder(int orderInLayer) {
        SpriteRenderer[] spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer renderer in spriteRenderers) {
            renderer.sortingOrder = orderInLayer;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        // Shows the damage dealt as a percentage, so 15 HP left of 30 reads 50%. The remaining
        // share is rounded down before it is subtracted.
        infoTty.text = "Lv."+ Level + " "+"("+ (100 - ((nowHp * 100) / baseHp)) + "%)";
        if (transform.position.x<-11) {
            if (nowHp > 0) {
                try {
                    // Escaping with HP left costs the manager time equal to baseAtk; a defeated
                    // customer leaves with no penalty.
                    GameObject.Find("scriptmanager").GetComponent<jobScriptManager>().endtimeReduce(baseAtk);
                } catch {

                }
                
            }
            Destroy(gameObject);
        }
        // isChkHp0 makes sure the defeat bonus of 100 + 2 × Level points is paid only once.
        if (nowHp == 0 && isChkHp0 == false) {
            isChkHp0 = true;
            PlayerStats.gamePoints += 100 + Level * 2;
        }
        // Hearts queued by hits appear one every 0.2 seconds at prefChk.
        if (nowcount > 0 && heartShowDelay < Time.time) {
            heartShowDelay = Time.time +0.2f;
            Instantiate(heartPref, prefChk.transform.position, new Quaternion(0, 0, 0, 0));
            nowcount--;
        }
        // While stunned (delayTime in the future) and not defeated, the customer stands idle;
        // otherwise it walks, including after defeat.
        if (delayTime > Time.time && nowHp != 0) {
            ani.SetInteger("mission", 0);
        }
        else {
            transform.position += new Vector3(moveSpeed, 0, 0);
            ani.SetInteger("mission", 1);
        }
    }

    public void hpReduceBase() {
        // The base attack ignores defense and deals half the sum of the three effects, so 7 + 5 +
        // 4 gives 8 damage.
        int sujiChk =  PlayerStats.getSolarEffect() + PlayerStats.getLunaEffect()+ PlayerStats.getStarEffect();
        sujiChk /= 2;
        PlayerStats.gamePoints += 10;
        nowHp -= sujiChk;
        // A hit that would go below zero clamps HP to zero and queues no heart.
        if (nowHp < 0) {
            nowHp = 0;
        }
        else {
            nowcount ++;
        }
    }

    public void hpReduceSolar(int values,int hitCount) {
        PlayerStats.gamePoints += Level + 10;
        // Damage is total attack minus defense plus the star effect, halved when flee exceeds the
        // star effect; a stun skips both. The result is floored at 4 and then 1 is added, so each
        // call takes at least 5. For example, values 20, one hit, defense 5, star 3 and flee 8
        // give 18, halved to 9, which removes 10 HP.
        int sujiChk = (values * hitCount) - baseDef + PlayerStats.getStarEffect();
        if (baseFlee > PlayerStats.getStarEffect()) {
            sujiChk /= 2;
        }
        if (delayTime > Time.time) {
            sujiChk = (values * hitCount) + PlayerStats.getStarEffect();
        }
        if (sujiChk <4) {
            sujiChk = 4;
        }
        nowHp -= (sujiChk)+1;
        if (nowHp < 0) {
            nowHp = 0;
        }
        else {
            nowcount += hitCount;
        }
    }

    public void hpReduceLuna(int values, int hitCount) {
        PlayerStats.gamePoints += Level + 10;
        // Same as the solar formula, but against baseMdef and without the flee halving.
        int sujiChk = (values * hitCount) - baseMdef +PlayerStats.getStarEffect();
        if (delayTime > Time.time) {
            sujiChk = (values * hitCount) + PlayerStats.getStarEffect();
        }
        if (sujiChk < 4) {
            sujiChk = 4;
        }
        nowHp -= (sujiChk)+1;
        if (nowHp < 0) {
            nowHp = 0;
        }
        else {
            nowcount += hitCount;
        }
    }

    /// <summary>
    /// Stop points stun the customer for 1.5 seconds once they reach stopCountNeed, then restart
    /// from zero, and any excess is dropped.
    /// </summary>
    public void addCount(int values) {
        nowStopCount += values;
        if (nowStopCount >= stopCountNeed) {
            nowStopCount = 0;
            delayTime = Time.time + 1.5f;
        }
    }
}
