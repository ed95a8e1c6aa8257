using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The roads of the map. Each road holds numberRoadRandom + 1 paths, and each path's children are
/// its waypoints in order.
/// </summary>
public class RoundController : MonoBehaviour
{
    public static RoundController instan;
    public List<Transform> roadParent_Lis = new List<Transform>();
    public int numberRoadRandom;
    [SerializeField]
    private float distancePoint = 0.1f;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
    }

    /// <summary>
    /// Points every distancePoint world units along path k.
    /// </summary>
    public List<Vector3> GetPointOnRoad(int k)
    {
        List<Vector3> lis_Point = new List<Vector3>();
        WalkRoad(k, lis_Point, new List<float>());
        return lis_Point;
    }

    /// <summary>
    /// The heading in degrees of the segment under each point of path k.
    /// </summary>
    public List<float> GetRotateZ(int k)
    {
        List<float> lis_Rotate = new List<float>();
        WalkRoad(k, new List<Vector3>(), lis_Rotate);
        return lis_Rotate;
    }

    private void WalkRoad(int k, List<Vector3> lis_Point, List<float> lis_Rotate)
    {
        int roadPerNumber = numberRoadRandom + 1;
        Transform path = roadParent_Lis[k / roadPerNumber].GetChild(k % roadPerNumber);
        float along = 0;
        for (int i = 0; i + 1 < path.childCount; i++)
        {
            Vector3 posStart = path.GetChild(i).position;
            Vector3 posEnd = path.GetChild(i + 1).position;
            float length = Vector3.Distance(posStart, posEnd);
            float rotateZ = Mathf.Atan2(posEnd.y - posStart.y, posEnd.x - posStart.x) * Mathf.Rad2Deg;
            for (; along <= length; along += distancePoint)
            {
                lis_Point.Add(Vector3.Lerp(posStart, posEnd, along / length));
                lis_Rotate.Add(rotateZ);
            }
            along -= length;
        }
    }
}
