/*
 * Turns integer ids into strings stored in an embedded manifest resource, and keeps the results in
 * a locked open-addressing table. The static constructor looks at the stack frame that triggered
 * it, sets origin flags and adds a value into callerSeed. On its first cache miss, ResolveString
 * opens the resource, reads the key data at its start and derives a stream key from callerSeed and
 * a timestamp. Each lookup then seeks to a position computed from the id and reads an entry
 * header, which may redirect to another id. It decrypts the payload through Cipher, may XOR it
 * with the assembly's public key token and may expand it with Expand, then decodes it as one byte
 * per char or as UTF-16. ByteStreamReader does the raw reads, and once the table holds a set count
 * the reader and key material are released.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

internal static partial class StringResolver
{
    /// <summary>
    /// Added to by the static constructor and read once when the reader is first opened. It is
    /// cleared at that point, so later opens of the reader see zero here.
    /// </summary>
    private static int callerSeed;

    /// <summary>
    /// Null until the first cache miss, and set back to null when the cache reaches its set count.
    /// </summary>
    private static ByteStreamReader reader;

    /// <summary>
    /// The stream key derived when the reader is opened. Later lookups reuse it while the reader
    /// stays open, and it is also XORed into every per-entry key.
    /// </summary>
    private static int cachedKey;

    /// <summary>
    /// Read only when the leading key-length field decodes to zero. A value of -1 means each entry
    /// carries its own length prefix; any other value is the key length for every entry.
    /// </summary>
    private static short fixedKeyLength;

    /// <summary>
    /// Results keyed by id; the same object is the lock taken by ResolveString.
    /// </summary>
    private static StringTable cache;

    /// <summary>
    /// Token of the executing assembly's name, stored as null when the name has none or it is
    /// empty.
    /// </summary>
    private static byte[] publicKeyToken;

    /// <summary>
    /// Set when the resource header gives a nonzero key length; all entries then share this key and
    /// no per-entry keys are read.
    /// </summary>
    private static byte[] sharedKey;

    private static OriginFlags origin;

    /// <summary>
    /// Mixed from constants and the stack checks, then compared with fixed values to choose the
    /// placeholder result, the token XOR and the formatting path.
    /// </summary>
    private static int state;

    /// <summary>
    /// Runs once per process. It takes the first frame above the type initializer and sorts that
    /// frame's declaring type into one of four cases: RuntimeMethodHandle, null, another assembly,
    /// or this assembly. Each case sets one origin flag and adds its own value into callerSeed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static StringResolver()
    {
        int offset;
        MethodBase method;
        int mix;
        int baseValue = 880758000;
        offset = baseValue + 949545262;
        // StringTable doubles the requested capacity and rounds it up to a power of two that is at
        // least 16.
        cache = new StringTable((baseValue ^ 1499954085) - offset);
        StackFrame frame;
        StackTrace stackTrace;
        Type callerType;
        int skip = 1;
        // StackTrace(1, false) skips the current frame and omits file details; skip then drops to
        // 0, so GetFrame(0) is the first remaining frame.
        stackTrace = new StackTrace(skip, false);
        skip--;
        frame = stackTrace.GetFrame(skip);
        mix = ~-(-~~-~-~(2012362500 + baseValue ^ offset)) ^ ~-~-(-~-~~-~((baseValue ^ 1847760072) - offset));
        method = frame == null ? null : frame.GetMethod();
        if (frame != null)
        {
            mix ^= -~~-(-~-~~(1272899887 + baseValue ^ offset));
        }
        callerType = method == null ? null : method.DeclaringType;
        if (callerType == typeof(RuntimeMethodHandle))
        {
            mix ^= (1499952565 ^ baseValue) - offset + skip;
            origin |= OriginFlags.Reflection;
        }
        else if (callerType == null)
        {
            mix ^= -~-~~-(-~~(baseValue + 1583877221 ^ offset));
            origin = OriginFlags.Unknown | origin;
        }
        else if (callerType.Assembly != typeof(StringResolver).Assembly)
        {
            mix ^= (-1405229577 ^ baseValue) - offset;
            origin = OriginFlags.External | origin;
        }
        else
        {
            mix ^= ~-(-~~-~-(-~~(-949569300 - baseValue + offset))) - skip;
            origin = OriginFlags.Internal | origin;
        }
        callerSeed += mix;
    }

    /// <summary>
    /// Decompresses from input, starting at offset, until output is full. Each flag byte governs
    /// the next eight items, read from the least significant bit. A clear bit copies one literal
    /// byte. A set bit reads a two-byte match: the top six bits give the count minus three and the
    /// low ten bits give the distance back. For example, bytes 0x04 0x05 give count (4&gt;&gt;2)+3
    /// = 4 and distance 0x0405 &amp; 1023 = 5.
    /// </summary>
    private static void Expand(byte[] input, int offset, byte[] output)
    {
        int outPos = 0;
        int flags = 0;
        // Starting at 128 makes the first shift reach 256, so a flag byte is read before the first
        // item.
        int mask = 128;
        int length = output.Length;
        while (outPos < length)
        {
            if ((mask = mask << 1) == 256)
            {
                mask = 1;
                flags = input[offset++];
            }
            if ((flags & mask) != 0)
            {
                int count = (input[offset] >> 2) + 3;
                int distance = (input[offset] << 8 | input[offset + 1]) & 1023;
                offset += 2;
                int source = outPos - distance;
                // A distance that reaches before the start of output ends decoding, leaving the
                // rest of output unwritten.
                if (source < 0)
                {
                    return;
                }
                // Copies one byte at a time, so a match may overlap the bytes it is writing and
                // repeat a short run; copying also stops at the end of output.
                while ((count = count - 1) >= 0 && outPos < length)
                {
                    output[outPos++] = output[source++];
                }
            }
            else
            {
                output[outPos++] = input[offset++];
            }
        }
    }

    /// <summary>
    /// Holds the cache lock for the whole call, so the lazy open and every seek on the shared
    /// stream happen one at a time. The loop runs again only when an entry header marks a redirect;
    /// the new id is then checked in the cache first, just like the original id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string ResolveString(int id)
    {
        byte[] redirect;
        bool compressed;
        byte tokenByte;
        StringTable table;
        int seed = -793969764;
        int header, length, streamKey, format;
        int key = -1052628490 - seed;
        // The finally block releases this same captured object.
        Monitor.Enter(table = cache);
        try
        {
            int position;
            string text;
            byte[] entryKey;
            byte[] data;
            byte[] output;
            short entryKeyLength;
            while (true)
            {
                text = cache.Find(id);
                if (text != null)
                {
                    return text;
                }
                // First miss: opens the resource, reads its header and derives streamKey; later
                // calls take the else branch and reuse cachedKey.
                if (reader == null)
                {
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    Assembly assembly = Assembly.GetCallingAssembly();
                    state |= seed + 1054238860 + key;
                    // Assembles the resource name at run time from 16-bit halves of computed ints,
                    // taking the low or high half first as each line shows.
                    StringBuilder resourceName = new StringBuilder();
                    int chars = -1589048852 - seed ^ key;
                    resourceName.Append((char)chars).Append((char)(chars >> 16));
                    chars = (seed ^ -2553292) + key;
                    resourceName.Append((char)chars).Append((char)(chars >> 16));
                    chars = -515421697 - seed - key;
                    resourceName.Append((char)(chars >> 16)).Append((char)chars);
                    chars = seed + -1699135 ^ key;
                    resourceName.Append((char)chars).Append((char)(chars >> 16));
                    chars = (-3995086 ^ seed) + key;
                    resourceName.Append((char)(chars >> 16)).Append((char)chars);
                    chars = -1568068 + seed ^ key;
                    resourceName.Append((char)chars).Append((char)(chars >> 16));
                    chars = -1052620287 - seed - key;
                    resourceName.Append((char)chars);
                    Stream resource = executingAssembly.GetManifestResourceStream(resourceName.ToString());
                    int skip = 1;
                    // Repeats the caller-frame check from the static constructor, this time
                    // folding the results into state.
                    StackTrace stackTrace = new StackTrace(skip, false);
                    state ^= seed + 535313280 ^ key | skip;
                    skip--;
                    StackFrame frame = stackTrace.GetFrame(skip);
                    MethodBase method = frame == null ? null : frame.GetMethod();
                    state ^= skip + (-1052628362 - seed - key);
                    Type callerType = method == null ? null : method.DeclaringType;
                    if (frame == null)
                    {
                        state ^= 540708213 ^ seed ^ key;
                    }
                    bool suspicious = callerType == typeof(RuntimeMethodHandle);
                    state ^= 535311198 + seed - key;
                    if (!suspicious)
                    {
                        suspicious = callerType == null;
                        if (suspicious)
                        {
                            state ^= 540708181 ^ seed ^ key;
                        }
                    }
                    if (suspicious == (stackTrace != null))
                    {
                        state ^= 32;
                    }
                    state ^= -535304536 - seed + key | 1 + skip;
                    reader = new ByteStreamReader(resource);
                    // A masked 16-bit length. If it is nonzero, that many bytes follow as the
                    // shared key; if it is zero, a second masked 16-bit field follows and gives
                    // fixedKeyLength.
                    short keyLength = (short)(reader.ReadInt16() ^ (short)(-~~-~-~-(-~~(1052613693 + seed ^ key))));
                    if (keyLength == 0)
                    {
                        fixedKeyLength = (short)(reader.ReadInt16() ^ (short)(-~~-(-~-~~(-1052617052 - seed - key))));
                    }
                    else
                    {
                        sharedKey = reader.ReadBytes(keyLength);
                    }
                    assembly = executingAssembly;
                    AssemblyName assemblyName;
                    // If GetName throws, the name is rebuilt by parsing FullName.
                    try
                    {
                        assemblyName = assembly.GetName();
                    }
                    catch
                    {
                        assemblyName = new AssemblyName(assembly.FullName);
                    }
                    publicKeyToken = assemblyName.GetPublicKeyToken();
                    if (publicKeyToken != null && publicKeyToken.Length == 0)
                    {
                        publicKeyToken = null;
                    }
                    // callerSeed is used here once and then cleared.
                    streamKey = callerSeed;
                    callerSeed = 0;
                    streamKey ^= seed ^ 1921187080 ^ key;
                    long ticks = Stopwatch.GetTimestamp();
                    // Only the low 32 bits of the timestamp contribute.
                    streamKey ^= (int)ticks;
                    streamKey ^= -1230502824 + seed + key;
                    streamKey ^= (seed ^ -1064277886) - key;
                    streamKey ^= (seed + 536005580 ^ key) + -~~-~-~-~(-535311347 - seed + key);
                    streamKey ^= -~-~-~~-(-~~(seed + 868409026 - key));
                    cachedKey = streamKey;
                    state = state & -266875724 - seed + key ^ (535312706 + seed ^ key);
                    // When none of the masked origin bits are set, state is replaced by a fixed
                    // value.
                    if (((int)origin & -~~-~-~-~((seed ^ -540661233) + key)) == 0)
                    {
                        state = 535355000 + seed - key;
                    }
                }
                else
                {
                    streamKey = cachedKey;
                }
                // One specific state value makes the call return a three-character string built
                // from constants, without reading the resource.
                if (state == (seed ^ -540571908) + key)
                {
                    char[] marker = new char[3];
                    marker[0] = (char)(seed + 535311126 - key);
                    marker[1] = '0';
                    marker[2] = (char)(-1052628578 - seed ^ key);
                    return new string(marker);
                }
                // The entry offset is the id XORed with constants and streamKey; the stream is
                // positioned there directly.
                position = id ^ -1754208973 + seed - key ^ streamKey;
                position ^= (-61133290 ^ seed) + key;
                reader.GetStream().Position = position;
                if (sharedKey != null)
                {
                    entryKey = sharedKey;
                }
                else
                {
                    if (fixedKeyLength == -1)
                    {
                        // The per-entry length prefix is also masked with the entry's position.
                        entryKeyLength = (short)(reader.ReadInt16() ^ 535330927 + seed - key ^ position);
                    }
                    else
                    {
                        entryKeyLength = fixedKeyLength;
                    }
                    if (entryKeyLength == 0)
                    {
                        entryKey = null;
                    }
                    else
                    {
                        entryKey = reader.ReadBytes(entryKeyLength);
                        // Byte i is XORed with byte (i & 3) of cachedKey, counting from the low
                        // byte; for example, i = 5 uses bits 8–15.
                        for (int i = 0; i != entryKey.Length; i++)
                        {
                            entryKey[i] ^= (byte)(cachedKey >> ((i & 3) << 3));
                        }
                    }
                }
                // A header equal to the set value marks a redirect; any other value describes the
                // payload.
                header = reader.ReadInt32() ^ position ^ -~-~-~~-~(-841636258 ^ seed ^ key) ^ streamKey;
                if (header != (-535311040 - seed | key))
                {
                    break;
                }
                redirect = reader.ReadBytes(4);
                id = seed + 299476631 ^ key ^ streamKey;
                // The four redirect bytes are weighted 0 → bits 8–15, 1 → 24–31, 2 → 0–7 and 3 →
                // 16–23, then XORed with the negated derived value.
                id = (redirect[2] | redirect[3] << 16 | redirect[0] << 8 | redirect[1] << 24) ^ -id;
            }
            // Three header bits act as flags: narrow text, transient (not cached) and compressed.
            // After masking, the remaining bits give the payload length in bytes.
            bool narrow = (header & -515757578 - seed - key) != 0;
            bool transient = (header & 538430786 - seed + key) != 0;
            compressed = (header & (-1606822458 ^ seed ^ key)) != 0;
            header &= seed + 803746493 - key;
            data = Cipher.Decrypt(entryKey, reader.ReadBytes(header));
            // The token XOR runs when exactly one of these holds: a token is present, or state
            // differs from the set value.
            if ((publicKeyToken != null) != (state != (seed ^ -550526544) + key))
            {
                for (int i = 0; i < header; i = 1 + i)
                {
                    tokenByte = publicKeyToken[i & 7];
                    // Rotates each token byte left by 3 bits, cycling through its eight bytes; for
                    // example, 0x81 becomes 0x0C.
                    tokenByte = (byte)(tokenByte << 3 | tokenByte >> 5);
                    data[i] = (byte)(data[i] ^ tokenByte);
                }
            }
            format = state - 12;
            if (!compressed)
            {
                output = data;
                length = header;
            }
            else
            {
                // A compressed payload starts with its expanded length in four bytes weighted 1
                // (high), 0, 3, 2 (low); Expand reads from offset 4.
                length = data[2] | data[0] << 16 | data[3] << 8 | data[1] << 24;
                output = new byte[length];
                Expand(data, 4, output);
            }
            // In the narrow path each byte becomes one char; otherwise the bytes are decoded as
            // UTF-16 little-endian through Encoding.Unicode.
            if (narrow && format == -1051020688 - seed - key)
            {
                char[] chars = new char[length];
                for (int i = 0; i < length; i++)
                {
                    chars[i] = (char)output[i];
                }
                text = new string(chars);
            }
            else
            {
                text = Encoding.Unicode.GetString(output, 0, output.Length);
            }
            // Because + binds tighter than <<, the whole sum is shifted left by 5 before being
            // added to format.
            format += seed + 1052628617 + key + (3 & format) << 5;
            if (format != -1051016560 - seed - key)
            {
                // By C# precedence this is (header + id) ^ (constant + seed + key) ^ (format &
                // mask). The decoded text is discarded and replaced by this number, formatted with
                // a one-character format string.
                int value = header + id ^ 1053565058 + seed + key ^ format & (540659915 ^ seed ^ key);
                StringBuilder formatText = new StringBuilder();
                int formatChar = -1052628402 - seed - key;
                formatText.Append((char)(byte)formatChar);
                text = value.ToString(formatText.ToString());
            }
            // Transient strings are decoded again on every call. Others are interned and cached
            // under the id last used by the loop, which for a redirect is the target id.
            if (!transient)
            {
                text = string.Intern(text);
                cache.Insert(id, text);
                // At the set count the stream is closed and the token and shared key are dropped;
                // cachedKey is kept.
                if (cache.GetCount() == seed + 1052628801 + key)
                {
                    reader.Close();
                    reader = null;
                    publicKeyToken = null;
                    sharedKey = null;
                }
            }
            return text;
        }
        finally
        {
            Monitor.Exit(table);
        }
    }

    /// <summary>
    /// Reads little-endian 16- and 32-bit values through a 4-byte scratch buffer, plus byte blocks,
    /// from the stream it was given.
    /// </summary>
    private sealed class ByteStreamReader
    {
        private Stream stream;

        private byte[] buffer;

        public ByteStreamReader(Stream stream)
        {
            this.stream = stream;
            buffer = new byte[4];
        }

        public Stream GetStream()
        {
            return stream;
        }

        public short ReadInt16()
        {
            Fill(2);
            return (short)(buffer[0] | buffer[1] << 8);
        }

        public int ReadInt32()
        {
            Fill(4);
            return buffer[0] | buffer[1] << 8 | buffer[2] << 16 | buffer[3] << 24;
        }

        private void ThrowEndOfStream()
        {
            throw new EndOfStreamException();
        }

        /// <summary>
        /// Reads exactly count bytes into the scratch buffer, so count must be at most 4. It throws
        /// EndOfStreamException if the stream ends first.
        /// </summary>
        private void Fill(int count)
        {
            int offset = 0;
            int read = 0;
            if (count == 1)
            {
                read = stream.ReadByte();
                if (read == -1)
                {
                    ThrowEndOfStream();
                }
                buffer[0] = (byte)read;
                return;
            }
            do
            {
                // Stream.Read may return fewer bytes than requested, so the loop continues until
                // count bytes have arrived.
                read = stream.Read(buffer, offset, count - offset);
                if (read == 0)
                {
                    ThrowEndOfStream();
                }
                offset += read;
            }
            while (offset < count);
        }

        /// <summary>
        /// Clears the field before closing, so a second Close leaves the stream alone; any later
        /// read through this instance fails.
        /// </summary>
        public void Close()
        {
            Stream current = stream;
            stream = null;
            if (current != null)
            {
                current.Close();
            }
            buffer = null;
        }

        /// <summary>
        /// Unlike Fill, reaching the end of the stream early returns a shorter array instead of
        /// throwing. A negative count throws ArgumentOutOfRangeException.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            if (count < 0)
            {
                throw new ArgumentOutOfRangeException();
            }
            byte[] result = new byte[count];
            int offset = 0;
            do
            {
                int read = stream.Read(result, offset, count);
                if (read == 0)
                {
                    break;
                }
                offset += read;
                count -= read;
            }
            while (count > 0);
            if (offset != result.Length)
            {
                byte[] trimmed = new byte[offset];
                Buffer.BlockCopy(result, 0, trimmed, 0, offset);
                result = trimmed;
            }
            return result;
        }
    }

    /// <summary>
    /// Maps int keys to strings using linear probing over a power-of-two array, where hash &amp;
    /// (length - 1) picks the starting slot. A slot is empty when its Value is null, and entries
    /// are never removed.
    /// </summary>
    [DefaultMember("Item")]
    internal sealed class StringTable
    {
        private Slot[] slots;

        private int count;

        public StringTable()
        {
            slots = new Slot[16];
        }

        /// <summary>
        /// Example: a capacity of 20 doubles to 40, and size goes 16 → 32 → 64. If shifting
        /// overflows to a negative size, 16 is used instead.
        /// </summary>
        public StringTable(int capacity)
        {
            int size = 16;
            capacity <<= 1;
            for (; size < capacity && size > 0; size <<= 1)
            {
            }
            if (size < 0)
            {
                size = 16;
            }
            slots = new Slot[size];
        }

        public int GetCount()
        {
            return count;
        }

        /// <summary>
        /// Doubles the array and reinserts every entry at hash &amp; (newLength - 1), recounting as
        /// it goes. If doubling overflows, the current array is kept.
        /// </summary>
        private void Grow()
        {
            Slot[] oldSlots = slots;
            int oldLength = oldSlots.Length;
            int newLength = oldLength * 2;
            if (newLength <= 0)
            {
                return;
            }
            Slot[] newSlots = new Slot[newLength];
            int newCount = 0;
            for (int i = 0; i < oldLength; i++)
            {
                string value = oldSlots[i].Value;
                if (value != null)
                {
                    int hash = oldSlots[i].Hash;
                    int index = hash & newLength - 1;
                    while (true)
                    {
                        if (newSlots[index].Value == null)
                        {
                            newSlots[index].Value = value;
                            newSlots[index].Hash = hash;
                            newCount++;
                            break;
                        }
                        index++;
                        if (index >= newLength)
                        {
                            index = 0;
                        }
                    }
                }
            }
            slots = newSlots;
            count = newCount;
        }

        /// <summary>
        /// Probes from the starting slot until the key matches or an empty slot is reached,
        /// returning null when the key is absent. This ends because Insert keeps the table at most
        /// half full.
        /// </summary>
        public string Find(int hash)
        {
            Slot[] current = slots;
            int length = current.Length;
            int index = hash & length - 1;
            string result = null;
            while (true)
            {
                if (current[index].Hash == hash)
                {
                    result = current[index].Value;
                    break;
                }
                if (current[index].Value == null)
                {
                    break;
                }
                index++;
                if (index >= length)
                {
                    index = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Replaces the value for an existing key, or takes the first empty slot. Only new keys
        /// raise count, and exceeding half the slot count calls Grow; with 16 slots, the 9th key
        /// doubles the table to 32.
        /// </summary>
        public void Insert(int hash, string value)
        {
            Slot[] current = slots;
            int length = current.Length;
            int limit = length >> 1;
            int index = hash & length - 1;
            while (true)
            {
                int slotHash = current[index].Hash;
                bool empty = current[index].Value == null;
                if (slotHash == hash || empty)
                {
                    current[index].Value = value;
                    if (empty)
                    {
                        current[index].Hash = hash;
                        count++;
                        if (count > limit)
                        {
                            Grow();
                        }
                    }
                    return;
                }
                index++;
                if (index >= length)
                {
                    index = 0;
                }
            }
        }

        internal struct Slot
        {
            public int Hash;

            public string Value;
        }
    }
}
