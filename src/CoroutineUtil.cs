using System.Collections;
using UnityEngine;

public static class CoroutineUtil
{
    /// <summary>
    /// Waits in real time, so it also ends while the game is paused.
    /// </summary>
    public static IEnumerator WaitForRealSeconds(float time)
    {
        float timeEnd = Time.realtimeSinceStartup + time;
        while (Time.realtimeSinceStartup < timeEnd)
        {
            yield return null;
        }
    }
}
