using UnityEngine;

public static class GetPosPlugin
{
    /// <summary>
    /// A point distance away from pos, in a random direction in the x-y plane.
    /// </summary>
    public static Vector3 PosFlightAppear(Vector3 pos, float distance)
    {
        float angle = Random.Range(0f, 360f) * Mathf.Deg2Rad;
        return pos + new Vector3(Mathf.Cos(angle), Mathf.Sin(angle), 0) * distance;
    }

    /// <summary>
    /// The point distance away from posThis on the side away from posSet, so a flyer that enters
    /// there crosses posThis and leaves at posSet.
    /// </summary>
    public static Vector3 PosC(Vector3 posSet, Vector3 posThis, float distance)
    {
        return posThis + (posThis - posSet).normalized * distance;
    }
}
