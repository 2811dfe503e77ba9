/*
 * Reports whether any of a fixed set of named child panels is switched on, so click handlers can
 * ignore world clicks; Start collects the matching direct children once and Update recomputes the
 * flag every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class MyUIHoverListener : MonoBehaviour
{
    public bool isUIOverride { get; private set; }
    List<GameObject> panels = new List<GameObject>();

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            string[] names = { "PanelNote", "PanelShopBook", "PanelShopNormal", "PanelShopChiya",
                               "PanelShopCloth", "PanelShopfur", "confirmPlane","maskPanel", "mask"};

            foreach (string name in names)
            {
                if (transform.GetChild(i).name == name)
                {
                    panels.Add(transform.GetChild(i).gameObject);
                }
            }
        }
    }

    void Update()
    {
        // Reset first so the flag drops as soon as the last panel closes.
        isUIOverride = false;
        foreach (GameObject g in panels)
        {
            if (g.activeSelf)
            {
                isUIOverride = true;
                break;
            }
        }
    }
}
