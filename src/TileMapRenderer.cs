/*
 * Builds a 128×128 overview bitmap from a map document read through IniDocument. The constructor
 * reads the map bounds and a theatre name, picks one of eight static theatre documents and loads
 * per-kind colors from it. It then decodes two base64 packed sections into per-cell template, icon
 * and overlay values, and applies section entries that set each cell's Waypoint and Terrain.
 * RenderMap colors each in-bounds cell, scales the image with nearest-neighbor sampling and draws
 * sprites for waypoints 0–7. InitializeAssets must run before any constructor, because
 * SelectTheatre and LoadColors read the static theatre fields.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;

internal sealed class TileMapRenderer
{
    private IniDocument map;

    private IniDocument theatre;

    /// <summary>
    /// Shared by all instances and filled by InitializeAssets; the instance field theatre refers to
    /// one of them.
    /// </summary>
    private static IniDocument theatre1;

    private static IniDocument theatre2;

    private static IniDocument theatre3;

    private static IniDocument theatre4;

    private static IniDocument theatre5;

    private static IniDocument theatre6;

    private static IniDocument theatre7;

    private static IniDocument theatre8;

    /// <summary>
    /// Set only for the eighth theatre name; RenderMap then draws cells with template 329 in black.
    /// </summary>
    private bool useBlackVoid;

    /// <summary>
    /// Indexed [x, y], while the packed data is row-major, so the flat index is y * 128 + x.
    /// </summary>
    private MapCell[,] cells = new MapCell[128, 128];

    private Color transparentColor = default(Color);

    /// <summary>
    /// Indexed by ColorKind; kinds that the theatre gives no color keep default(Color).
    /// </summary>
    private Color[] colors = new Color[20];

    /// <summary>
    /// Slot n holds waypoint n; only waypoints 0–7 get a marker.
    /// </summary>
    private Marker[] markers = new Marker[8];

    /// <summary>
    /// All four bounds stay -1 when the map lacks the key, and IsOutside then treats every cell as
    /// outside.
    /// </summary>
    private int mapWidth = -1;

    private int mapHeight = -1;

    private int mapY = -1;

    private int mapX = -1;

    private static bool assetsInitialized = false;

    private static Bitmap[] markerImages = new Bitmap[8];

    public TileMapRenderer(string path)
    {
        map = new IniDocument(path);
        mapHeight = map.GetValue(StringResolver.ResolveString(386735274), StringResolver.ResolveString(386735216), -1);
        mapWidth = map.GetValue(StringResolver.ResolveString(386735274), StringResolver.ResolveString(386735131), -1);
        mapX = map.GetValue(StringResolver.ResolveString(386735274), StringResolver.ResolveString(386735147), -1);
        mapY = map.GetValue(StringResolver.ResolveString(386735274), StringResolver.ResolveString(386735123), -1);
        SelectTheatre();
        LoadColors();
        // Flat row-major buffer covering all 16384 cells.
        MapCell[] data = new MapCell[16384];
        // This section holds up to 16384 16-bit template values, followed by up to 16384 icon
        // bytes. The second loop continues on the same cursor from where the first stopped.
        MemoryStream templateStream = ReadPackedSection(StringResolver.ResolveString(386735446));
        ByteCursor templateCursor = new ByteCursor(templateStream.GetBuffer());
        int index = 0;
        while (!templateCursor.IsAtEnd())
        {
            data[index].Template = templateCursor.ReadUInt16();
            index++;
            if (index == 16384)
            {
                break;
            }
        }
        index = 0;
        while (!templateCursor.IsAtEnd())
        {
            data[index].Icon = templateCursor.ReadByte();
            index++;
            if (index == 16384)
            {
                break;
            }
        }
        // One overlay byte per cell.
        MemoryStream overlayStream = ReadPackedSection(StringResolver.ResolveString(386732551));
        ByteCursor overlayCursor = new ByteCursor(overlayStream.GetBuffer());
        index = 0;
        while (!overlayCursor.IsAtEnd())
        {
            data[index].Overlay = overlayCursor.ReadByte();
            index++;
            if (index == 16384)
            {
                break;
            }
        }
        Dictionary<string, string> waypoints;
        if ((waypoints = map.GetSection(StringResolver.ResolveString(386735600))) != null)
        {
            foreach (KeyValuePair<string, string> entry in waypoints)
            {
                int number = int.Parse(entry.Key);
                int cell = int.Parse(entry.Value);
                // Stored plus one so that zero means no waypoint. A cell outside 0–16383 throws,
                // and if two waypoints share a cell the later one wins.
                data[cell].Waypoint = number + 1;
            }
        }
        Dictionary<string, string> terrain = map.GetSection(StringResolver.ResolveString(386730915));
        if (terrain != null)
        {
            foreach (KeyValuePair<string, string> entry in terrain)
            {
                int cell = int.Parse(entry.Key);
                data[cell].Terrain = entry.Value;
            }
        }
        for (int y = 0; y < 128; y++)
        {
            for (int x = 0; x < 128; x++)
            {
                int cellIndex = y * 128 + x;
                cells[x, y] = data[cellIndex];
                // Subtracting one recovers the waypoint number; each marker records its row and
                // column.
                int marker = data[cellIndex].Waypoint - 1;
                if (marker >= 0 && marker < 8)
                {
                    markers[marker].Present = true;
                    markers[marker].Row = y;
                    markers[marker].Column = x;
                }
            }
        }
    }

    /// <summary>
    /// Runs its body only once per process. It loads eight marker sprites and eight theatre
    /// documents, each built from a path under Program.AppDirectory plus embedded sprite data.
    /// </summary>
    public static void InitializeAssets()
    {
        if (assetsInitialized)
        {
            return;
        }
        assetsInitialized = true;
        markerImages[0] = Sprites.Marker1();
        markerImages[1] = Sprites.Marker2();
        markerImages[2] = Sprites.Marker3();
        markerImages[3] = Sprites.Marker4();
        markerImages[4] = Sprites.Marker5();
        markerImages[5] = Sprites.Marker6();
        markerImages[6] = Sprites.Marker7();
        markerImages[7] = Sprites.Marker8();
        theatre1 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386730897), Sprites.Theatre1());
        theatre2 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386730893), Sprites.Theatre2());
        theatre3 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386731004), Sprites.Theatre3());
        theatre5 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386730989), Sprites.Theatre5());
        theatre4 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386730974), Sprites.Theatre4());
        theatre6 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386730953), Sprites.Theatre6());
        theatre7 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386730810), Sprites.Theatre7());
        theatre8 = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386730795), Sprites.Theatre8());
    }

    /// <summary>
    /// Upper-cases the map's theatre value and looks it up in a dictionary that is built lazily and
    /// shared. Index 2 selects theatre4 and index 3 selects theatre3, index 7 also turns on
    /// useBlackVoid, and unknown names fall back to theatre1.
    /// </summary>
    private void SelectTheatre()
    {
        string name = map.GetValue(StringResolver.ResolveString(386735274), StringResolver.ResolveString(386735260), StringResolver.ResolveString(386730778)).ToUpper();
        if (name != null)
        {
            if (LookupCaches.TheatreIndices == null)
            {
                Dictionary<string, int> indices = new Dictionary<string, int>(8);
                indices.Add(StringResolver.ResolveString(386735234), 0);
                indices.Add(StringResolver.ResolveString(386735346), 1);
                indices.Add(StringResolver.ResolveString(386735333), 2);
                indices.Add(StringResolver.ResolveString(386735316), 3);
                indices.Add(StringResolver.ResolveString(386735321), 4);
                indices.Add(StringResolver.ResolveString(386735310), 5);
                indices.Add(StringResolver.ResolveString(386735155), 6);
                indices.Add(StringResolver.ResolveString(386735136), 7);
                LookupCaches.TheatreIndices = indices;
            }
            int index;
            if (LookupCaches.TheatreIndices.TryGetValue(name, out index))
            {
                switch (index)
                {
                    case 0:
                        theatre = theatre1;
                        return;
                    case 1:
                        theatre = theatre2;
                        return;
                    case 2:
                        theatre = theatre4;
                        return;
                    case 3:
                        theatre = theatre3;
                        return;
                    case 4:
                        theatre = theatre5;
                        return;
                    case 5:
                        theatre = theatre6;
                        return;
                    case 6:
                        theatre = theatre7;
                        return;
                    case 7:
                        theatre = theatre8;
                        useBlackVoid = true;
                        return;
                }
            }
        }
        theatre = theatre1;
    }

    /// <summary>
    /// Each entry's value names a theatre section whose color key holds "r,g,b", so "34,139,34"
    /// becomes Color.FromArgb(34, 139, 34). The color is stored at ParseColorKind of the same
    /// value, and unknown names overwrite Clear. Non-numeric parts or fewer than three parts throw.
    /// </summary>
    private void LoadColors()
    {
        Dictionary<string, string> section = theatre.GetSection(StringResolver.ResolveString(386730915));
        foreach (KeyValuePair<string, string> entry in section)
        {
            string value = theatre.GetValue(entry.Value, StringResolver.ResolveString(386730762), StringResolver.ResolveString(386730878));
            string[] parts = value.Split(new char[] { ',' });
            int red = int.Parse(parts[0]);
            int green = int.Parse(parts[1]);
            int blue = int.Parse(parts[2]);
            colors[(int)ParseColorKind(entry.Value)] = Color.FromArgb(red, green, blue);
        }
    }

    /// <summary>
    /// Bounds are half-open: mapX = 10 with mapWidth = 20 covers x from 10 to 29.
    /// </summary>
    private bool IsOutside(int x, int y)
    {
        if (mapX > x || x >= mapX + mapWidth)
        {
            return true;
        }
        if (mapY > y || y >= mapY + mapHeight)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A kind beyond the array yields transparentColor.
    /// </summary>
    private Color GetColor(ColorKind kind)
    {
        if ((int)kind < colors.Length)
        {
            return colors[(int)kind];
        }
        return transparentColor;
    }

    /// <summary>
    /// Priority per cell is: a terrain object, then an overlay other than 255, then the black-void
    /// template, then the theatre's template/icon kind. Out-of-bounds pixels are never set. The
    /// returned bitmap is 128 * scale square, markers are drawn after scaling at their native size,
    /// and the caller owns and must dispose the result.
    /// </summary>
    public Bitmap RenderMap(int scale)
    {
        Bitmap image = new Bitmap(128, 128);
        image.MakeTransparent(transparentColor);
        for (int y = 0; y < 128; y++)
        {
            for (int x = 0; x < 128; x++)
            {
                if (!IsOutside(x, y))
                {
                    Color color = default(Color);
                    MapCell cell = cells[x, y];
                    if (cell.Terrain != null)
                    {
                        color = GetColor(ColorKind.Tree);
                    }
                    else if (cell.Overlay != 255)
                    {
                        // Overlays 5–8 draw as Ore, 9–12 as Gems, and any other value as gray.
                        switch (cell.Overlay)
                        {
                            case 5:
                            case 6:
                            case 7:
                            case 8:
                                color = GetColor(ColorKind.Ore);
                                break;
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                color = GetColor(ColorKind.Gems);
                                break;
                            default:
                                color = Color.Gray;
                                break;
                        }
                    }
                    else if (useBlackVoid && cell.Template == 329)
                    {
                        color = Color.Black;
                    }
                    else
                    {
                        ColorKind kind = GetTerrainKind(cell.Template, cell.Icon);
                        color = GetColor(kind);
                    }
                    image.SetPixel(x, y, color);
                }
            }
        }
        Bitmap result = new Bitmap(image.Width * scale, image.Height * scale);
        Graphics graphics = Graphics.FromImage(result);
        graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
        // Together with nearest-neighbor sampling, Half offset makes each cell a clean scale×scale
        // block with no half-pixel shift.
        graphics.PixelOffsetMode = PixelOffsetMode.Half;
        graphics.DrawImage(image, 0, 0, result.Width, result.Height);
        image.Dispose();
        DrawMarkers(graphics, scale);
        graphics.Dispose();
        return result;
    }

    private void DrawMarkers(Graphics graphics, int scale)
    {
        for (int number = 1; number < 9; number++)
        {
            DrawMarker(graphics, number, scale);
        }
    }

    /// <summary>
    /// Half sizes are measured in cells with integer division. A 24-px-wide sprite at scale 3 gives
    /// halfWidth 4, so its left edge sits 12 px left of the cell's corner, which centers the sprite
    /// on that corner; drawing is unscaled and clipped.
    /// </summary>
    private void DrawMarker(Graphics graphics, int number, int scale)
    {
        Marker marker = markers[number - 1];
        if (!marker.Present)
        {
            return;
        }
        Bitmap image = markerImages[number - 1];
        int halfHeight = image.Height / (2 * scale);
        int halfWidth = image.Width / (2 * scale);
        graphics.DrawImageUnscaledAndClipped(image, new Rectangle(new Point((marker.Column - halfWidth) * scale, (marker.Row - halfHeight) * scale), new Size(image.Width, image.Height)));
        graphics.Flush();
    }

    /// <summary>
    /// Joins the section's values in enumeration order and base64-decodes them. It then reads
    /// chunks, each a 32-bit length with bit 29 cleared followed by compressed bytes, and
    /// decompresses each into a new 8192-byte block. The result's length is always a multiple of
    /// 8192, and the stream is returned at position 0.
    /// </summary>
    private MemoryStream ReadPackedSection(string sectionName)
    {
        Dictionary<string, string> section = map.GetSection(sectionName);
        StringBuilder builder = new StringBuilder();
        foreach (KeyValuePair<string, string> entry in section)
        {
            builder.Append(entry.Value);
        }
        string encoded = builder.ToString();
        byte[] packed = System.Convert.FromBase64String(encoded);
        List<byte[]> chunks = new List<byte[]>();
        BinaryReader reader = new BinaryReader(new MemoryStream(packed));
        try
        {
            while (true)
            {
                uint chunkLength = reader.ReadUInt32() & 0xDFFFFFFFu;
                byte[] chunk = new byte[8192];
                byte[] compressed = reader.ReadBytes((int)chunkLength);
                Decompressor.Decompress(compressed, chunk);
                chunks.Add(chunk);
            }
        }
        catch (EndOfStreamException)
        {
        }
        MemoryStream result = new MemoryStream();
        foreach (byte[] chunk in chunks)
        {
            result.Write(chunk, 0, chunk.Length);
        }
        result.Position = 0;
        return result;
    }

    /// <summary>
    /// Template 65535 maps straight to Clear. Otherwise the section named by the template number is
    /// read at the key named by the icon number, so template 12 with icon 3 reads key "3" in
    /// section "12".
    /// </summary>
    private ColorKind GetTerrainKind(int template, int icon)
    {
        if (template == 65535)
        {
            return ColorKind.Clear;
        }
        string templateKey = template.ToString();
        string iconKey = icon.ToString();
        string value = theatre.GetValue(templateKey, iconKey, StringResolver.ResolveString(386730860));
        return ParseColorKind(value);
    }

    /// <summary>
    /// Maps names to ColorKind through a lazily built dictionary that uses the default
    /// case-sensitive comparer. Null and unknown names give Clear.
    /// </summary>
    private ColorKind ParseColorKind(string name)
    {
        if (name != null)
        {
            if (LookupCaches.ColorKindIndices == null)
            {
                Dictionary<string, int> indices = new Dictionary<string, int>(11);
                indices.Add(StringResolver.ResolveString(386730832), 0);
                indices.Add(StringResolver.ResolveString(386730860), 1);
                indices.Add(StringResolver.ResolveString(386730820), 2);
                indices.Add(StringResolver.ResolveString(386730824), 3);
                indices.Add(StringResolver.ResolveString(386730163), 4);
                indices.Add(StringResolver.ResolveString(386730150), 5);
                indices.Add(StringResolver.ResolveString(386730153), 6);
                indices.Add(StringResolver.ResolveString(386730141), 7);
                indices.Add(StringResolver.ResolveString(386730112), 8);
                indices.Add(StringResolver.ResolveString(386730228), 9);
                indices.Add(StringResolver.ResolveString(386730238), 10);
                LookupCaches.ColorKindIndices = indices;
            }
            int index;
            if (LookupCaches.ColorKindIndices.TryGetValue(name, out index))
            {
                switch (index)
                {
                    case 0:
                        return ColorKind.Rough;
                    case 1:
                        return ColorKind.Clear;
                    case 2:
                        return ColorKind.Water;
                    case 3:
                        return ColorKind.Road;
                    case 4:
                        return ColorKind.Rock;
                    case 5:
                        return ColorKind.Tree;
                    case 6:
                        return ColorKind.River;
                    case 7:
                        return ColorKind.Wall;
                    case 8:
                        return ColorKind.Beach;
                    case 9:
                        return ColorKind.Ore;
                    case 10:
                        return ColorKind.Gems;
                }
            }
        }
        return ColorKind.Clear;
    }
}
