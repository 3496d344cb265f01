using UnityEngine;
using UnityEngine.Events;

public class Game36Role : MonoBehaviour {

    public UnityEvent eventSuccess;
    public UnityEvent eventFailed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter2D (Collision2D other)
    {
        // Matches exact object names. Colliding with anything else is ignored.
        if (other.gameObject.name.Equals("ImageTarget"))
        {
            eventSuccess.Invoke();
        }else if (other.gameObject.name.Equals("map"))
        {
            eventFailed.Invoke();
        }
    }
}
