using System;
using System.Globalization;

public class DateUtil
{
    public static DateTime GetNow()
    {
        return DateTime.Now;
    }

    /// <summary>
    /// Today's local date as "yyyy-MM-dd".
    /// </summary>
    public static string GetTodayDate()
    {
        return GetNow().ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    public static DateTime DateStringToDateTime(string date)
    {
        return DateTime.Parse(date, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Whole calendar days from one date to the other (negative when to is earlier).
    /// </summary>
    public static int DateDiff(DateTime from, DateTime to)
    {
        return (to.Date - from.Date).Days;
    }
}
