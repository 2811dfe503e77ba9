/*
 * Turns on at most one of up to four NPC objects when the scene starts. Each assigned object adds
 * its number to randomlist, and Chino is left out when parameters.home is 4. A random entry is
 * picked, but a non-negative PlayerStats.myrandomNPC takes precedence over it; otherwise the new
 * pick is stored there.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class randomNPC : MonoBehaviour
{
    List<int> randomlist = new List<int>();
    public GameObject npc1;
    public GameObject npc2;
    public GameObject npc3;
    public GameObject Chino;


    // Use this for initialization
    void Start()
    {
        if (npc1 != null)
        {
            randomlist.Add(1);
        }

        if (npc2 != null)
        {
            randomlist.Add(2);
        }

        if (npc3 != null)
        {
            randomlist.Add(3);
        }

        if (Chino != null)
        {

            if (parameters.home != 4)
            {
                randomlist.Add(4);
            }
        }
        try
        {
            // With no assigned objects nothing is picked, and myrandomNPC stays as it was.
            if (randomlist.Count > 0)
            {

                int choice = randomlist[Random.Range(0, randomlist.Count)];

                if (PlayerStats.myrandomNPC >= 0)
                {
                    choice = PlayerStats.myrandomNPC;

                }
                else
                {
                    PlayerStats.myrandomNPC = choice;
                }



                // If the stored choice points to an object not assigned in this scene, SetActive
                // throws and the catch skips it, so no NPC appears.
                switch (choice)
                {
                    case 1:
                        npc1.SetActive(true);
                        break;
                    case 2:
                        npc2.SetActive(true);
                        break;


                    case 3:
                        npc3.SetActive(true);
                        break;

                    case 4:

                        if (parameters.home != 4)
                        {
                            Chino.SetActive(true);

                        }
                        break;
                }
            }
        }
        catch
        {


        }

    }


    // Update is called once per frame
    void Update()
    {

    }
}
