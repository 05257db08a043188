using System;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

/// <summary>
/// AppDirectory ends with a separator, so file names are appended to it directly.
/// </summary>
internal static class Program
{
    #region Startup

    /// <summary>
    /// Folder location for this executable launcher.
    /// </summary>
    public static string AppDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;

    /// <summary>
    /// Name of the editor executable to start, which can be replaced from the command line.
    /// </summary>
    public static string ExecutableName = StringResolver.ResolveString(386735888);

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // Set the call back that this app is clearType ready. It fixes up the text rendering
        Application.SetCompatibleTextRenderingDefault(false);
        // Check if a custom executable name has been set.
        if (args != null && args.Length > 0)
        {
            // Only the first argument is read. It is used as a name relative to AppDirectory.
            ExecutableName = args[0];
        }
        // Check the editor exists.
        if (!File.Exists(AppDirectory + ExecutableName))
        {
            // Must be present.
            MessageBox.Show(ExecutableName + StringResolver.ResolveString(386730209), StringResolver.ResolveString(386735539));
            // Without the editor the launcher shows a message and exits before any window opens.
            return;
        }
        // Give the user the option to load custom files.
        if (MessageBox.Show(StringResolver.ResolveString(386730195), StringResolver.ResolveString(386730042), MessageBoxButtons.YesNo) == DialogResult.No)
        {
            // Prepare the map renderer for the previews.
            TileMapRenderer.InitializeAssets();
            // Open the launcher to pick files.
            SelectionForm launcher = new SelectionForm();
            try
            {
                // ShowDialog runs its own message loop, so Application.Run is not needed on this
                // path.
                launcher.ShowDialog();
            }
            finally
            {
                // Tidy up
                launcher.Dispose();
            }
            // Returning keeps MainForm from also opening here, because the launcher starts the
            // editor as a separate process.
            return;
        }
        // Run the editor as normal - no files preloaded.
        Application.Run(new MainForm());
    }
    #endregion
}
