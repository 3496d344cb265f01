/*
 * Spins the object about its local z axis at speed degrees per second.
 */
using UnityEngine;

public class FeiBa : MonoBehaviour
{
    public float speed = 20f;

    void Start()
    {
    }

    void Update()
    {
        transform.Rotate(Vector3.forward * speed * Time.deltaTime, Space.Self);
    }
}
