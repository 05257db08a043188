/*
 * Main window whose constructor sets the current thread's culture and UI culture to one resolved
 * culture name before InitializeComponent builds the controls, so culture-dependent formatting on
 * this thread follows it. The fields hold the controls the designer file creates, an IniDocument
 * reference and the folder of the running assembly. Dispose releases the component container along
 * with the form.
 */
using System.IO;

public sealed partial class MainForm : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.TextBox txtOutputFile;
	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Label label3;
	private System.Windows.Forms.TextBox txtInputFile;
	private System.Windows.Forms.Label lblOrigWidth;
	private System.Windows.Forms.Label lblOrigHeight;
	private System.Windows.Forms.Label lblOrigLen;
	private System.Windows.Forms.CheckBox chkOverride;
	private System.Windows.Forms.CheckBox chkIncludePalette;
	private System.Windows.Forms.Label lblPaletteMsg;
	private System.Windows.Forms.Button btnOutputFileBrowse;
	private System.Windows.Forms.Button btnCovertAndLaunch;
	private System.Windows.Forms.RadioButton uvLighting;
	private System.Windows.Forms.RadioButton uvLighting2;
	private System.Windows.Forms.RadioButton uvLighting3;
	private System.Windows.Forms.GroupBox groupBox1;
	private System.Windows.Forms.GroupBox groupBox2;
	private System.Windows.Forms.Label label4;
	private System.Windows.Forms.TextBox txtThumbWidth;
	private System.Windows.Forms.TextBox txtThumbHeight;
	private System.Windows.Forms.RadioButton radioButton1;
	private System.Windows.Forms.RadioButton radioButton2;
	private System.Windows.Forms.RadioButton radioButton3;
	private System.Windows.Forms.RadioButton radioButton4;
	private System.Windows.Forms.RadioButton radioButton5;
	private System.Windows.Forms.RadioButton radioButton6;
	private System.Windows.Forms.CheckBox chkTransparentBottomLeftPixel;
	private System.Windows.Forms.CheckBox chkTransparentBottomRightPixel;
	private System.Windows.Forms.CheckBox chkAutoShade;
	private System.Windows.Forms.RadioButton radioButton8;
	private System.Windows.Forms.RadioButton radioButton9;
	private System.Windows.Forms.RadioButton radioButton10;
	private System.Windows.Forms.RadioButton radioButton11;
	private System.Windows.Forms.PictureBox picBox;
	private System.Windows.Forms.RadioButton radioButtonMatchLineLen;
	private IniDocument iniParser;
	/// <summary>
	/// Ends with the directory separator so a file name can be appended directly; for an assembly
	/// at C:\app\tool.exe on Windows it is C:\app\.
	/// </summary>
	private string stExeFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
	
	
	
	public MainForm()
	{		
		// Both cultures are set before InitializeComponent so the controls are created under them.
		System.Threading.Thread.CurrentThread.CurrentCulture   = new System.Globalization.CultureInfo(StringResolver.ResolveString(386735029));
		System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(StringResolver.ResolveString(386735029));
		
		InitializeComponent();
		
	}
	
	protected override void Dispose(bool disposing)
	{
		// Managed members are released only on an explicit Dispose call, and components may be
		// null, hence the check; on the finalizer path only the base class runs.
		if(disposing)
		{
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
