/*
 * Spins its object about the local Z axis at RotatorSpeed degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public float RotatorSpeed;
    void Update()
    {
        transform.Rotate(0, 0, RotatorSpeed * Time.deltaTime);
    }
}
