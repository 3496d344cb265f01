/*
 * Checks a drop answer. OnDropAnswer marks the win and slides the object to transTarget.
 * OnPointUpline shows an error 0.2 seconds later unless the answer has been dropped.
 */
using UnityEngine;

public class Game43 : GameBase
{
    public Transform transTarget;

    private bool hasWin = false;

    public void OnPointUpline(GameObject obj)
    {
        LeanTween.delayedCall(0.2f, () =>
        {
            if (hasWin) return;

            ShowError(obj);
        });
    }

    public void OnDropAnswer(GameObject obj)
    {
        hasWin = true;
        LeanTween.move(obj, transTarget.position, 0.2f).setOnComplete(() =>
        {
            ShowWin(obj, 0.8f);
        });
    }
}
