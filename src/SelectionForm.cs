using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// A basic front end for the editor.
/// A small selection of maps and mods is presented to the user with an icon preview.
/// Pressing launch starts the editor with the selected file.
/// </summary>
public sealed class SelectionForm : Form
{
    #region Constructor

    /// <summary>
    /// Constructor to build the form.
    /// </summary>
    public SelectionForm()
    {
        InitializeComponent();
    }
    #endregion

    #region User Interface

    /// <summary>
    /// Update the form with maps that can be used.
    /// </summary>
    /// <param name="sender">The object requesting the event.</param>
    /// <param name="e">The arguments from the original event.</param>
    private void OnLoad(object sender, EventArgs e)
    {
        // A failure anywhere in this scan drops the rest of it silently, but entries already added
        // stay and the root scan below still runs.
        try
        {
            // Find all the folders that may contain files that can be used.
            string[] downloadFolders = Directory.GetDirectories(Program.AppDirectory + StringResolver.ResolveString(386733731), StringResolver.ResolveString(386733718), SearchOption.AllDirectories);
            if (downloadFolders != null && downloadFolders.Length > 0)
            {
                // Search for maps in each folder found if any are found.
                string [] files;
                // Subfolders are reached because the folder search itself is recursive. GetFiles
                // only reads the top level of each folder.
                foreach (string folder in downloadFolders)
                {
                    // Get all the files in each directory.
                    files = Directory.GetFiles(folder);
                    if (files != null && files.Length > 0)
                    {
                        // Add each file which is either a map or mod to the list.
                        foreach (string file in files)
                        {
                            // Matching is case-insensitive. The second suffix is the same one
                            // accepted in the root folder and used to name temporary copies.
                            if (file.ToLower().EndsWith(StringResolver.ResolveString(386733726)) || file.ToLower().EndsWith(StringResolver.ResolveString(386735040)))
                            {
                                // Entries are kept relative to AppDirectory. Every reader rebuilds
                                // the full path by putting AppDirectory back in front.
                                MapList.Items.Add(file.Replace(Program.AppDirectory, string.Empty));
                            }
                        }
                    }
                }
            }
        }
        catch
        {
            // Don't do anything.
        }
        // Search for files in the root of the folder.
        foreach (string file in Directory.GetFiles(Program.AppDirectory))
        {
            // This scan has no try, so an IO failure on the root folder escapes the load handler.
            if (file.ToLower().EndsWith(StringResolver.ResolveString(386735040)))
            {
                MapList.Items.Add(file.Replace(Program.AppDirectory, string.Empty));
            }
        }
        // Check we have a file to try to start with.
        if (MapList.Items.Count > 0)
        {
            // Setting the index raises SelectedIndexChanged, so the first entry is previewed at
            // once.
            MapList.SelectedIndex = 0;
        }
        else
        {
            // No files.  Close.
            OnCloseButtonClick(CloseButton, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Update the form when a map or mod has been selected from the file list.
    /// </summary>
    /// <param name="sender">The object requesting the event.</param>
    /// <param name="e">The arguments from the original event.</param>
    private void OnMapSelectionChange(object sender, EventArgs e)
    {
        // Check if we have something selected as we call this event twice when the list is updated.
        if(MapList.SelectedIndex == -1)
        {
            // With nothing selected, SelectedItem is null and the ToString call below would throw.
            return;
        }
        // Get the selected file.
        string selection = Program.AppDirectory + MapList.SelectedItem.ToString();
        // Update the image previewer.
        if (IconBox.Image != null)
        {
            // Dispose the old bitmap before replacing it so its handle is released.
            IconBox.Image.Dispose();
            // Clearing the reference means a failed render below leaves an empty box rather than a
            // disposed image.
            IconBox.Image = null;
        }
        // An unreadable preview only leaves the box empty. The report below still runs.
        try
        {
            TileMapRenderer renderer = new TileMapRenderer(selection);
            IconBox.Image = renderer.RenderMap(2);
        }
        catch
        {
            // Don't do anything.
        }
        // Update the information for the map.
        ChangeBox.Items.Clear();
        // The report is read without a try, so a parse failure escapes this handler.
        ConfigReport report = new ConfigReport(selection);
        VersionLabel.Text = StringResolver.ResolveString(386733697) + report.Version;
        ChangesLabel.Text = StringResolver.ResolveString(386733814) + report.StatusText;
        // The box was cleared above, so messages never pile up across selections.
        ChangeBox.Items.AddRange(report.Messages.ToArray());
    }

    /// <summary>
    /// Make sure the change box gets selected for scrolling when the mouse is over the box.
    /// </summary>
    /// <param name="sender">The object requesting the event.</param>
    /// <param name="e">The arguments from the original event.</param>
    private void OnMouseEnterChangeBox(object sender, EventArgs e)
    {
        // Giving focus here makes the mouse wheel scroll the box under the pointer.
        ChangeBox.Select();
    }

    /// <summary>
    /// Make sure the map list gets selected for scrolling when the mouse is over the box.
    /// </summary>
    /// <param name="sender">The object requesting the event.</param>
    /// <param name="e">The arguments from the original event.</param>
    private void OnMouseEnterMapList(object sender, EventArgs e)
    {
        MapList.Select();
    }

    /// <summary>
    /// Launch the editor when the launch button is clicked.
    /// </summary>
    /// <param name="sender">The object requesting the event.</param>
    /// <param name="e">The arguments from the original event.</param>
    private void OnLaunchButtonClick(object sender, EventArgs e)
    {
        // Sanity check for a selection.
        if (MapList.SelectedIndex == -1)
        {
            // With no selection nothing starts and the form stays open.
            return;
        }
        // Start with the selected item.
        string selection = Program.AppDirectory + MapList.SelectedItem.ToString();
        // If the file name is too long, we need to copy it somewhere safe.
        string filename = Path.GetFileName(selection);
        // The trailing separator lets a file name be appended directly. Every launch wipes this
        // folder, even when no copy is needed; a missing folder just throws and is ignored.
        string tempFolder = Program.AppDirectory + StringResolver.ResolveString(386733797) + Path.DirectorySeparatorChar;
        // If copy is required, this will be the path.
        string tempFile = tempFolder + new Random().Next(10000000, 99999999).ToString() + StringResolver.ResolveString(386735040);
        // Delete the old temp folder.
        try
        {
            // Delete the old folder and any files left in it.
            Directory.Delete(tempFolder, true);
        }
        catch
        {
            // Don't do anything.
        }
        // Copy the file to the right folder if required due to the length of its name.
        if(filename.Length > 20)
        {
            // The delete above usually removed the folder, so it is made again before copying.
            if(!Directory.Exists(tempFolder))
            {
                Directory.CreateDirectory(tempFolder);
            }
            // The length includes the extension, so a 21-character name is copied and a
            // 20-character one is not. The copy gets an eight-digit name such as 48213377 plus the
            // suffix.
            File.Copy(selection, tempFile);
            // From here the editor is handed the copy, not the original file.
            selection = tempFile;
        }
        // Start the editor now.
        Process process = new Process();
        // ExecutableName may come from the command line. It is always resolved against the
        // launcher's folder.
        process.StartInfo.FileName = Program.AppDirectory + Program.ExecutableName;
        process.StartInfo.WorkingDirectory = Program.AppDirectory;
        // Must always use double quotes as many maps have double words with spaces in their files names.
        process.StartInfo.Arguments = StringResolver.ResolveString(386732296) + selection + StringResolver.ResolveString(386732296);
        // Start and exit.
        process.Start();
        // Start does not wait, so the launcher closes while the editor keeps running. Closing ends
        // ShowDialog in Main.
        Close();
    }

    /// <summary>
    /// Close when the close button is clicked.
    /// </summary>
    /// <param name="sender">The object requesting the event.</param>
    /// <param name="e">The arguments from the original event.</param>
    private void OnCloseButtonClick(object sender, EventArgs e)
    {
        // Start the editor with no preloaded files.
        Process process = new Process();
        // The same path runs when the list is empty, so the editor still starts, just with no
        // file.
        process.StartInfo.FileName = Program.AppDirectory + Program.ExecutableName;
        process.StartInfo.WorkingDirectory = Program.AppDirectory;
        process.Start();
        Close();
    }
    #endregion

    #region Form Layout
    /// <summary>
    /// Dispose any objects.
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so it stays null here.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Initialise this form.
    /// Required method for Designer support - do not modify
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionForm));
        this.MapList = new System.Windows.Forms.ListBox();
        this.IconBox = new System.Windows.Forms.PictureBox();
        this.LaunchButton = new System.Windows.Forms.Button();
        this.CloseButton = new System.Windows.Forms.Button();
        this.VersionLabel = new System.Windows.Forms.Label();
        this.ChangesLabel = new System.Windows.Forms.Label();
        this.ChangeBox = new System.Windows.Forms.ListBox();
        ((System.ComponentModel.ISupportInitialize)(this.IconBox)).BeginInit();
        this.SuspendLayout();
        // 
        // MapList
        // 
        this.MapList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.MapList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.MapList.FormattingEnabled = true;
        this.MapList.Location = new System.Drawing.Point(12, 16);
        this.MapList.Name = "MapList";
        this.MapList.Size = new System.Drawing.Size(294, 457);
        this.MapList.TabIndex = 0;
        this.MapList.SelectedIndexChanged += new System.EventHandler(this.OnMapSelectionChange);
        this.MapList.MouseEnter += new System.EventHandler(this.OnMouseEnterMapList);
        // 
        // IconBox
        // 
        this.IconBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.IconBox.BackColor = System.Drawing.Color.White;
        this.IconBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.IconBox.Location = new System.Drawing.Point(406, 16);
        this.IconBox.Name = "IconBox";
        this.IconBox.Size = new System.Drawing.Size(256, 256);
        this.IconBox.TabIndex = 1;
        this.IconBox.TabStop = false;
        // 
        // LaunchButton
        // 
        this.LaunchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.LaunchButton.Location = new System.Drawing.Point(583, 483);
        this.LaunchButton.Name = "LaunchButton";
        this.LaunchButton.Size = new System.Drawing.Size(75, 23);
        this.LaunchButton.TabIndex = 2;
        this.LaunchButton.Text = "Launch";
        this.LaunchButton.UseVisualStyleBackColor = true;
        this.LaunchButton.Click += new System.EventHandler(this.OnLaunchButtonClick);
        // 
        // CloseButton
        // 
        this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.CloseButton.Location = new System.Drawing.Point(664, 483);
        this.CloseButton.Name = "CloseButton";
        this.CloseButton.Size = new System.Drawing.Size(75, 23);
        this.CloseButton.TabIndex = 3;
        this.CloseButton.Text = "Close";
        this.CloseButton.UseVisualStyleBackColor = true;
        this.CloseButton.Click += new System.EventHandler(this.OnCloseButtonClick);
        // 
        // VersionLabel
        // 
        this.VersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.VersionLabel.AutoSize = true;
        this.VersionLabel.Location = new System.Drawing.Point(312, 277);
        this.VersionLabel.Name = "VersionLabel";
        this.VersionLabel.Size = new System.Drawing.Size(38, 13);
        this.VersionLabel.TabIndex = 4;
        this.VersionLabel.Text = "label1";
        // 
        // ChangesLabel
        // 
        this.ChangesLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.ChangesLabel.AutoSize = true;
        this.ChangesLabel.Location = new System.Drawing.Point(312, 296);
        this.ChangesLabel.Name = "ChangesLabel";
        this.ChangesLabel.Size = new System.Drawing.Size(40, 13);
        this.ChangesLabel.TabIndex = 5;
        this.ChangesLabel.Text = "label2";
        // 
        // ChangeBox
        // 
        this.ChangeBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.ChangeBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.ChangeBox.FormattingEnabled = true;
        this.ChangeBox.Location = new System.Drawing.Point(315, 314);
        this.ChangeBox.Name = "ChangeBox";
        this.ChangeBox.Size = new System.Drawing.Size(424, 158);
        this.ChangeBox.TabIndex = 6;
        this.ChangeBox.MouseEnter += new System.EventHandler(this.OnMouseEnterChangeBox);
        // 
        // SelectionForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(754, 518);
        this.Controls.Add(this.ChangeBox);
        this.Controls.Add(this.ChangesLabel);
        this.Controls.Add(this.VersionLabel);
        this.Controls.Add(this.CloseButton);
        this.Controls.Add(this.LaunchButton);
        this.Controls.Add(this.IconBox);
        this.Controls.Add(this.MapList);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(614, 475);
        this.Name = "SelectionForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "RedAlert";
        this.Load += new System.EventHandler(this.OnLoad);
        ((System.ComponentModel.ISupportInitialize)(this.IconBox)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    #region Attributes

    /// <summary>
    /// Required designer attribute.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// List of loadable files.
    /// </summary>
    private ListBox MapList;

    /// <summary>
    /// Box to display the map preview.
    /// </summary>
    private PictureBox IconBox;

    /// <summary>
    /// Launch the editor button.
    /// </summary>
    private Button LaunchButton;

    /// <summary>
    /// Start the editor without loading anything.
    /// </summary>
    private Button CloseButton;

    /// <summary>
    /// Label to display the editor version.
    /// </summary>
    private Label VersionLabel;

    /// <summary>
    /// Label to indicate the file has changes.
    /// </summary>
    private Label ChangesLabel;

    /// <summary>
    /// List to display map changes.
    /// </summary>
    private ListBox ChangeBox;
    #endregion
}
