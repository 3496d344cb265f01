using UnityEngine;

public class Game34 : GameBase
{

	
	// Update is called once per frame
	void Update () {
        // Checked every frame. It wins once the device is tilted far enough that acceleration.x
        // exceeds 0.9, and only while bWin is false.
        if (!bWin && Input.acceleration.x > 0.9)
        {
            ShowWin(gameObject, 0.8f);
        }
	}
}
