/*
 * Lamp puzzle: after Start, Update lights the lamps one after another. Stop wins only if it lands
 * while the lamp at index 2 is lit.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game117 : GameBase
{
    public Button startBtn, stopBtn;
    public float time = 1000f;
    public Sprite[] lightSpr;
    public Image[] image;
    private bool isStart;
    private int currentIndex;
    private float m_timer=0;
	void Update ()
	{
		if (isStart)
		{
			// The timer counts milliseconds to match time.
			m_timer += Time.deltaTime * 1000f;
			if (m_timer >= time)
			{
				Run();
				m_timer=0;
			}
		}
	}

	void Run()
	{ 
		for (int i = 0; i < image.Length; i++)
		{
			if (i==currentIndex)
				image[currentIndex].sprite = lightSpr[1];
			else
				image[i].sprite = lightSpr[0];
		}
		currentIndex+=1;
		// After the last lamp, one tick lights none, then the index wraps to 0.
		if (currentIndex>image.Length)
		{
			currentIndex=0;
			return;
		}

		// Lamp 0 stays lit for 500 ms and the others for 1000 ms.
		if (currentIndex==1)
		{
			time=500;
		}
		else
		{
			time=1000;
		}
	}


    public void StartClick()
    {
        isStart = true;
        startBtn.gameObject.SetActive(false);
        stopBtn.gameObject.SetActive(true);
    }

    public void StopClick()
    {
        isStart = false;
        startBtn.gameObject.SetActive(true);
        stopBtn.gameObject.SetActive(false);
        CheckGame();
    }

    void CheckGame()
    {
        // currentIndex is one past the lit lamp, so 3 means lamp 2.
        if (currentIndex==3)
        {
            ShowWin(gameObject, 0.8f);
        }
    }
}
