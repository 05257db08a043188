using System;

/// <summary>
/// Reads forward through a byte array. Words are 16-bit little-endian.
/// </summary>
internal sealed class ByteCursor {
    private readonly byte[] src;
    private int next_in_index = 0;
    public ByteCursor(byte[] src){ this.src = src;}
	
	public byte ReadByte() {
		return src[next_in_index++];
	}
	
	public ushort ReadUInt16() {
		ushort value = (ushort)(src[next_in_index] | src[next_in_index + 1] << 8);
		next_in_index += 2;
		return value;
	}
	
	/// <summary>
	/// Copies the next count bytes into dest at destIndex.
	/// </summary>
	public void Copy(byte[] dest, int destIndex, int count) {
		Array.Copy(src, next_in_index, dest, destIndex, count);
		next_in_index += count;
	}
	
	public bool IsAtEnd() {
		return next_in_index >= src.Length;
	}
}
