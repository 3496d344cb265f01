using UnityEngine;
using UnityEngine.Events;

public class Game241Hit : MonoBehaviour {

    public UnityEvent eventHit;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Any 2D collision fires the event. The other object is not checked.
    /// </summary>
    void OnCollisionEnter2D (Collision2D other)
    {
        eventHit.Invoke();
    }
}
