using System;
using System.Diagnostics;

/// <summary>
/// How StringResolver was first reached; one flag is set by its type initializer.
/// </summary>
[Flags]
internal enum OriginFlags
{
    Reflection = 1,
    Unknown = 2,
    External = 4,
    Internal = 8
}

internal static class ClockSource
{
    /// <summary>
    /// The tick count of the high-resolution clock.
    /// </summary>
    public static long GetTimestamp()
    {
        return Stopwatch.GetTimestamp();
    }
}
