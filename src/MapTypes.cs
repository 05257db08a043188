using System.Collections.Generic;

/// <summary>
/// Colour kinds of the map preview; the value indexes TileMapRenderer's colour array.
/// </summary>
internal enum ColorKind
{
    Rough,
    Clear,
    Water,
    Road,
    Rock,
    Tree,
    River,
    Wall,
    Beach,
    Ore,
    Gems
}

/// <summary>
/// What the map file says of one cell.
/// </summary>
internal struct MapCell
{
    public ushort Template;

    public byte Icon;

    /// <summary>
    /// 255 means no overlay.
    /// </summary>
    public byte Overlay;

    /// <summary>
    /// Waypoint number + 1, so 0 means none.
    /// </summary>
    public int Waypoint;

    /// <summary>
    /// Name of the terrain object in the cell, or null.
    /// </summary>
    public string Terrain;
}

/// <summary>
/// A start position shown on the preview.
/// </summary>
internal struct Marker
{
    public bool Present;

    public int Row;

    public int Column;
}

/// <summary>
/// Name-to-index tables, built on first use and shared by every renderer.
/// </summary>
internal static class LookupCaches
{
    public static Dictionary<string, int> TheatreIndices;

    public static Dictionary<string, int> ColorKindIndices;
}
