using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Line ending kind that a document keeps.
/// </summary>
public enum NewlineMode
{
	Windows
}

public sealed partial class IniDocument {
	
	/// <summary>
	/// The encoding that documents read with when none is given.
	/// </summary>
	public static Encoding GetDefaultEncoding() {
		return DefaultEncoding;
	}
	
	private void OpenFile(String iniFileName, Encoding encoding) {
		this.FilePath = iniFileName;
		this.TextEncoding = encoding;
		ReadData(new StreamReader(iniFileName, encoding));
	}
	
	/// <summary>
	/// Lines before the first section are kept in Preamble. A comment line (starting with ';') is
	/// kept with its section and becomes the last comment of the key that follows it. Keys and
	/// values are trimmed; other lines are kept only in Lines.
	/// </summary>
	private void ReadData(StreamReader reader) {
		Sections = new List<IniSection>();
		Lines = new List<String>();
		StringBuilder preamble = new StringBuilder();
		IniSection section = null;
		String comment = null;
		using(reader) {
			String line;
			while((line = reader.ReadLine()) != null) {
				Lines.Add(line);
				String text = line.Trim();
				int equals = text.IndexOf('=');
				if(text.StartsWith("[") && text.EndsWith("]")) {
					section = new IniSection(text.Substring(1, text.Length - 2).Trim());
					Sections.Add(section);
					comment = null;
				} else if(section == null) {
					preamble.AppendLine(line);
				} else if(text.StartsWith(";")) {
					section.AddComment(text);
					comment = text;
				} else if(equals > 0) {
					section.Add(text.Substring(0, equals).Trim(), text.Substring(equals + 1).Trim(), comment);
					comment = null;
				}
			}
		}
		Preamble = preamble.ToString();
	}
	
	/// <summary>
	/// Section names are matched without regard to case; the first section of a name wins.
	/// </summary>
	private IniSection FindSection(String name) {
		return Sections.Find(s => String.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
	}
	
	/// <summary>
	/// The section names, in file order.
	/// </summary>
	public List<String> GetSectionKeys() {
		return Sections.ConvertAll(s => s.Name);
	}
	
	/// <summary>
	/// The keys of a section in file order, or null where the section is missing.
	/// </summary>
	public List<String> GetKeys(String section) {
		IniSection found = FindSection(section);
		return found == null ? null : found.GetKeys();
	}
	
	public String GetString(String section, String key, String defaultValue) {
		IniSection found = FindSection(section);
		String value = found == null ? null : found.GetValue(key);
		return value ?? defaultValue;
	}
	
	public String GetValue(String section, String key, String defaultValue) {
		return GetString(section, key, defaultValue);
	}
	
	/// <summary>
	/// A value that is not a whole number gives the default too.
	/// </summary>
	public int GetValue(String section, String key, int defaultValue) {
		int value;
		return int.TryParse(GetString(section, key, null), out value) ? value : defaultValue;
	}
	
	/// <summary>
	/// Key to value in file order, or null where the section is missing.
	/// </summary>
	public Dictionary<String, String> GetSection(String name) {
		IniSection found = FindSection(name);
		return found == null ? null : found.GetValues();
	}
}
