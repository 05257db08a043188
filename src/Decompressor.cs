/*
 * Expands a byte-coded stream from src into dest and returns the number of bytes written. Each
 * control byte, read through ByteCursor, picks by its top bits a short relative back-reference, a
 * literal run, a byte fill or a copy from an absolute output offset. Back-references read bytes
 * already in dest, and a zero-length literal run ends the stream.
 */
using System;

public static class Decompressor {
	/// <summary>
	/// Copies forward one byte at a time, so an overlapping source repeats its pattern: copying 4
	/// bytes from distance 2 after "ab" gives "abab".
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
	
	public static int Decompress(byte[] src, byte[] dest){
		
		ByteCursor reader = new ByteCursor(src);
		int dest_index = 0;
		while (true) {
			byte first_byte = reader.ReadByte();
			if((first_byte & (1<<7)) == 0){
				byte second_byte = reader.ReadByte();
				// For 0x25 then 0x10, the count is ((0x25 & 112) >> 4) + 3 = 5 and the distance is
				// (5 << 8) + 16 = 1296.
				int number_of_bytes_to_copy = ((first_byte & 112) >> 4) + 3;
				int how_far_go_backs_for_copying = ((first_byte & 15) << 8) + second_byte;
			
				memcpy_dest_advance(dest, dest_index, dest_index-how_far_go_backs_for_copying, number_of_bytes_to_copy);
				dest_index += number_of_bytes_to_copy;
			
			
			} else if ((first_byte & (1<<6)) == 0){
				// The mask is 63, so a run is 1 to 63 bytes, and zero returns.
				int literal_bytes = first_byte & (128 - 64 - 1);
				if(literal_bytes == 0){
					return dest_index;
				} else {
					reader.Copy(dest, dest_index, literal_bytes);
					dest_index += literal_bytes;
				}
			} else {
					int command = first_byte & (128 - 64 - 1);
					// Offsets in these commands are absolute 16-bit positions in dest.
					if(command == 62){
						int num = reader.ReadUInt16();
						byte repeated_byte = reader.ReadByte();
						for(int end = dest_index + num; dest_index < end; dest_index++){
							dest[dest_index] = repeated_byte;
						}
					} else if (command == 63){
						int num = reader.ReadUInt16();
						int old_byte_index = reader.ReadUInt16();
						if(old_byte_index >= dest_index){
							throw new System.NotImplementedException(String.Format(StringResolver.ResolveString(386732359), old_byte_index, dest_index));
						}
						for(int end = dest_index + num; dest_index < end; dest_index++){						
							dest[dest_index] = dest[old_byte_index++];
						}
					} else {
						// Other values copy command + 3 bytes, so 3 to 64.
						int number_to_copy = command + 3;
						int old_byte_index = reader.ReadUInt16();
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
