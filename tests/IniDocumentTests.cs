/*
 * Checks IniDocument's parsing through both constructors: reading a file in a given encoding, or
 * parsing text under a supplied name. The shared sample has a stray line and a key before any
 * section, a comment, spaces around an equals sign, a non-numeric value and a keyless section, so
 * each test probes one of these cases.
 */
using System.Collections.Generic;
using System.IO;
using NUnit.Framework;

[TestFixture]
public class IniDocumentTests
{
    private const string Text =
        "written by hand\r\n" +
        "orphan=1\r\n" +
        "[Basic]\r\n" +
        "; shown to editors\r\n" +
        "Name = Two Rivers\r\n" +
        "Player=Greece\r\n" +
        "[Map]\r\n" +
        "Height=64\r\n" +
        "Width=wide\r\n" +
        "[Empty]\r\n";

    [Test]
    public void ReadsAFileAndRecordsItsPath()
    {
        string path = Path.GetTempFileName();
        try
        {
            File.WriteAllText(path, Text, IniDocument.GetDefaultEncoding());
            IniDocument document = new IniDocument(path, IniDocument.GetDefaultEncoding());
            Assert.AreEqual(path, document.FilePath);
            // Spaces on both sides of the equals sign are trimmed from key and value.
            Assert.AreEqual("Two Rivers", document.GetString("Basic", "Name", null));
            Assert.AreEqual(64, document.GetValue("Map", "Height", -1));
        }
        finally
        {
            File.Delete(path);
        }
    }

    [Test]
    public void ReadsTextInFileOrder()
    {
        IniDocument document = new IniDocument("map.ini", Text);
        Assert.AreEqual(new[] { "Basic", "Map", "Empty" }, document.GetSectionKeys());
        Assert.AreEqual(new[] { "Name", "Player" }, document.GetKeys("Basic"));
        // GetSection's Keys enumerate in file order as well.
        Assert.AreEqual(new[] { "Height", "Width" }, new List<string>(document.GetSection("Map").Keys));
        Assert.AreEqual("Greece", document.GetSection("Basic")["Player"]);
        // A header with no keys still makes a section, so the list is empty rather than null.
        Assert.AreEqual(0, document.GetKeys("Empty").Count);
    }

    [Test]
    public void CommentsAndLinesBeforeTheFirstSectionAreNoKeys()
    {
        IniDocument document = new IniDocument("map.ini", Text);
        Assert.IsFalse(document.GetKeys("Basic").Contains("; shown to editors"));
        // The key before the first section belongs to no section, so it does not show up in Basic.
        Assert.AreEqual("none", document.GetString("Basic", "orphan", "none"));
        Assert.IsNull(document.GetKeys("written by hand"));
    }

    [Test]
    public void LookupsIgnoreCaseAndMissingOnesFallBack()
    {
        IniDocument document = new IniDocument("map.ini", Text);
        Assert.AreEqual("Two Rivers", document.GetString("BASIC", "name", null));
        Assert.AreEqual("x", document.GetString("Basic", "Theater", "x"));
        Assert.AreEqual("x", document.GetValue("Nowhere", "Name", "x"));
        Assert.AreEqual(-1, document.GetValue("Map", "X", -1));
        // Width holds "wide", which cannot parse as a number, so the default comes back.
        Assert.AreEqual(-1, document.GetValue("Map", "Width", -1));
        Assert.IsNull(document.GetKeys("Nowhere"));
        Assert.IsNull(document.GetSection("Nowhere"));
    }
}
