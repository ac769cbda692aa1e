using System;
using System.Globalization;

/// <summary>
/// A ranked season from the login data: its number, name and dates.
/// </summary>
public class Season
{
    #region Properties

    public string Name = string.Empty;
    public int Number = -1;
    public DateTime StartDate;
    public DateTime EndDate;

    #endregion


    #region Methods

    /// <summary>
    /// Reads a server date ("2018-03-01T00:00:00.000Z" or any invariant date text) as UTC. Text
    /// that is no date gives DateTime.MinValue.
    /// </summary>
    public static DateTime ParseStringToDate(string date_)
    {
        DateTime result_;
        if (DateTime.TryParse(date_, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out result_))
        {
            return result_;
        }
        RWDebug.LogError("Season.ParseStringToDate: not a date: " + date_);
        return DateTime.MinValue;
    }

    public static int CompareSeasonByNumber(Season a_, Season b_)
    {
        if (a_ == null && b_ == null) return 0;
        if (a_ == null) return -1;
        if (b_ == null) return 1;
        return a_.Number.CompareTo(b_.Number);
    }

    #endregion
}
