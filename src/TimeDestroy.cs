/*
 * After timeDesTroy seconds from Start, destroys the object when stypeDes is destroy, and
 * otherwise only deactivates it.
 */
using UnityEngine;

public class TimeDestroy : MonoBehaviour
{
    [SerializeField] private float timeDesTroy;
    public StypeDes stypeDes;
    // Use this for initialization
    void Start()
    {
        if (stypeDes == StypeDes.destroy)
        {
            Destroy(this.gameObject, timeDesTroy);
        }
        else
        {
            Invoke("SetOff", timeDesTroy);
        }

    }
    void SetOff()
    {
        this.gameObject.SetActive(false);
    }

}
