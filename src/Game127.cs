/*
 * Releasing the pipe outside a fixed world rectangle sets isDragOut for good. Clicking the pipe
 * wins only after that, and any other click shows an error.
 */
using UnityEngine;

public class Game127 : GameBase
{
    public GameObject waterPipeObj;
    private bool isDragOut;

    public void ButtonClick(GameObject obj)
    {
        if (obj == waterPipeObj && isDragOut)
        {
            ShowWin(gameObject, 0.8f);
        }
        else
        {
            ShowError(obj);
        }
    }

    public void OnPointUpLine(GameObject obj)
    {
        Vector3 pos = obj.transform.position;
        // The pipe is outside once it passes any one edge; x = 0 exceeds -1.
        if (pos.x > -1f || pos.x < -3.3f || pos.y > 2.4f || pos.y < -2.3f)
        {
            isDragOut = true;
        }
    }
}
