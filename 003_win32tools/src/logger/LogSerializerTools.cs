/*
 * Log Serialization Tools
 */
using System;
using System.Text;

namespace logger
{
    /// <summary>
    /// Static helpers that append name/value pairs, quoted and escaped strings, and hex or ASCII
    /// byte dumps to a caller's StringBuilder.
    /// </summary>
    public class LogSerializerTools
    {
        /// <summary>
        /// writeProperty emits name=value and always quotes the value, numbers and booleans
        /// included. For example, count 3 becomes count="3" and a null string becomes name=null.
        /// </summary>
        public static void writeProperty(StringBuilder sb, String name, String value)
        {
            sb.Append(name);
            sb.Append('=');
            LogSerializerTools.writeString(sb, value);
        }

        public static void writeProperty(StringBuilder sb, String name, int value)
        {
            sb.Append(name);
            sb.Append('=');
            LogSerializerTools.writeString(sb, value.ToString());
        }

        /// <summary>
        /// double.ToString() follows the current culture, so the decimal separator may be a comma,
        /// as in "1,5".
        /// </summary>
        public static void writeProperty(StringBuilder sb, String name, double value)
        {
            sb.Append(name);
            sb.Append('=');
            LogSerializerTools.writeString(sb, value.ToString());
        }

        public static void writeProperty(StringBuilder sb, String name, long value)
        {
            sb.Append(name);
            sb.Append('=');
            LogSerializerTools.writeString(sb, value.ToString());
        }

        public static void writeProperty(StringBuilder sb, String name, bool value)
        {
            sb.Append(name);
            sb.Append('=');
            LogSerializerTools.writeString(sb, (value) ? "true" : "false");
        }

        // Convenience for just one property serialization
        public static void writeValue(StringBuilder sb, String name, String value)
        {
            // Unlike writeProperty, the separator is a colon, and only this string overload quotes
            // its value. The numeric and boolean overloads below append bare text such as size:3
            // or ok:true.
            sb.Append(name);
            sb.Append(':');
            LogSerializerTools.writeString(sb, value);
        }

        public static void writeValue(StringBuilder sb, String name, int value)
        {
            sb.Append(name);
            sb.Append(':');
            sb.Append(value);
        }

        public static void writeValue(StringBuilder sb, String name, double value)
        {
            sb.Append(name);
            sb.Append(':');
            sb.Append(value);
        }

        public static void writeValue(StringBuilder sb, String name, long value)
        {
            sb.Append(name);
            sb.Append(':');
            sb.Append(value);
        }

        public static void writeValue(StringBuilder sb, String name, bool value)
        {
            sb.Append(name);
            sb.Append(':');
            sb.Append((value) ? "true" : "false");
        }

        /// <summary>
        /// A null string becomes the bare word null without quotes. Any other string is wrapped in
        /// double quotes, with backslash and double quote each escaped by a preceding backslash.
        /// </summary>
        public static void writeString(StringBuilder sb, String s)
        {
            if (s == null)
            {
                sb.Append("null");
            }
            else
            {
                sb.Append('"');
                foreach (char ch in s)
                {
                    switch (ch)
                    {
                        case '\\':
                            sb.Append("\\\\");
                            break;
                        case '\"':
                            sb.Append("\\\"");
                            break;
                        default:
                            if ((ch >= ' ') && (ch <= 0xFF))
                            {
                                sb.Append(ch);
                            }
                            else
                            {
                                sb.Append('\\');
                                sb.Append('u');
                                sb.Append(LogSerializerTools.formatHex4(ch));
                            }

                            break;
                    }
                }
                sb.Append('"');
            }
        }

        /// <summary>
        /// Pads a single hex digit to two, so 10 gives "A" and then "0A". Any result that is not
        /// exactly two digits also gets one leading zero, so 256 gives "0100".
        /// </summary>
        public static String formatHex2(int value)
        {
            String hex = value.ToString("X");
            if (hex.Length == 2)
            {
                return hex;
            }
            return "0" + hex;
        }

        /// <summary>
        /// Left-pads the uppercase hex to four digits, so 0x41 gives "0041". A result already four
        /// digits or longer is returned unchanged, because zeroCount is then zero or negative and
        /// the loop does not run.
        /// </summary>
        public static String formatHex4(int value)
        {
            String hex = value.ToString("X");
            if (hex.Length == 4)
            {
                return hex;
            }

            StringBuilder sb = new StringBuilder();
            int zeroCount = 4 - hex.Length;
            for (int i = 0; i < zeroCount; i++)
            {
                sb.Append('0');
            }
            sb.Append(hex);
            return sb.ToString();

        }

        /// <summary>
        /// Renders bytes as two-digit uppercase hex separated by single spaces, so {1, 255} gives
        /// "01 FF". Null input returns null, and an empty array returns an empty string.
        /// </summary>
        public static String formatHexDump(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(LogSerializerTools.formatHex2(b & 0xFF));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Copies bytes 32 through 127 as characters and writes every other byte as $ plus two hex
        /// digits. For example, {0x41, 0x0A} gives "A$0A". Null input returns null.
        /// </summary>
        public static String formatAsciiDump(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                int val = b & 0xFF;
                char c = (char)val;
                if ((val >= 32) && (val <= 35))
                {
                    sb.Append(c);
                }
                else if ((val >= 36) && (val <= 127))
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append('$');
                    sb.Append(LogSerializerTools.formatHex2(val));
                }
            }
            return sb.ToString();
        }
    }
}
