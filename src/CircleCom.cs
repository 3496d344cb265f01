using UnityEngine;

public class CircleCom : MonoBehaviour
{
    Vector3 localV3Pos;
    void Awake()
    {
        // Captured in Awake, before any Start can move it, so ResetState returns the object to its
        // position as placed in the scene.
        localV3Pos = transform.localPosition;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetState()
    {
        transform.localPosition = localV3Pos;
    }
}
