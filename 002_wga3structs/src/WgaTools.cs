using System;
using System.Text;
using System.Text.RegularExpressions;
using wga3.structs.enums;
using wga3.structs.ui;

namespace wga3.structs
{
	/// <summary>
	/// Common tool library class
	/// </summary>
	public class WgaTools
	{
		/// <summary>
		/// Static time anchor corresponding to the wga3 time anchor at 2000-01-01 00:00:00
		/// </summary>
		public static readonly DateTime BASE_TIME_2000_01_01 = new DateTime(2000,1,1);
		/// <summary>
		/// The length of a day in milliseconds, 24*60*60*1000.
		/// </summary>
		public static readonly long MS_PER_DAY = 86400000L;

		/// <summary>
		/// Reads at most space bytes from offset and stops at the first zero byte, so a field that
		/// is fully used has no terminator. Each byte maps straight to the char of the same code
		/// (0..255). Example: bytes 41 42 00 43 with space 4 give "AB".
		/// </summary>
		public static String byteArrayToStringAnsi(byte[] source, int offset, int space)
		{
            int srcix=offset;
            char[] buf=new char[space];
            int buflen=0;
            int raw;
            for (int i=0;i<space;i++)
			{
                raw=source[srcix++];
                if (raw==0)
                    break;
                buf[i]=(char)raw;
                buflen++;
            }
            return new String(buf,0,buflen);
        }

        /// <summary>
        /// Writes exactly space bytes starting at offset: the text is cut to space chars and the
        /// rest is padded with zeros. When the text fills the field, no zero terminator is written.
        /// </summary>
        public static void stringToByteArrayAnsi(byte[] target, int offset, int space, String s)
		{
        int target_ix=offset;
			int remaining = space;
			int len = s.Length;
            if (len>remaining)
                len=remaining;
            for (int i=0;i<len;i++)
			{
                // Chars outside 1..255 become a blank (32). This keeps a zero out of the text,
                // since a zero would end the string on read, and keeps values that do not fit in
                // one byte out of the field.
                int c=(int)s[i];
                if (c<1 || c>255)
                    c=32;
                target[target_ix++]=(byte)c;
            }
            remaining-=len;
            while (remaining>0)
			{
                remaining--;
                target[target_ix++]=0;
            }
        }

        /// <summary>
        /// Uses the same 1..255 range that stringToByteArrayAnsi enforces, so a string that passes
        /// here is written without substitution. An empty string returns true.
        /// </summary>
        public static bool isValidAnsiString(String s)
		{
            int len=s.Length;
			int c;
            for (int i=0;i<len;i++)
			{
                c=(int)s[i];
                if (c<1 || c>255)
                    return false;

            }
            return true;
        }

        /// <summary>
        /// Fills target[offset] up to target[offset+space-1]. Nothing is written when space is zero
        /// or negative.
        /// </summary>
        public static void fillByteArray(byte[] target, int offset, int space, byte value)
		{
            int target_offs=offset;
            int end=offset+space;
            while (target_offs<end)
                target[target_offs++] = value;
        }

        /// <summary>
        /// Two null arrays count as equal. A null compared with a non-null array does not.
        /// </summary>
        public static bool equalsByteArrays(byte[] a1, byte[] a2)
		{
			if (null==a1 && null==a2)
                return true;
            if (null==a1 || null==a2)
                return false;
			if (a1.Length != a2.Length)
                return false;
            int len = a1.Length;
            for (int i=0;i<len;i++)
			{
                if (a1[i]!=a2[i])
                    return false;
            }
            return true;
        }

		
		
		/// <summary>
		/// Compares only the range from offset to offset+length-1. Both arrays must be at least
		/// offset+length long, otherwise the result is false. A null array never matches, not even
		/// another null.
		/// </summary>
		public static bool equalsByteArrays(byte[] a1, byte[] a2, int offset, int length)
		{
			if (null==a1)
				return false;
			if (null==a2)
				return false;
			
			int minlen=offset+length;
			
			if (a1.Length<minlen)
				return false;
			if (a2.Length<minlen)
				return false;
			
			for (int i=0;i<length;i++)
			{
				if (a1[offset] != a2[offset])
					return false;
				offset++;
			}
			return true;
		}
		
		
		
		/// <summary>
		/// An invalid pattern or a null argument makes the constructor or IsMatch throw, and that
		/// exception is reported as no match. IsMatch finds the pattern anywhere in the text unless
		/// the pattern itself is anchored.
		/// </summary>
		public static bool checkStringRegEx(String text, String regEx)
		{
			try
			{
				System.Text.RegularExpressions.Regex r=new System.Text.RegularExpressions.Regex(regEx);
				if (r.IsMatch(text))
					return true;
				return false;
			}
			catch
			{
				return false;
			}
        }
        
		
        /// <summary>
        /// Returns the number of days beginning from <see cref="DateTime"/> (2000-01-01 00:00:00)
        /// </summary>
        /// <param name="date">The date to convert.</param>
        /// <returns>Returns the number of days beginning from <see cref="DateTime"/> (2000-01-01 00:00:00)</returns>
        public static int convertDateToWgaDate(DateTime date)
		{
			// Drops the time of day so the count covers whole days. Example: 2000-01-03 15:00
			// gives 2.
			DateTime x=new DateTime(date.Year, date.Month, date.Day);
			TimeSpan span=x.Subtract(BASE_TIME_2000_01_01);
			double days_since_2000_01_01=span.TotalDays;
			// Dates before the anchor give negative results. The cast truncates toward zero, but
			// whole-day spans have no fraction.
			int result_int = (int) days_since_2000_01_01;
			return result_int;
        }

        public static DateTime convertWGA3DateToDate(int days_since_2000_01_01)
		{
			DateTime result = BASE_TIME_2000_01_01;
			result = result.AddDays(days_since_2000_01_01);
			return result;
        }

		/// <summary>
		/// Expects the form DD.MM.YYYY with the year in 2000..2099 and returns the day count from
		/// 2000-01-01. Example: "02.01.2000" gives 1. Any bad input returns null.
		/// </summary>
		public static int? parseWGADate_TTMMJJJJ(String date)
		{
			
			String sDate=date.Trim();
			
			if (sDate.Length!=10)
				return null;

			try
			{
				int tag = int.Parse(sDate.Substring(0,2));
				if (tag < 1 || tag > 31)
					return null;
				if (sDate[2] != '.')
					return null;
				int monat = int.Parse(sDate.Substring(3,2));
				if (monat < 1 || monat > 12)
					return null;
				if (sDate[5] != '.')
					return null;
				// int.Parse accepts a leading sign, so a field like "+1" can pass here; the range
				// checks still reject values outside their limits.
				int jahr = int.Parse(sDate.Substring(6,4));
				if (jahr < 2000 || jahr > 2099)
					return null;
				
				// An impossible day such as 31.02 makes the DateTime constructor throw, and the
				// catch below turns that into null.
				DateTime checkdate=new DateTime(jahr, monat, tag);
				if (checkdate.Day != tag)
					return null;
				
				return convertDateToWgaDate(checkdate);
			}
			catch (Exception)
			{
				return null;
			}
		}

        /// <summary>
        /// Converts the time of day to seconds since midnight and ignores the date. Example:
        /// 01:02:03 gives 3723.
        /// </summary>
        public static int convertDateToWgaTime(DateTime time)
		{
			int hours=time.Hour;
			int minutes=time.Minute;
			int seconds=time.Second;
			int result_seconds=seconds+minutes*60+hours*60*60;
			return result_seconds;
        }

        /// <summary>
        /// The result is placed on today's date. A value of 86400 or more carries into the
        /// following day.
        /// </summary>
        public static DateTime convertWGA3TimeToTime(int second_in_day)
		{
			int hours = second_in_day / (60*60);
			int restsec = second_in_day % (60*60);
			int minutes = restsec / 60;
			int seconds = restsec % 60;

			/*Base-Date*/
			DateTime result = DateTime.Today;
			result=result.AddHours(hours);
			result=result.AddMinutes(minutes);
			result=result.AddSeconds(seconds);
			return result;
        }

		/// <summary>
		/// Expects the form HH:MM:SS with a 24-hour clock and returns seconds since midnight, or
		/// null if the input does not match.
		/// </summary>
		public static int? parseWGATime_HHMMSS(String time)
		{
			String sTime=time.Trim();
			if (sTime.Length != 8)
				return null;
			
			try
			{
				int hours = int.Parse(sTime.Substring(0,2));
				if (hours<0 || hours>23)
					return null;
				if (sTime[2] != ':')
					return null;
				int minutes = int.Parse(sTime.Substring(3,2));
				if (minutes<0 || minutes>59)
					return null;
				if (sTime[5] != ':')
					return null;
				int seconds = int.Parse(sTime.Substring(6,2));
				if (seconds<0 || seconds>59)
					return null;

				return seconds+minutes*60+hours*60*60;
			}
			catch (Exception)
			{
				return null;
			}
		}
		
		public static String formatWga3Date(int wga3_date)
		{
			DateTime d=convertWGA3DateToDate(wga3_date);
			return d.Year+"-"+format2(d.Month)+"-"+format2(d.Day);
        }		

		/// <summary>
		/// Negative values return an empty string. Hours are not wrapped at 24, so 90000 gives
		/// "25:00:00".
		/// </summary>
		public static String formatWga3Time(int wga3_time)
		{
			if (wga3_time < 0)
				return "";
			int seconds=wga3_time%60;
			int minutes=(wga3_time/60)%60;
			int hours=wga3_time/3600;
			return format2(hours) + ":" + format2(minutes) + ":" + format2(seconds);
        }

		/// <summary>
        /// Converts an int value to a bit-presentation in a string format
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a bit-presentation in a string format </returns>
		public static String formatBin32(int value)
		{
			// Negative values already give 32 digits in two's complement. Positive values are
			// padded with leading zeros to reach 32.
			String raw=System.Convert.ToString(value, 2);
			int rawlen=raw.Length;
			if (rawlen==32)
				return raw;
			StringBuilder sb=new StringBuilder();
			while (rawlen<32)
			{
				sb.Append('0');
				rawlen++;
			}
			sb.Append(raw);
			return sb.ToString();

		}

        /// <summary>
        /// Converting an int value to a hex8-presentation in a string format.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a hex8-presentation in a string format </returns>
        public static String formatHex8(int value)
		{
			// Negative ints print as their two's-complement bit pattern, for example -1 gives
			// FFFFFFFF.
			return String.Format("{0:X8}", value);
		}
		/// <summary>
        /// Converting an int value to a hex4-presentation in a string format.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a hex4-presentation in a string format </returns>
        public static String formatHex4(int value)
		{
			// X4 sets only a minimum width. Larger values print more digits, and negative ones
			// print 8.
			return String.Format("{0:X4}", value);
		}
				/// <summary>
        /// Converting an int value to a hex2-presentation in a string format.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a hex2-presentation in a string format </returns>
        public static String formatHex2(int value)
		{
			return String.Format("{0:X2}", value);
		}
		/// <summary>
        /// Converting an unsigned int value to a hex8-presentation in a string format.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a hex8-presentation in a string format </returns>
        public static String formatHex8(uint value)
		{
			return String.Format("{0:X8}", value);
		}
		/// <summary>
        /// Converting an unsigned int value to a hex4-presentation in a string format.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a hex4-presentation in a string format </returns>
        public static String formatHex4(uint value)
		{
			return String.Format("{0:X4}", value);
		}
		/// <summary>
        /// Converting an unsigned int value to a hex2-presentation in a string format.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns a hex2-presentation in a string format</returns>
        public static String formatHex2(uint value)
		{
			return String.Format("{0:X2}", value);
		}

		/// <summary>
		/// Pads only 0..9 to two digits. Negative values keep their sign and are not padded.
		/// </summary>
		private static String format2(int value)
		{
			if (value>=0 && value<10)
				return "0"+value;
			else
				return ""+value;
		}

		/// <summary>
        /// Formates an int value to its string presentation by using the EnumIdType.
        /// </summary>
        /// <param name="type">The EnumIdType to convert to the given value.</param>
        /// <param name="value">The value to convert.</param>
        /// <returns>Returns the int value in a string format which corresponds to the EnumIdType</returns>
        public static String formatValue(EnumIdType type, int value)
		{
			// Any type other than Hex2, Hex4 or Hex8 is printed in decimal.
			switch (type)
			{
				case EnumIdType.Hex2:
					return "0x"+formatHex2(value);
				case EnumIdType.Hex4:
					return "0x"+formatHex4(value);
				case EnumIdType.Hex8:
					return "0x"+formatHex8(value);
				default:
					return value.ToString();
			}
		}
        /// <summary>
        /// Returns the description of the enumaria with its id
        /// </summary>
        /// <param name="value">The wgaValue to ask for the description.</param>
        /// <param name="type">used EnumIdType.</param>
        /// <returns>Returns the description of the enumaria with its id. Format="WgaConstantValue's id description"</returns>
        public static String createSelectionText(WgaConstantValue value, EnumIdType type)
		{
			StringBuilder sb=new StringBuilder();
			sb.Append(formatValue(type, value.getID()));
			sb.Append(' ');
			sb.Append(value.getDescription());
			return sb.ToString();
		}

        /// <summary>
        /// Checks the answer of an executed command for errors
        /// </summary>
        /// <param name="cmd">Command to get the error type</param>
        /// <param name="answer">The answer sent by the box</param>
        public static void checkAnswerForError(WgaCommand cmd, WGA32Message answer)
		{
			// The context is the class name of the command, or null when cmd is null. Both the
			// error-code check and the exception message take a null context.
			checkWgaMessageForErrorCodes(cmd?.GetType().Name, answer.getAnswerData());
		}

        /// <summary>
        /// Parse the error code of an wga3 request.
        /// </summary>
        /// <param name="context">Additional information to the error in case an exceptin is thrown.</param> 
        /// <param name="data">Byte array with the data of the answer message from the box</param> 
        /// <returns>Returns the length of the data</returns>
        public static int checkWgaMessageForErrorCodes(String context, byte[] data)
		{
			// The first two bytes of the answer data are the error code, high byte first. Any
			// value other than zero throws. On success the full data length is returned so the
			// caller can check its own length.
			int datalen=data.Length;
		   if (datalen<2)
			{
				StringBuilder sb=new StringBuilder();
				sb.Append("No error code in answer ");
				if (context!=null)
				{
					sb.Append("for ");
					sb.Append(context);
					sb.Append(' ');
				}
				sb.Append('(');
				sb.Append("minimum of 2 bytes expected, length is ");
				sb.Append(datalen);
				sb.Append(')');
				throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, sb.ToString());
			}
			int pc_err=WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 0);
			if (pc_err!=0)
			{
				throw WgaException.createForPcCommError(context, pc_err);
			}
			return datalen;
		}
		/// <summary>
        ///Checks the wga message for missing bytes
        /// </summary>
        /// <param name="context">Additional information to the error in case an exceptin is thrown.</param> 
        /// <param name="datalen">Length of the data.</param> 
        /// <param name="expected_length">Expected length of data.</param> 
        /// <param name="is_minimum_length">Defines wether the data is equal to the expected length or it's just the minimum.</param> 
        public static void checkWgaMessageForMissingBytes(String context, int datalen, int expected_length, bool is_minimum_length)
		{
			// Only a shortage throws; extra bytes are always allowed. The flag changes the message
			// text only.
			if (datalen<expected_length)
			{
				StringBuilder sb=new StringBuilder();
				sb.Append("Invalid data length ");
				if (context!=null)
				{
					sb.Append("for ");
					sb.Append(context);
					sb.Append(' ');
				}
				sb.Append('(');
				if (is_minimum_length)
					sb.Append("minimum of ");
				sb.Append(expected_length);
				sb.Append(" bytes expected, length is ");
				sb.Append(datalen);
				sb.Append(')');
				throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, sb.ToString());
			}
		}

		public static void checkWgaMessageForMissingBytes(String context, int datalen, int expected_length)
		{
			checkWgaMessageForMissingBytes(context, datalen, expected_length, false);
		}
		
		/// <summary>
        /// Reads a string from a wga3-message.
        /// </summary>
        /// <param name="context">Additional information to the error in case an exceptin is thrown.</param> 
        /// <param name="data">Byte array which contains the data.</param> 
        /// <param name="offset">Offset in the data where the string begins.</param> 
        /// <param name="is_last_element">Defines wether the element is the last one in the byte array</param> 
        public static String readStringFromMessage(String context, byte[] data, int offset, bool is_last_element)
		{
			int datalen=data.Length;
			checkWgaMessageForMissingBytes(context, datalen, offset+2, true);
			
			// The string field is a 16-bit length, high byte first, followed by that many bytes.
			// For example, offset 4 with size 3 needs 9 bytes in total.
			int size = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, offset);
			// For a field that is not last, the message says the length is a minimum, because more
			// fields follow it.
			checkWgaMessageForMissingBytes(context, datalen, offset+2+size, !is_last_element);
			// A zero byte inside the declared size ends the string early.
			return byteArrayToStringAnsi(data, offset+2, size);
		}


        /// <summary>
        /// Checks the message for invalid values.
        /// </summary>
        /// <param name="context">Additional information to the error in case an exceptin is thrown.</param> 
        /// <param name="control_raw">the raw value of the control to check.</param> 
        /// <param name="value_class">the class of the WgaConstantValue.</param> 
        /// <param name="control">control is null.</param> 
        public static void checkWgaMessageForInvalidControl(String context, int control_raw, Type value_class, WgaConstantValue control)
		{
			if (control==null)
			{
				StringBuilder sb=new StringBuilder();
				sb.Append("Invalid value for ");
				if (context!=null)
				{
					sb.Append(context);
					sb.Append('.');
				}
				sb.Append("control (");
				if (value_class!=null)
					sb.Append(value_class.Name);
				else
					sb.Append("WgaConstantValue");
				sb.Append("): ");
				sb.Append(control_raw);
				throw new WgaException(WgaException.ERR_INVALID_ANSWER, sb.ToString());
			}
		}
		/// <summary>
        /// Checks if a WgaConstantValue exists.
        /// </summary>
        /// <param name="context">Additional information to the error in case an exceptin is thrown.</param> 
        /// <param name="value_class">The class of the WgaConstantValue.</param> 
        /// <param name="raw_value">The raw value of the WgaConstantValue.</param> 
        /// <param name="value">The WgaConstantValue to check.</param> 
        /// <exception cref="WgaException.ERR_INVALID_ANSWER">The WgaConstantValue does not exist.</exception>
        public static void checkExistingEnum(String context, Type value_class, int raw_value, WgaConstantValue value)
		{
			if (value==null)
			{
				StringBuilder sb=new StringBuilder();
				sb.Append("Unknown value for enum value ");
				if (context!=null)
				{
					sb.Append(context);
					sb.Append('.');
				}
				if (value_class!=null)
					sb.Append(value_class.Name);
				else
					sb.Append("WgaConstantValue");
				sb.Append(": ");
				sb.Append(raw_value);
				throw new WgaException(WgaException.ERR_INVALID_ANSWER, sb.ToString());
			}
		}
		
		
		public static readonly uint CRC32_DEFAULT_SEED=0xffffffff;
		/**
		* Crc wird invertiert (1-Komplement).
		*/
		public static readonly bool CRC32_DEFAULT_INVERT=true;
		
		/**
		* Polynom nach Invertierung.
		*/
		private static readonly uint CRC32_POLYNOM=0xedb88320;
		
		/// <summary>
		/// Computes the reflected CRC-32 with polynomial 0xEDB88320, start value 0xFFFFFFFF and a
		/// final inversion. The check value for the ASCII text "123456789" is CBF43926.
		/// </summary>
		public static uint calcCRC32(byte[] data)
		{
			return calcCRC32(data, 0, data.Length, CRC32_DEFAULT_SEED, CRC32_DEFAULT_INVERT);
		}

		
		public static uint calcCRC32(byte[] data, int offset, int len, uint seed, bool invert)
		{
			uint crc=seed;
			int j=offset;
			for (int i=0;i<len;i++)
			{
				// Bytes are processed least significant bit first, which is why the shift goes
				// right and the reversed polynomial is used.
				crc^=data[j++];
				for (int k=0;k<8;k++)
				{
					uint kompl=crc & 0x00000001;
					crc>>=1;
					if (kompl!=0)
						crc^=CRC32_POLYNOM;
				}
			}
			if (invert)
			{
				crc^=0xFFFFFFFF;
			}
			
			// The mask changes nothing on a 32-bit uint.
			return crc & 0xFFFFFFFF;
		}
	}


    
    
    /// <summary>
    /// Helper class to enable differences between wga-values to show in layout.
    /// </summary>
    public class WgaValueDescriptionBuilder
	{
		public StringBuilder sb;

		public WgaValueDescriptionBuilder()
		{
			sb=new StringBuilder();
		}

		public String getResult()
		{
			return sb.ToString();
		}

		public void append(String s)
		{
			sb.Append(s);
		}

		public void appendEnumDetails(int indent, WgaConstantValue value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(WgaTools.formatValue(value.getEnumIdType(), value.getID()));
			sb.Append(' ');
			sb.Append(value.getDescription());
			sb.Append('\r');
			sb.Append('\n');
		}
		public void appendBitmapBitDetails(int indent, WgaConstantBitmapValue valuetype, bool value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(WgaTools.formatValue(valuetype.getEnumIdType(), valuetype.getID()));
			sb.Append(' ');
			sb.Append(valuetype.getMnemonic());
			sb.Append(':');
			sb.Append(' ');
			sb.Append(value);
			sb.Append('\r');
			sb.Append('\n');
		}
		/// <summary>
		/// When only_set_bits is true, bits that are false are left out completely.
		/// </summary>
		public void appendBitmapBitDetails(int indent, WgaConstantBitmapValue valuetype, bool value , bool only_set_bits)
		{
			if (only_set_bits)
			{
				if (! value)
				{
					return;
				}
			}
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(WgaTools.formatValue(valuetype.getEnumIdType(), valuetype.getID()));
			sb.Append(' ');
			sb.Append(valuetype.getMnemonic());
			sb.Append(':');
			sb.Append(' ');
			sb.Append(value);
			sb.Append('\r');
			sb.Append('\n');
		}

		public void appendLine(int indent, String line)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(line);
			sb.Append('\r');
			sb.Append('\n');
		}


		public void appendValue(int indent, string description, int value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			sb.Append(value);
			sb.Append('\r');
			sb.Append('\n');
		}

		public void appendValue(int indent, string description, string value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			sb.Append(value);
			sb.Append('\r');
			sb.Append('\n');
		}
		public void appendValue(int indent, string description, bool value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			sb.Append(value);
			sb.Append('\r');
			sb.Append('\n');
		}

		/// <summary>
		/// A null value throws, because ToString() is called on it.
		/// </summary>
		public void appendValue(int indent, string description, object value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			sb.Append(value.ToString());
			sb.Append('\r');
			sb.Append('\n');
		}

		/// <summary>
		/// With hex the bytes print as space-separated two-digit hex values, for example "0A FF".
		/// Without hex they print in decimal as [10, 255].
		/// </summary>
		public void appendValue(int indent, string description, byte[] value, bool hex)
		{
			int i;
			for (i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			if (hex)
			{
				for (i=0;i<value.Length;++i)
				{
					if (i>0)
					{
						sb.Append(' ');
					}
					sb.Append(WgaTools.formatHex2(value[i]));
				}
			}
			else
			{
				sb.Append('[');
				for (i=0;i<value.Length;++i)
				{
					if (i>0)
					{
						sb.Append(", ");
					}
					sb.Append(value[i]);
				}
				sb.Append(']');
			}
			sb.Append('\r');
			sb.Append('\n');
		}

		public void appendValue(int indent, string description, int[] value, bool hex)
		{
			int i;
			for (i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			if (hex)
			{
				for (i=0;i<value.Length;++i)
				{
					if (i>0)
					{
						sb.Append(' ');
					}
					// Each int prints as 8 hex digits, and negative values appear in two's
					// complement.
					sb.Append(WgaTools.formatHex8(value[i]));
				}
			}
			else
			{
				sb.Append('[');
				for (i=0;i<value.Length;++i)
				{
					if (i>0)
					{
						sb.Append(", ");
					}
					sb.Append(value[i]);
				}
				sb.Append(']');
			}
			sb.Append('\r');
			sb.Append('\n');
		}

		public void appendValue(int indent, string description, WgaConstantValue value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			sb.Append(WgaTools.formatValue(value.getEnumIdType(), value.getID()));
			sb.Append(' ');
			sb.Append(value.getDescription());
			sb.Append('\r');
			sb.Append('\n');
		}

		public void appendValue(int indent, string description, EnumIdType type, int value)
		{
			for (int i=0;i<indent;++i)
			{
				sb.Append(' ');
			}
			sb.Append(description);
			sb.Append(':');
			sb.Append(' ');
			sb.Append(WgaTools.formatValue(type, value));
			sb.Append('\r');
			sb.Append('\n');
		}

		public override String ToString()
		{
			return sb.ToString();
		}
	}
}
