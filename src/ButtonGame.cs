using UnityEngine;

public class ButtonGame : MonoBehaviour
{
    public static ButtonGame instan;
    [SerializeField]
    private GameObject parentFC;

    private void Awake()
    {
        if (instan == null)
        {
            instan = this;
        }
    }

    /// <summary>
    /// Each call switches between paused and running.
    /// </summary>
    public void PauseGame(string typePause)
    {
        Time.timeScale = Time.timeScale == 0 ? 1 : 0;
    }

    /// <summary>
    /// The parent of the weapons placed on the map.
    /// </summary>
    public GameObject GetParentFC()
    {
        return parentFC;
    }
}
