/*
 * Runs a seven-day sign-in stored in PlayerPrefs, where signNum counts the days signed and
 * signData holds the last sign-in time. Each enable first clears a lapsed or finished streak. It
 * then hides the sign button if the player already signed today and paints the day items. Signing
 * through a reward video grants arrayDayReard[signNum], saves the new count and time, and re-runs
 * OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class UIPanelTask : MonoBehaviour
{
    /// <summary>
    /// Energy granted per sign-in day, indexed by the count of days already signed.
    /// </summary>
    public int[] arrayDayReard = new int[] { 1,1,1,2,2,2,3 };
    int signNum;
    DateTime today;
    DateTime signData;
    bool isRewardTake;

    public Button btnSign;
    public UIPanelTaskSignItem[] itemArraySevenDays;

    public int GetSignNum()
    {
        if (PlayerPrefs.HasKey("signNum"))
        {
            return PlayerPrefs.GetInt("signNum");
        }
        return 0;
    }

    public void SetSignNum(int num)
    {
        PlayerPrefs.SetInt("signNum", num);
    }

    public string GetSignData()
    {
        if (PlayerPrefs.HasKey("signData"))
        {
            return PlayerPrefs.GetString("signData");
        }
        // With no saved time, MinValue makes NeedClean see a huge gap, and IsOneDay cannot match
        // today.
        return DateTime.MinValue.ToString();
    }

    public void SetSignData(DateTime data)
    {
        // The time is written with DateTime.ToString and read back with DateTime.Parse, both under
        // the current culture.
        PlayerPrefs.SetString("signData", data.ToString());
    }

    private void OnEnable()
    {
        // Cleaning runs before the count and date are read, so a lapsed streak does not show.
        CheckNeedClean();
        today = System.DateTime.Now;
        signNum = GetSignNum();
        signData = DateTime.Parse(GetSignData());

        if (IsOneDay(signData, today))
        {
            btnSign.gameObject.SetActive(false);
        }
        else
        {
            btnSign.gameObject.SetActive(true);
        }

        InitData();

        ADManager.ShowBanner();
    }

    private void OnDisable()
    {
        ADManager.HideBanner();
    }

    private void CheckNeedClean()
    {
        if (NeedClean())
        {
           
            PlayerPrefs.DeleteKey("signNum");
            PlayerPrefs.DeleteKey("signData");
        }
        signNum = GetSignNum();
    }

    void Start()
    {

    }

    public void ClickGetRewordOnce()
    {
        ADManager.ShowRewardVideo("", 0, "", (i, s) =>
        {
            UserData.AddEnergy(1);
            OnEnable();
        });
    }

    public void OnBtnGetRewordClick()
    {
        ADManager.ShowRewardVideo("", 0, "", (i, s) =>
        {
            // signNum is below 7 here: the button is hidden on the seventh day and NeedClean clears
            // the count at 7 when the panel is enabled on a later day.
            UserData.AddEnergy(arrayDayReard[signNum]);

            // For example, signNum 3 grants arrayDayReard[3], which is 2 energy, and then becomes
            // 4; saving today hides the button on refresh.
            signNum += 1;
            signData = today;

            SetSignData(signData);
            SetSignNum(signNum);

            OnEnable();
        });
    }

    public void ClickClose()
    {
        this.gameObject.SetActive(false);
    }


    private bool IsOneDay(DateTime t1, DateTime t2)
    {
        return t1.Year == t2.Year && t1.Month == t2.Month && t1.Day == t2.Day;
    }

    /// <summary>
    /// Resets after 7 sign-ins once that day is over, or when more than one whole day has passed;
    /// 47 hours since signing gives Days 1 and keeps the streak.
    /// </summary>
    bool NeedClean()
    {
        TimeSpan timeDiffNow = new TimeSpan(DateTime.Now.Ticks);
        TimeSpan timeDiffSign = new TimeSpan(DateTime.Parse(GetSignData()).Ticks);
        // Duration makes the gap absolute, so a clock moved back still counts as time passed.
        TimeSpan result = timeDiffNow.Subtract(timeDiffSign).Duration();

        signNum = GetSignNum();
        // && binds tighter than ||, so this reads as (seven signed and not today) or a gap of two
        // or more whole days.
        if (signNum >= 7 && !IsOneDay(DateTime.Parse(GetSignData()), DateTime.Now) || result.Days > 1)
        {
            return true;
        }

        return false;
    }

    void InitData()
    {
        for (int index = 0; index < arrayDayReard.Length; index++)
        {
            // With signNum 3, items 0 to 2 show signed and items 3 to 6 show unsigned.
            if (signNum < index + 1)
            {
                itemArraySevenDays[index].SetState(0);
            }
            else
            {
                itemArraySevenDays[index].SetState(1);
            }
        }
    }
}
