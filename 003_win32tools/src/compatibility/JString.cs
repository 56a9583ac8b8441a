/*
 * Converts a string to one byte per char by keeping the low 8 bits of each code unit. Null yields
 * an empty array.
 */
using System;

namespace compatibility
{
    public static class JString
    {
        public static byte[] getBytes(String s) {
            if (s == null) {
                return new byte[0];
            }

            char[] c = s.ToCharArray();
            int len = c.Length;
            byte[] result = new byte[len];

            for (int i = 0; i < len; i++) {
                // Example: 'é' (0xE9) stays 0xE9, while U+0141 becomes 0x41.
                result[i] = (byte) (c[i] & 0xFF);
            }

            return result;
        }
    }
}
