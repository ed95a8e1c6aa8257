/*
 * Keeps shadow at parent's position minus posShadow on every frame.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {

    [SerializeField] private Transform parent, shadow;
    [SerializeField] private Vector3 posShadow;
    
    void Update()
    {
        shadow.position = parent.position - posShadow;
    }
}
