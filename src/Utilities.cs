/*
 * Returns fractional elapsed seconds, negative for times before that epoch.
 */
using System;

public static class Utilities
{
    /// <summary>
    /// Seconds since 1970-01-01.
    /// </summary>
    public static double TotalSeconds(DateTime time)
    {
        return (time - new DateTime(1970, 1, 1)).TotalSeconds;
    }
}
