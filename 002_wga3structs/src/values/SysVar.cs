/*
 * Holds one typed system variable: an id from SysVarValues, a type code from WgaSysVarType and a
 * boxed value. Values come from the static factories or from the byte[] constructor, which parses
 * a received message. They leave through createSerializedData, the getValueAs accessors or
 * createLogData. The boxed CLR type is tied to the type code: STRING holds string, DWORD and ENUM
 * hold long, LONG, DATE and TIME hold int, and BOOL holds bool. The serializer unboxes by exactly
 * those types, so a value stored under any other type fails there with an invalid cast.
 */
using System;
using wga3.structs.enums;

namespace wga3.structs.values
{
	public class SysVar : WgaStruct
	{
		//	wga3/structs/values/SysVar.java
		//	begin of methods: SysVar.java
		//	begin of method: SysVar(enums/SysVarValues, enums/WgaSysVarType)
		private SysVar(SysVarValues nr, WgaSysVarType type)
		{
			this.nr = nr;
			this.typ = type;
			// Left null here; each factory assigns a value boxed to match the type code it passes.
			this.value = null;
		}

		//end of method

		//	begin of method: createValue_String(enums/SysVarValues, string)
		public static SysVar createValue_String(SysVarValues nr, string value)
		{
			SysVar result = new SysVar(nr, WgaSysVarType.SYSVAR_TYPE_STRING);
			result.value = value;
			return result;
		}

		//end of method

		//	begin of method: createValue_Dword(enums/SysVarValues, long)
		public static SysVar createValue_Dword(SysVarValues nr, long value)
		{
			SysVar result = new SysVar(nr, WgaSysVarType.SYSVAR_TYPE_DWORD);
			result.value = value;
			return result;
		}

		//end of method

		//	begin of method: createValue_Long(enums/SysVarValues, int)
		public static SysVar createValue_Long(SysVarValues nr, int value)
		{
			SysVar result = new SysVar(nr, WgaSysVarType.SYSVAR_TYPE_LONG);
			result.value = value;
			return result;
		}

		//end of method

		//	begin of method: createValue_Bool(enums/SysVarValues, bool)
		public static SysVar createValue_Bool(SysVarValues nr, bool value)
		{
			SysVar result = new SysVar(nr, WgaSysVarType.SYSVAR_TYPE_BOOL);
			result.value = value;
			return result;
		}

		//end of method

		//	begin of method: createValue_Enum(enums/SysVarValues, long)
		public static SysVar createValue_Enum(SysVarValues nr, long value)
		{
			SysVar result = new SysVar(nr, WgaSysVarType.SYSVAR_TYPE_ENUM);
			result.value = value;
			return result;
		}

		//end of method

		//	begin of method: createValueDate(enums/SysVarValues, Date)
		public static SysVar createValueDate(SysVarValues nr, System.DateTime date)
		{
			// The date is converted to its int form by WgaTools and stored under type LONG, not
			// DATE, so getValueAsString prints it as a plain number rather than through
			// formatWga3Date.
			return createValue_Long(nr, WgaTools.convertDateToWgaDate(date));
		}

		//end of method

		//	begin of method: createValueDate(enums/SysVarValues, int)
		public static SysVar createValueDate(SysVarValues nr, int wga_date)
		{
			// Stores the already converted int under type LONG, just as the DateTime overload
			// does.
			return createValue_Long(nr, wga_date);
		}

		//end of method

		//	begin of method: createValueTime(enums/SysVarValues, Date)
		public static SysVar createValueTime(SysVarValues nr, System.DateTime time)
		{
			// Time is stored under type DWORD as a long, so getValueAsString prints the number;
			// getValueAsTime still converts it back, because getValueAsInt truncates the long to
			// int.
			return createValue_Dword(nr, WgaTools.convertDateToWgaTime(time));
		}

		//end of method

		//	begin of method: createValueTime(enums/SysVarValues, int)
		public static SysVar createValueTime(SysVarValues nr, int wga_time)
		{
			// The int is widened to long by the call, which matches the long that DWORD values
			// must hold.
			return createValue_Dword(nr, wga_time);
		}

		//end of method

		//	begin of method: getValueAsInt()
		public int getValueAsInt()
		{
			// Reduces any numeric or bool value to an int; string and null values both yield 0.
			if (this.value is int)
			{
				return (int)this.value;
			}
			else if (this.value is long)
			{
				// Keeps the low 32 bits of the long. A DWORD 4294967295 read from the wire comes
				// back as -1, the same bits the constructor masked.
				return (int)(long)this.value;
			}
			else if (this.value is bool)
			{
				// true maps to 1 and false to 0, the same encoding createSerializedData writes for
				// BOOL.
				return (bool)this.value ? 1 : 0;
			}
			else
			{
				return 0;
			}
		}

		//end of method

		//	begin of method: getValueAsDate()
		public System.DateTime getValueAsDate()
		{
			// Interprets the int form through WgaTools, so it also works on LONG values made by
			// createValueDate.
			return WgaTools.convertWGA3DateToDate(getValueAsInt());
		}

		//end of method

		//	begin of method: getValueAsTime()
		public System.DateTime getValueAsTime()
		{
			return WgaTools.convertWGA3TimeToTime(getValueAsInt());
		}

		//end of method

		//	begin of method: getValueAsString()
		public string getValueAsString()
		{
			// A null value yields null rather than empty text.
			if (this.value == null)
			{
				return null;
			}
			// The text is chosen by type code, not by boxed type: a STRING code expects a string
			// box and a BOOL code a bool box.
			switch (typ.id)
			{
				case WgaSysVarType.id_STRING:
					return (string)this.value;
				case WgaSysVarType.id_DWORD:
				case WgaSysVarType.id_LONG:
				case WgaSysVarType.id_ENUM:
					return this.value.ToString();
				// The factories never set DATE or TIME; values with these codes come from the
				// byte[] constructor as int, and both are formatted through getValueAsInt.
				case WgaSysVarType.id_DATE:
					return WgaTools.formatWga3Date(getValueAsInt());
				case WgaSysVarType.id_TIME:
					return WgaTools.formatWga3Time(getValueAsInt());
				case WgaSysVarType.id_BOOL:
					return ((bool)this.value) ? "true" : "false";
				// An unknown code returns empty text rather than throwing.
				default:
					return "";
			}
		}

		//end of method

		//	begin of method: SysVar(byte[])
		public SysVar(byte[] data)
		{
			// After the checks, the id word sits at offset 2 (high byte first), the type code at
			// 4, the value length at 5 and the value from offset 6.
			var struct_type_name = this.GetType().Name;
			var byteCount = WgaTools.checkWgaMessageForErrorCodes(struct_type_name, data);
			// 24 / 4 is 6, which matches the six bytes in front of the value; each case below then
			// demands its exact total length.
			WgaTools.checkWgaMessageForMissingBytes(struct_type_name, byteCount, 24 / 4, true);
			var id = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
			nr = SysVarValues.getItemForId(id);
			WgaTools.checkExistingEnum(struct_type_name, typeof(SysVarValues), id, nr);
			var iType = (int)(data[4] & 0xFF);
			this.typ = WgaSysVarType.getItemForId(iType);
			WgaTools.checkExistingEnum(struct_type_name, typeof(WgaSysVarType), iType, this.typ);
			switch (this.typ.id)
			{
				// Every fixed-size type requires a total length of exactly 10 (6 header bytes plus
				// 4 value bytes) and a length byte of 4; either mismatch throws
				// ERR_INVALID_DATA_LENGTH.
				case WgaSysVarType.id_BOOL:
					if (data.Length != 10)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type BOOL");
					}
					if (data[5] != 4)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type BOOL");
					}
					var i1 = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
					// Any nonzero 32-bit value counts as true.
					this.value = (i1 != 0) ? true : false;
					break;
				case WgaSysVarType.id_DATE:
					if (data.Length != 10)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type DATE");
					}
					if (data[5] != 4)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type DATE");
					}
					var i2 = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
					this.value = i2;
					break;
				case WgaSysVarType.id_DWORD:
					if (data.Length != 10)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type DWORD");
					}
					if (data[5] != 4)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type DWORD");
					}
					var i3 = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
					// Masking with a long constant widens the signed int to its unsigned value:
					// bytes FF FF FF FF give -1 before the mask and 4294967295 after it, boxed as
					// long.
					this.value = (i3 & 0xFFFFFFFFL);
					break;
				case WgaSysVarType.id_ENUM:
					if (data.Length != 10)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type ENUM");
					}
					if (data[5] != 4)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type ENUM");
					}
					var i4 = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
					// ENUM values are masked the same way, so they are also boxed as long.
					this.value = (i4 & 0xFFFFFFFFL);
					break;
				case WgaSysVarType.id_LONG:
					if (data.Length != 10)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type LONG");
					}
					if (data[5] != 4)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type LONG");
					}
					var i5 = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
					this.value = i5;
					break;
				case WgaSysVarType.id_STRING:
					// The length byte must be 1 to 43, and the message must be exactly that long
					// past offset 6; for example, a length of 5 needs 11 bytes in total. An empty
					// string can therefore not be parsed.
					var iStrLen = data[5];
					if (iStrLen < 1 || iStrLen > 43)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type STRING");
					}
					if (data.Length != iStrLen + 6)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type STRING");
					}
					this.value = WgaTools.byteArrayToStringAnsi(data, 6, iStrLen);
					break;
				case WgaSysVarType.id_TIME:
					if (data.Length != 10)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type TIME");
					}
					if (data[5] != 4)
					{
						throw new WgaException(WgaException.ERR_INVALID_DATA_LENGTH, "Invalid data length for SysVar of type TIME");
					}
					var i6 = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 6);
					this.value = i6;
					break;
				default:
					throw new WgaException(WgaException.ERR_INVALID_ANSWER, "Invalid Type Code for SysVar");
			}
		}

		//end of method

		//	begin of method: createSerializedData()
		public byte[] createSerializedData()
		{
			// Serializes without the two leading bytes that the constructor skips: id word at 0,
			// type at 2, length at 3 and value from 4, so every offset is two below the parsed
			// layout.
			int iStrLen;
			if (this.typ.Equals(WgaSysVarType.SYSVAR_TYPE_STRING))
			{
				var str_value = (string)this.value;
				// The length byte takes the string's char count, and the buffer holds exactly that
				// many ANSI bytes; "ABC" gives 7 bytes: id, type, 3, then the three characters.
				iStrLen = str_value.Length;
			}
			else
			{
				// Every other type writes a 4-byte big-endian value with length 4, giving an
				// 8-byte result.
				iStrLen = 4;
			}
			var result = new byte[4 + iStrLen];
			WgaBinaryTools_HiByteFirst.wordToByteArray(result, 0, nr.id);
			result[2] = (byte)(this.typ.id);
			result[3] = (byte)(iStrLen);
			switch (typ.id)
			{
				case WgaSysVarType.id_BOOL:
					var bool_value = ((bool)value) ? 1 : 0;
					WgaBinaryTools_HiByteFirst.intToByteArray(result, 4, bool_value);
					break;
				case WgaSysVarType.id_DATE:
					var date_value = (int)value;
					WgaBinaryTools_HiByteFirst.intToByteArray(result, 4, date_value);
					break;
				case WgaSysVarType.id_DWORD:
					// Unboxing needs a boxed long; the cast keeps the low 32 bits, so 4294967295
					// is written as FF FF FF FF.
					var dword_value = (int)(long)value;
					WgaBinaryTools_HiByteFirst.intToByteArray(result, 4, dword_value);
					break;
				case WgaSysVarType.id_ENUM:
					var enum_value = (int)(long)value;
					WgaBinaryTools_HiByteFirst.intToByteArray(result, 4, enum_value);
					break;
				case WgaSysVarType.id_LONG:
					// LONG, DATE and TIME need a boxed int here; a boxed long would throw
					// InvalidCastException.
					var long_value = (int)value;
					WgaBinaryTools_HiByteFirst.intToByteArray(result, 4, long_value);
					break;
				case WgaSysVarType.id_STRING:
					WgaTools.stringToByteArrayAnsi(result, 4, iStrLen, (string)value);
					break;
				case WgaSysVarType.id_TIME:
					var time_value = (int)value;
					WgaBinaryTools_HiByteFirst.intToByteArray(result, 4, time_value);
					break;
				// An unknown code leaves the four value bytes at zero from the array allocation.
				default:
					break;
			}
			return result;
		}

		//end of method

		//	begin of method: createLogData(int)
		public string createLogData(int indent)
		{
			// Writes a heading at indent, then nr, typ and value indented two more.
			var next_indent = indent + 2;
			var sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "SysVar: ");
			sb.appendValue(next_indent, "nr", nr);
			sb.appendValue(next_indent, "typ", typ);
			sb.appendValue(next_indent, "value", value);
			return sb.getResult();
		}

		//end of method
		//	end of methods: SysVar.java
		//	begin of fields: SysVar.java
		public SysVarValues nr;
		/// <summary>
		/// Decides both how value must be boxed and which wire length is used.
		/// </summary>
		public WgaSysVarType typ;
		/// <summary>
		/// Boxed payload whose CLR type must match typ, as described for the class.
		/// </summary>
		public object value;
		//	end of fields: SysVar.java
	}
}
