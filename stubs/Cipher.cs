// Stand-in: StringResolver's entry cipher. The program's strings are hidden by the owner's rule, so
// this decrypts nothing and always throws. The resolver's resource is not part of the code either,
// so a run stops in StringResolver before it gets here.
using System;

internal static class Cipher
{
    public static byte[] Decrypt(byte[] key, byte[] data)
    {
        throw new NotSupportedException("The program's hidden strings are not decrypted in this build.");
    }
}
