/*
 * Places shadow once, 0.1 seconds after Start, at parent's position minus posShadow. It does not
 * follow the parent afterwards.
 */
using UnityEngine;

public class ShadowFly : MonoBehaviour
{

    [SerializeField] private Transform parent, shadow;
    [SerializeField] private Vector3 posShadow;
    
    void Start()
    {
        Invoke("SetPosShadow", 0.1f);
    }

    void SetPosShadow()
    {
        shadow.position = parent.position - posShadow;
    }
}
