using System;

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
