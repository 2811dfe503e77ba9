using UnityEngine;

/// <summary>
/// Goldfish scene's manager: counts the goldfish scooped.
/// </summary>
public class sakanaManager : MonoBehaviour
{
    public int catchCount;

    public void setCatchCount()
    {
        catchCount++;
    }
}
