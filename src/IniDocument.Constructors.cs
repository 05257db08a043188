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
