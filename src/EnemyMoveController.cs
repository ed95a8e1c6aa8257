using UnityEngine;

public class EnemyMoveController : MonoBehaviour
{
    public static EnemyMoveController instan;
    /// <summary>
    /// The frame time measured by TestTimeDeltatime; -1 until it has been measured once.
    /// </summary>
    public float timeDeltaStable;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
        timeDeltaStable = PlayerPrefs.GetFloat("DentaTimeStable", -1);
    }

    public void SetSpeedEnemy(float timeDelta)
    {
        timeDeltaStable = timeDelta;
    }
}
