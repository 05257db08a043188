using System;
using System.Collections.Generic;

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
