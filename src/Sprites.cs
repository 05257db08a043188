// Placeholder for the program's resources. The start-position marker art is missing, so each
// marker is a blank 24 by 24 bitmap. The theatre colour tables and the editor's shipped defaults
// name their sections and keys with hidden strings, so their text cannot be written here: each
// returns empty INI text.
using System.Drawing;

internal static class Sprites
{
    private static Bitmap BlankMarker()
    {
        return new Bitmap(24, 24);
    }

    public static Bitmap Marker1() { return BlankMarker(); }
    public static Bitmap Marker2() { return BlankMarker(); }
    public static Bitmap Marker3() { return BlankMarker(); }
    public static Bitmap Marker4() { return BlankMarker(); }
    public static Bitmap Marker5() { return BlankMarker(); }
    public static Bitmap Marker6() { return BlankMarker(); }
    public static Bitmap Marker7() { return BlankMarker(); }
    public static Bitmap Marker8() { return BlankMarker(); }

    public static string Theatre1() { return string.Empty; }
    public static string Theatre2() { return string.Empty; }
    public static string Theatre3() { return string.Empty; }
    public static string Theatre4() { return string.Empty; }
    public static string Theatre5() { return string.Empty; }
    public static string Theatre6() { return string.Empty; }
    public static string Theatre7() { return string.Empty; }
    public static string Theatre8() { return string.Empty; }

    /// <summary>
    /// The editor's shipped defaults, as INI text.
    /// </summary>
    public static string GetDefaultConfig() { return string.Empty; }
}
