using System.Linq;
using System.Text;
using NUnit.Framework;

[TestFixture]
public class DecompressorTests
{
    private static string Unpack(params byte[] packed)
    {
        byte[] dest = new byte[512];
        int written = Decompressor.Decompress(packed, dest);
        return Encoding.ASCII.GetString(dest, 0, written);
    }

    [Test]
    public void LiteralRunThenEndMarker()
    {
        // Whatever follows the end marker is not read.
        Assert.AreEqual("abc", Unpack(0x83, (byte)'a', (byte)'b', (byte)'c', 0x80, 0x81, (byte)'z'));
    }

    [Test]
    public void RelativeCopies()
    {
        // 0x00 0x04 copies 3 bytes from 4 back; 0x20 0x01 repeats the last byte 5 times.
        Assert.AreEqual("abcdabcccccc", Unpack(0x84, (byte)'a', (byte)'b', (byte)'c', (byte)'d', 0x00, 0x04, 0x20, 0x01, 0x80));
        // The distance's high nibble sits in the first byte: 0x11 0x00 is 4 bytes from 256 back.
        byte[] packed = new byte[] { 0xFE, 0x00, 0x01, (byte)'q', 0x81, (byte)'r', 0x11, 0x00, 0x80 };
        Assert.AreEqual(new string('q', 256) + "rqqqq", Unpack(packed));
    }

    [Test]
    public void FillReadsALittleEndianCountThenTheByte()
    {
        Assert.AreEqual(new string('z', 258), Unpack(0xFE, 0x02, 0x01, (byte)'z', 0x80));
    }

    [Test]
    public void AbsoluteCopies()
    {
        // Short form: 0xC1 copies 1 + 3 bytes from position 1.
        Assert.AreEqual("abcdbcdb", Unpack(0x84, (byte)'a', (byte)'b', (byte)'c', (byte)'d', 0xC1, 0x01, 0x00, 0x80));
        // Long form: 0xFF, a count word of 256 and a position word of 0, overlapping its output.
        string expected = string.Concat(Enumerable.Repeat("abcd", 65));
        Assert.AreEqual(expected, Unpack(0x84, (byte)'a', (byte)'b', (byte)'c', (byte)'d', 0xFF, 0x00, 0x01, 0x00, 0x00, 0x80));
    }
}
