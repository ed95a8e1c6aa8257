/*
 * Spins the object about z by speedRotate degrees every frame.
 */
using UnityEngine;

public class RotateThisObj : MonoBehaviour
{
    [SerializeField] private float speedRotate = 0.01f;

    void Update()
    {
        this.transform.localEulerAngles += new Vector3(0, 0, speedRotate);
    }
}
