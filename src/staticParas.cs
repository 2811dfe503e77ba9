/*
 * Unity component whose constructor, Start and Update all have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class staticParas : MonoBehaviour
{
    public staticParas()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
