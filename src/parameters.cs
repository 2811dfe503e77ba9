/*
 * Shares home, set to -1 at startup, and isClear, which starts false.
 */
using UnityEngine;
using UnityEngine.UI;

public static class parameters
{
    public static int home;

    public static bool isClear;

    static parameters()
    {
        home = -1;
    }
}
