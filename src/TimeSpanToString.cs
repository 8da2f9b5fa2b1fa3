/*
 * Wraps a timestamp and shows its age relative to the current time, recomputed on each call.
 * Equality and ordering use the stored timestamp.
 */
using System;

public class TimeSpanToString : IComparable
{
    public DateTime dt;

    public TimeSpan Diff
    {
        get
        {
            return (DateTime.Now - dt);
        }
    }

    public TimeSpanToString(DateTime dt)
    {
        this.dt = dt;
    }

    public override string ToString()
    {
        // A future timestamp is shown in full. F0 rounds, so 59.6 seconds prints as 60s.
        if (Diff.TotalSeconds < 0)
        {
            return dt.ToString();
        }

        if (Diff.TotalSeconds < 60)
            return $"{Diff.TotalSeconds:F0}s";

        if (Diff.TotalMinutes < 60)
            return $"{Diff.TotalMinutes:F0}m";

        if (Diff.TotalHours < 24)
            return $"{Diff.TotalHours:F0}h ({dt})";

        // Between 24 and 48 hours, the output is the fixed label followed by the short time.
        if (Diff.TotalHours < 48)
            return $"Wczoraj {dt.ToShortTimeString()}";


        return dt.ToString();
    }

    public override bool Equals(object obj)
    {
        if (obj is TimeSpanToString)
        {
            return ((TimeSpanToString)obj).dt.Equals(this.dt);
        }
        return base.Equals(obj);
    }

    public int CompareTo(object obj)
    {
        if (obj is TimeSpanToString)
        {
            return dt.CompareTo(((TimeSpanToString)obj).dt);
        }
        // Any other object, null included, is rejected.
        throw new ArgumentException();
    }
}
