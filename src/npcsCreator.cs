/*
 * Spawns walking NPCs picked at random from three prefabs. Start lays out three of them on the
 * positive-x side of the spawner when SpeedSetting is positive and on the negative side otherwise,
 * and Update adds one at the spawner every 8 to 15 seconds.
 */
using UnityEngine;

public class npcsCreator : MonoBehaviour{
    public GameObject npc1;
    public GameObject npc2;
    public GameObject npc3;
    private float delaytime = 0.0f;

    public int CreateSLS = 1;
    public int CreateOrder = 29;
    public float SpeedSetting = -0.025f;
    public float WaitSetting = 5.0f;
	void Start (){
        float NPCPosX = transform.position.x;
		if(SpeedSetting > 0)
        {
            for(int i=0;i<3;i++)
            {
                // Integer Random.Range yields gaps of 10 to 14 units, accumulated from the
                // spawner's x.
                NPCPosX = NPCPosX + Random.Range(10, 15);
                createExcu(new Vector3(NPCPosX, transform.position.y, transform.position.z));
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                NPCPosX = NPCPosX - Random.Range(10, 15);
                createExcu(new Vector3(NPCPosX, transform.position.y, transform.position.z));
            }
        }
	}

	void Update (){
        // delaytime starts at 0, so the first Update spawns immediately.
        if (delaytime < Time.time)
        {
            delaytime = Time.time + Random.Range(8,16);
            createExcu(transform.position);
        }
    }

    void createExcu(Vector3 v3)
    {
        GameObject npc = chkGO();
        // Settings are written onto the chosen prefab before it is instantiated.
        npc.GetComponent<npcsScript>().SLS = UnityEngine.Random.Range(0, 3);
        npc.GetComponent<npcsScript>().orderInLayer = CreateOrder;
        npc.GetComponent<npcsScript>().moveSpeed = SpeedSetting;
        npc.GetComponent<npcsScript>().waitTime = WaitSetting;
        // Prefabs whose y scale is exactly 0.35 are lowered by 0.79.
        if (npc.transform.localScale.y == 0.35f) Instantiate(npc, v3 - new Vector3(0, 0.79f, 0), new Quaternion(0, 0, 0, 0));
        else Instantiate(npc, v3, new Quaternion(0, 0, 0, 0));
    }
    GameObject chkGO()
    {
        int i = Random.Range(0, 3);
        if (i == 0) return npc1;
        else if (i == 1) return npc2;
        else return npc3;
    }
}
