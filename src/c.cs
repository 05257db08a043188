using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public sealed partial class IniDocument { 
	protected List<IniSection> Sections;
	protected List<String> Lines;
	protected String Preamble;
	public String FilePath;
	
	/// <summary>
	/// These are copied from the static defaults when an instance is created, so changing a default
	/// later leaves existing documents unchanged.
	/// </summary>
	public bool PreserveOrder = DefaultPreserveOrder;
	public NewlineMode Newline = DefaultNewline;
	public Encoding TextEncoding = CreateDefaultEncoding();
	
	public static NewlineMode DefaultNewline = NewlineMode.Windows;
	public static bool Verbose = false;
	public static bool DefaultPreserveOrder = true;
	public static Encoding DefaultEncoding = Encoding.UTF8;
	
	public IniDocument(String iniFileName, bool reformat, NewlineMode formatting, Encoding encoding) {
		if(encoding == null)
			throw new ArgumentNullException(StringResolver.ResolveString(386734768));
		if(iniFileName == null)
			throw new ArgumentNullException(StringResolver.ResolveString(386734755));
		// The reformat argument is stored as PreserveOrder.
		this.PreserveOrder = reformat;
		this.Newline = formatting;
		OpenFile(iniFileName, encoding);
	}
	
	public IniDocument(String iniFileName, bool reformat, NewlineMode formatting) : this(iniFileName, reformat, formatting, DefaultEncoding){}
	public IniDocument(String iniFileName, bool reformat) : this(iniFileName, reformat, DefaultNewline, DefaultEncoding){}
	public IniDocument(String iniFileName, NewlineMode formatting, Encoding encoding) : this(iniFileName, DefaultPreserveOrder, formatting, encoding){}
	public IniDocument(String iniFileName, Encoding encoding) : this(iniFileName, DefaultPreserveOrder, DefaultNewline, encoding){}
	public IniDocument(String iniFileName, NewlineMode formatting) : this(iniFileName, DefaultPreserveOrder, formatting, DefaultEncoding){}
	public IniDocument(String iniFileName) : this(iniFileName, DefaultPreserveOrder, DefaultNewline, DefaultEncoding){}
	
	
	
	
	/// <summary>
	/// The content is encoded and then read back with the same encoding, so ReadData parses it as
	/// it would parse a file. FilePath is only recorded here.
	/// </summary>
	public IniDocument(String iniFileName, String iniContent, bool reformat, NewlineMode formatting, Encoding enconding){
		this.FilePath = iniFileName;
		this.Newline = formatting;
		this.PreserveOrder = reformat;
		this.TextEncoding = enconding;
		byte[] bytes = this.TextEncoding.GetBytes(iniContent);
		MemoryStream ms = new MemoryStream(bytes);
		StreamReader sr = new StreamReader(ms, this.TextEncoding);
		ReadData(sr);
	}
	public IniDocument(String iniFileName, String iniContent) : this(iniFileName, iniContent, DefaultPreserveOrder, DefaultNewline, DefaultEncoding){}
	public IniDocument(String iniFileName, String iniContent, NewlineMode formatting) : this(iniFileName, iniContent, DefaultPreserveOrder, formatting, DefaultEncoding){}
	public IniDocument(String iniFileName, String iniContent, Encoding encoding) : this(iniFileName, iniContent, DefaultPreserveOrder, DefaultNewline, encoding){}
	public IniDocument(String iniFileName, String iniContent, NewlineMode formatting, Encoding encoding) : this(iniFileName, iniContent, DefaultPreserveOrder, formatting, encoding){}
	public IniDocument(String iniFileName, String iniContent, bool reformat) : this(iniFileName, iniContent, reformat, DefaultNewline, DefaultEncoding){}
	public IniDocument(String iniFileName, String iniContent, bool reformat, NewlineMode formatting) : this(iniFileName, iniContent, reformat, formatting, DefaultEncoding){}
		
}

public sealed class IniSection {
	private List<String> myLComments;
	private List<String> myLKeys;
	private List<String> myLValues;
	private List<String> myLLastCommentForKeys;
	private String myName;
	
	public IniSection(String name) {
		myName = name;
		
		myLComments = new List<String>();
		myLKeys = new List<String>();
		myLValues = new List<String>();
		myLLastCommentForKeys = new List<String>();
	}
	
	public String Name { get { return myName; } }
	
	public void AddComment(String comment) {
		myLComments.Add(comment);
	}
	
	public void Add(String key, String value, String lastComment) {
		myLKeys.Add(key);
		myLValues.Add(value);
		myLLastCommentForKeys.Add(lastComment);
	}
	
	public List<String> GetKeys() {
		return new List<String>(myLKeys);
	}
	
	/// <summary>
	/// Key to value in file order; the first of a repeated key wins.
	/// </summary>
	public Dictionary<String, String> GetValues() {
		Dictionary<String, String> values = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase);
		for(int i = 0; i < myLKeys.Count; i++) {
			if(!values.ContainsKey(myLKeys[i]))
				values.Add(myLKeys[i], myLValues[i]);
		}
		return values;
	}
	
	/// <summary>
	/// Keys are matched without regard to case; the first of a repeated key wins. Null where the
	/// key is missing.
	/// </summary>
	public String GetValue(String key) {
		int index = myLKeys.FindIndex(k => String.Equals(k, key, StringComparison.OrdinalIgnoreCase));
		return index < 0 ? null : myLValues[index];
	}
}
internal sealed partial class ByteCursor {
    private readonly byte[] src;
    private int next_in_index = 0;
    public ByteCursor(byte[] src){ this.src = src;}
}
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
	/// Ends with a separator, so file names can be appended directly.
	/// </summary>
	private string stExeFolder = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;
	
	
	
	public MainForm()
	{		
		// Set before InitializeComponent so the controls are created under this culture.
		System.Threading.Thread.CurrentThread.CurrentCulture   = new System.Globalization.CultureInfo(StringResolver.ResolveString(386735029));
		System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(StringResolver.ResolveString(386735029));
		
		InitializeComponent();
		
	}
	
	protected override void Dispose(bool disposing)
	{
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
public static class Decompressor {
	/// <summary>
	/// Copies forward one byte at a time, so a source overlapping the destination repeats bytes
	/// written earlier in the same call. A source after the destination throws.
	/// </summary>
	private static void memcpy_dest_advance(byte[] dest, int dest_index, int old_byte_index, int num){
		if(old_byte_index > dest_index){
			throw new System.NotImplementedException(String.Format(StringResolver.ResolveString(386732388), old_byte_index, dest_index));
		} else if(dest_index - old_byte_index == 1){
			for(int i=0; i<num; i++){
				dest[dest_index+i] = dest[dest_index-1];
			}
		} else {
			for(int i=0; i<num; i++){
				dest[dest_index+i] = dest[old_byte_index+i];
			}
		}
	}
	
	/// <summary>
	/// Returns the number of bytes written. The caller must size dest; nothing here checks its
	/// length, so a longer stream ends in IndexOutOfRangeException.
	/// </summary>
	public static int Decompress(byte[] src, byte[] dest){
		
		ByteCursor reader = new ByteCursor(src);
		int dest_index = 0;
		while (true) {
			byte first_byte = reader.NextByte();
			// Top bit clear means a two-byte back-reference relative to the current output
			// position. Example: bytes 0x25 0x10 give count ((0x25 & 112) >> 4) + 3 = 5 and
			// distance (5 << 8) + 16 = 1296.
			if((first_byte & (1<<7)) == 0){
				byte second_byte = reader.NextByte();
				// Bits 4 to 6 hold the count minus three, so this form copies 3 to 10 bytes.
				int number_of_bytes_to_copy = ((first_byte & 112) >> 4) + 3;
				// The low nibble and the second byte form a 12-bit distance, 0 to 4095.
				int how_far_go_backs_for_copying = ((first_byte & 15) << 8) + second_byte;
			
				memcpy_dest_advance(dest, dest_index, dest_index-how_far_go_backs_for_copying, number_of_bytes_to_copy);
				dest_index += number_of_bytes_to_copy;
			
			
			} else if ((first_byte & (1<<6)) == 0){
				// 128 - 64 - 1 is 63, the mask for the low six bits.
				int literal_bytes = first_byte & (128 - 64 - 1);
				// A literal length of zero is the end marker and the only way out of the loop.
				if(literal_bytes == 0){
					return dest_index;
				} else {
					reader.Copy(dest, dest_index, literal_bytes);
					dest_index += literal_bytes;
				}
			} else {
					int ii = first_byte & (128 - 64 - 1);
					// 62 is a fill, with the count read first and then the byte.
					if(ii == 62){
						int num = reader.ParseSize();
						byte repeated_byte = reader.NextByte();
						for(int end = dest_index + num; dest_index < end; dest_index++){
							dest[dest_index] = repeated_byte;
						}
					} else if (ii == 63){
						int num = reader.ParseSize();
						int old_byte_index = reader.ParseSize();
						if(old_byte_index >= dest_index){
							throw new System.NotImplementedException(String.Format(StringResolver.ResolveString(386732359), old_byte_index, dest_index));
						}
						for(int end = dest_index + num; dest_index < end; dest_index++){						
							dest[dest_index] = dest[old_byte_index++];
						}
					} else {
						// Other values copy ii + 3 bytes, so 3 to 64.
						int number_to_copy = ii+(3);
						int old_byte_index = reader.ParseSize();
						if(old_byte_index >= dest_index){
							throw new System.NotImplementedException(String.Format(StringResolver.ResolveString(386732359), old_byte_index, dest_index));
						}
						for(int end = dest_index + number_to_copy; dest_index < end; dest_index++){
							dest[dest_index] = dest[old_byte_index++];
						}
						
					}
				
			}
		}
	}
}
