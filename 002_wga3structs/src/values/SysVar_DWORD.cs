namespace wga3.structs.values
{
	/// <summary>
	/// A block number paired with one raw 32-bit value. Both are big-endian on the wire.
	/// </summary>
	public class SysVar_DWORD : WgaStruct
	{
		//	wga3/structs/values/SysVar_DWORD.java
		//	begin of fields: SysVar_DWORD.java
		public int block_no;
		public int value;
		//	end of fields: SysVar_DWORD.java
		//	begin of constructors: SysVar_DWORD.java
		//	begin of constructor: SysVar_DWORD(int, int)
		public SysVar_DWORD(int block_no, int value)
		{
			this.block_no = block_no;
			this.value = value;
		}

		//end of constructor

		//	begin of constructor: SysVar_DWORD(byte[])
		public SysVar_DWORD(byte[] data)
		{
			var struct_type_name = this.GetType().Name;
			var byteCount = WgaTools.checkWgaMessageForErrorCodes(struct_type_name, data);
			// The answer must carry 8 bytes: two leading bytes, a word block number at 2, and an
			// int value at 4.
			WgaTools.checkWgaMessageForMissingBytes(struct_type_name, byteCount, 8);
			block_no = WgaBinaryTools_HiByteFirst.byteArrayToWord(data, 2);
			value = WgaBinaryTools_HiByteFirst.byteArrayToInt(data, 4);
		}

		//end of constructor
		//	end of constructors: SysVar_DWORD.java
		//	begin of methods: SysVar_DWORD.java
		//	begin of method: createSerializedData()
		public byte[] createSerializedData()
		{
			// The outgoing form has no leading bytes: a 2-byte block number followed by the 4-byte
			// value, 6 bytes in all.
			var data = new byte[2 + (2 + 2)];
			WgaBinaryTools_HiByteFirst.wordToByteArray(data, 0, this.block_no);
			WgaBinaryTools_HiByteFirst.intToByteArray(data, 2, this.value);
			return data;
		}

		//end of method

		//	begin of method: createLogData(int)
		public string createLogData(int indent)
		{
			var next_indent = indent + 2;
			var sb = new WgaValueDescriptionBuilder();
			sb.appendLine(indent, "SysVar_DWORD: ");
			sb.appendValue(next_indent, "block_no", block_no);
			// The value is logged both as 8 hex digits and as a signed decimal, so 0xFFFFFFFF also
			// shows as -1.
			sb.appendValue(next_indent, "value", "0x" + WgaTools.formatHex8(value) + " (" + value + ")");
			return sb.getResult();
		}

		//end of method
		//	end of methods: SysVar_DWORD.java
	}
}
