/*
 * Sweeps a scrollbar's value back and forth each frame, taking about 10 seconds per pass from 0 to
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollbarAnimation : MonoBehaviour
{
    public Scrollbar mScrollbar;

    private bool bAdd = true;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        AutoScroll();
    }

    void AutoScroll()
    {
        if (mScrollbar)
        {
            float value = mScrollbar.value;
            
            if (bAdd)
            {
                float add = value + Time.deltaTime / 10;
                mScrollbar.value = add;

                // The check uses the computed value rather than the scrollbar's clamped one, so
                // passing 1 flips the direction.
                if (add > 1.0f)
                {
                    bAdd = false;
                }
            }
            else
            {
                float reduce = value - Time.deltaTime / 10;
                mScrollbar.value = reduce;
                // Likewise, going below 0 turns the sweep upward again.
                if (reduce < 0)
                {
                    bAdd = true;
                }
            }
        }
    }
}
