/*
 * Builds an IniDocument either from a file path or from text already in memory, then parses it
 * with ReadData. Every overload fills its missing options from the static defaults and passes them
 * to one of two full constructors. The path constructor checks for null and lets OpenFile open the
 * file. The text constructor encodes the string with the chosen encoding and reads it back through
 * a StreamReader over a MemoryStream.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;

public sealed partial class IniDocument { 
	/// <summary>
	/// ReadData fills these with the parsed sections, each raw line, and the text before the first
	/// section.
	/// </summary>
	private List<IniSection> Sections;
	private List<String> Lines;
	private String Preamble;
	public String FilePath;
	
	/// <summary>
	/// Instance initializers read the static defaults at construction time, so changing a default
	/// later affects only documents built afterwards.
	/// </summary>
	public bool PreserveOrder = DefaultPreserveOrder;
	public NewlineMode Newline = DefaultNewline;
	public Encoding TextEncoding = GetDefaultEncoding();
	
	public static NewlineMode DefaultNewline = NewlineMode.Windows;
	public static bool Verbose = false;
	public static bool DefaultPreserveOrder = true;
	public static Encoding DefaultEncoding = Encoding.UTF8;
	
	public IniDocument(String iniFileName, bool preserveOrder, NewlineMode newline, Encoding encoding) {
		// Encoding is checked before the file name, so when both are null the encoding error is
		// thrown.
		if(encoding == null)
			throw new ArgumentNullException(StringResolver.ResolveString(386734768));
		if(iniFileName == null)
			throw new ArgumentNullException(StringResolver.ResolveString(386734755));
		this.PreserveOrder = preserveOrder;
		this.Newline = newline;
		OpenFile(iniFileName, encoding);
	}
	
	public IniDocument(String iniFileName, bool preserveOrder, NewlineMode newline) : this(iniFileName, preserveOrder, newline, DefaultEncoding){}
	public IniDocument(String iniFileName, bool preserveOrder) : this(iniFileName, preserveOrder, DefaultNewline, DefaultEncoding){}
	public IniDocument(String iniFileName, NewlineMode newline, Encoding encoding) : this(iniFileName, DefaultPreserveOrder, newline, encoding){}
	public IniDocument(String iniFileName, Encoding encoding) : this(iniFileName, DefaultPreserveOrder, DefaultNewline, encoding){}
	public IniDocument(String iniFileName, NewlineMode newline) : this(iniFileName, DefaultPreserveOrder, newline, DefaultEncoding){}
	public IniDocument(String iniFileName) : this(iniFileName, DefaultPreserveOrder, DefaultNewline, DefaultEncoding){}
	
	
	
	
	public IniDocument(String iniFileName, String iniContent, bool preserveOrder, NewlineMode newline, Encoding encoding){
		// FilePath is only recorded here, and the content comes from iniContent alone.
		this.FilePath = iniFileName;
		this.Newline = newline;
		this.PreserveOrder = preserveOrder;
		this.TextEncoding = encoding;
		// Decoding with the same encoding that produced the bytes gives back the original text for
		// ReadData, which also disposes the reader.
		byte[] bytes = this.TextEncoding.GetBytes(iniContent);
		MemoryStream ms = new MemoryStream(bytes);
		StreamReader sr = new StreamReader(ms, this.TextEncoding);
		ReadData(sr);
	}
	public IniDocument(String iniFileName, String iniContent) : this(iniFileName, iniContent, DefaultPreserveOrder, DefaultNewline, DefaultEncoding){}
	public IniDocument(String iniFileName, String iniContent, NewlineMode newline) : this(iniFileName, iniContent, DefaultPreserveOrder, newline, DefaultEncoding){}
	public IniDocument(String iniFileName, String iniContent, Encoding encoding) : this(iniFileName, iniContent, DefaultPreserveOrder, DefaultNewline, encoding){}
	public IniDocument(String iniFileName, String iniContent, NewlineMode newline, Encoding encoding) : this(iniFileName, iniContent, DefaultPreserveOrder, newline, encoding){}
	public IniDocument(String iniFileName, String iniContent, bool preserveOrder) : this(iniFileName, iniContent, preserveOrder, DefaultNewline, DefaultEncoding){}
	public IniDocument(String iniFileName, String iniContent, bool preserveOrder, NewlineMode newline) : this(iniFileName, iniContent, preserveOrder, newline, DefaultEncoding){}
		
}
