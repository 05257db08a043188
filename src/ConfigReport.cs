using System.Collections.Generic;
using System;
using System.IO;
using System.Text;

/// <summary>
/// Class to read basic information from an editor file.
/// </summary>
public sealed class ConfigReport
{
    #region Constructor

    /// <summary>
    /// Construct and read data from a file path.
    /// </summary>
    /// <param name="path">Path to an edit file.</param>
    public ConfigReport(string path)
    {
        // Save the path for any more reading.
        this.path = path;
        // Process and return
        Process();
    }
    #endregion

    #region Methods

    /// <summary>
    /// Process the file and look for changes.
    /// </summary>
    private void Process()
    {
        // Load the new file to test.
        IniDocument editorFile = new IniDocument(path, IniDocument.GetDefaultEncoding());
        // List of sections in the distributed file.
        List<string> sections = DefaultFile.GetSectionKeys();
        List<string> keys;
        List<string> spawnKeys;
        string defaultValue;
        string editedValue;
        if (sections != null)
        {
            foreach (string section in sections)
            {
                // Pass one walks only keys that exist in the shipped defaults. Keys present only
                // in the edited file are left to pass two.
                keys = DefaultFile.GetKeys(section);
                if (keys != null)
                {
                    foreach (string key in keys)
                    {
                        // Only the first space-separated word is compared, so "12 a" and "12 b"
                        // count as equal. A missing default gives an empty string.
                        defaultValue = DefaultFile.GetString(section, key, string.Empty).Split(' ')[0];
                        // A key missing from the edited file falls back to the default and so
                        // never counts as a change.
                        editedValue = editorFile.GetString(section, key, defaultValue).Split(' ')[0];
                        // Values are compared without regard to case.
                        if (editedValue.ToLower() !=  defaultValue.ToLower())
                        {
                            // Only the PatchKeys of this one ignored section set
                            // HasIssues; its other keys are still listed. These lists are checked
                            // against lowercased names, so entries only match when stored in
                            // lowercase.
                            if (section.ToLower() == StringResolver.ResolveString(386733110) && PatchKeys.Contains(key.ToLower()))
                            {
                                HasIssues = true;
                            }
                            else if (!IgnoredSections.Contains(section.ToLower()))
                            {
                                // Any section outside the ignore list counts, whatever key
                                // changed.
                                HasIssues = true;
                            }
                            // Every difference is listed, whether or not it set HasIssues.
                            // Arguments go in this order: key, section, default, edited.
                            Messages.Add(string.Format(DifferenceFormat, key, section, defaultValue, editedValue));
                        }
                    }
                }
            }
        }
        // Check for terrain changes that are completly new.
        sections = editorFile.GetSectionKeys();
        // Pass two walks the sections of the edited file itself.
        if(sections != null)
        {
            foreach(string section in sections)
            {
                // Check if it is a terrain reader header.
                if(TerrainHeaders.Contains(section.ToLower()))
                {
                    // Any key in a known terrain section counts, whether or not the defaults hold
                    // the same key.
                    keys = editorFile.GetKeys(section);
                    if(keys != null)
                    {
                        int size = keys.Count;
                        // An empty section adds no message and leaves HasIssues unchanged.
                        if (size >= 1)
                        {
                            // Always a change.
                            HasIssues = true;
                            // Arguments: key count, then section name.
                            Messages.Add(string.Format(TerrainCountFormat, size, section));
                        }
                    }
                }
                else if(TerrainSpawnHeaders.Contains(section.ToLower()))
                {
                    // A section found in both lists is only counted under TerrainHeaders, because
                    // that check runs first.
                    spawnKeys = editorFile.GetKeys(section);
                    if(spawnKeys != null)
                    {
                        int size = spawnKeys.Count;
                        if (size >= 1)
                        {
                            HasIssues = true;
                            Messages.Add(string.Format(SpawnCountFormat, size, section));
                        }
                    }
                }
            }
        }
        // Get a version strings.
        Version = editorFile.GetString(StringResolver.ResolveString(386735960), StringResolver.ResolveString(386735948), StringResolver.ResolveString(386730937));
        // Set the changes string.
        if (!HasIssues)
        {
            StatusText = StatusOkText;
            StatusDetail = StatusOkDetail;
        }
        else
        {
            StatusText = StatusFailText;
            StatusDetail = StatusFailDetail;
        }
    }
    #endregion

    #region Attributes

    /// <summary>
    /// Var for if the file differs in a way that needs an update.
    /// </summary>
    public bool HasIssues = false;

    /// <summary>
    /// List of string changes to present to the user.
    /// </summary>
    public List<string> Messages = new List<string>();

    /// <summary>
    /// Last known version of the editor started with this file.
    /// </summary>
    public string Version = string.Empty;

    /// <summary>
    /// Local Path to the map file.
    /// </summary>
    public string path = string.Empty;

    /// <summary>
    /// Difference between map and config.
    /// </summary>
    public string StatusText = string.Empty;

    /// <summary>
    /// Detail text for the status.
    /// </summary>
    public string StatusDetail = string.Empty;

    // String for display.
    public static string HeaderText = StringResolver.ResolveString(386734009);
    /// <summary>
    /// All display strings are resolved once, when the type is first used.
    /// </summary>
    public static string StatusOkText = StringResolver.ResolveString(386734036);
    public static string StatusFailText = StringResolver.ResolveString(386733861);
    public static string StatusFailDetail = StringResolver.ResolveString(386733839);
    public static string StatusOkDetail = StringResolver.ResolveString(386733945);
    public static string DifferenceFormat = StringResolver.ResolveString(386733929);
    public static string TerrainCountFormat = StringResolver.ResolveString(386733229);
    public static string SpawnCountFormat = StringResolver.ResolveString(386733196);

    /// <summary>
    /// INI file that is distrubuted with the editor.
    /// </summary>
    private static IniDocument DefaultFile = new IniDocument(Program.AppDirectory + StringResolver.ResolveString(386733278), Sprites.GetDefaultConfig()) { TextEncoding = IniDocument.GetDefaultEncoding() };

    /// <summary>
    /// Sections whose changes don't require an update.
    /// </summary>
    private static List<string> IgnoredSections = new List<string>()
    {
        StringResolver.ResolveString(386733110),
        StringResolver.ResolveString(386733092),
        StringResolver.ResolveString(386733101),
        StringResolver.ResolveString(386733078),
        StringResolver.ResolveString(386733081),
        StringResolver.ResolveString(386733070),
        StringResolver.ResolveString(386733182),
        StringResolver.ResolveString(386733165),
        StringResolver.ResolveString(386733137),
        StringResolver.ResolveString(386733125),
        StringResolver.ResolveString(386733135),
        StringResolver.ResolveString(386733490),
        StringResolver.ResolveString(386733477),
        StringResolver.ResolveString(386733481),
        StringResolver.ResolveString(386733468),
        StringResolver.ResolveString(386733440)
    };

    /// <summary>
    /// Keys of the first ignored section whose changes still require an update.
    /// </summary>
    private static List<string> PatchKeys = new List<string>()
    {
        StringResolver.ResolveString(386733556),
        StringResolver.ResolveString(386733537),
        StringResolver.ResolveString(386733521),
        StringResolver.ResolveString(386733512),
        StringResolver.ResolveString(386733370),
        StringResolver.ResolveString(386733353)
    };

    /// <summary>
    /// List of headers that contain terrains that are known about.
    /// </summary>
    private static List<string> TerrainHeaders = new List<string>()
    {
        StringResolver.ResolveString(386733318),
        StringResolver.ResolveString(386733322),
        StringResolver.ResolveString(386733435),
        StringResolver.ResolveString(386733423),
        StringResolver.ResolveString(386733406),
        StringResolver.ResolveString(386733378)
    };

    /// <summary>
    /// List of headers that contain terrains with spawn data that is known about.
    /// </summary>
    private static List<string> TerrainSpawnHeaders = new List<string>()
    {
        StringResolver.ResolveString(386730674),
        StringResolver.ResolveString(386730663),
        StringResolver.ResolveString(386730644),
        StringResolver.ResolveString(386730649),
        StringResolver.ResolveString(386730638),
        StringResolver.ResolveString(386730739),
        StringResolver.ResolveString(386730720),
        StringResolver.ResolveString(386730709),
        StringResolver.ResolveString(386730714),
        StringResolver.ResolveString(386730702),
        StringResolver.ResolveString(386730547),
        StringResolver.ResolveString(386730534),
        StringResolver.ResolveString(386730516),
        StringResolver.ResolveString(386730522),
        StringResolver.ResolveString(386730504),
        StringResolver.ResolveString(386730621),
        StringResolver.ResolveString(386730594),
        StringResolver.ResolveString(386730576),
        StringResolver.ResolveString(386730565),
        StringResolver.ResolveString(386730571)
    };
    #endregion
}
