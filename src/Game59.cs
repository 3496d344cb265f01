/*
 * Wins on a shake. Each frame compares acceleration y with the previous frame's reading, and a
 * rise greater than distance vibrates the device, wins and swaps the awake object for the sleeping
 * one. Example: -0.2 to 0.5 with distance 0.5 gives 0.7, which wins.
 */
using UnityEngine;

public class Game59 : GameBase
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private float old_y;
    private float new_y;
    private float currentDistance;

    public float distance;
    // Update is called once per frame
    void Update()
    {
        if (!bWin)
        {
            new_y = Input.acceleration.y;
            // old_y starts at 0, so the first frame measures against 0.
            currentDistance = new_y - old_y;

            old_y = new_y;
            if(currentDistance >distance )
            {
                Handheld.Vibrate();
                ShowWin(this.gameObject,0.8f,true);
                objWakup.SetActive(false);
                objSleep.SetActive(true);
            }
        }
    }

    /// <summary>
    /// A released drag piece goes back to its start and counts as an error.
    /// </summary>
    public void OnPointUp(DragCom dragCom) {
        dragCom.RevertPos();
        ShowError(dragCom.gameObject);
    }

    public GameObject objSleep;
    public GameObject objWakup;
}
