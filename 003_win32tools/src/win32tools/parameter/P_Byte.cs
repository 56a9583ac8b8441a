using System;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert den C-Datentyp PBYTE
	/// C-Datentyp: <b>PBYTE</b>
	/// </summary>
	public class P_Byte : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// Name reported by getStructureType and passed to checkNullPointer, so errors from this
		/// class carry it.
		/// </summary>
		private const string structureName="PBYTE";

		/// <summary>
		/// Konstruktor
		/// </summary>
		private P_Byte()
		{ }


		/// <summary>
		/// Erstellt ein neues P_Byte-Objekt
		/// </summary>
		/// <returns>Das neue P_Byte-Objekt</returns>
		public static P_Byte create()
		{
			P_Byte me=new P_Byte();
			// One byte is allocated, so every indexed accessor below accepts only element 0.
			me.allocMemory(1);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_Byte-Objekt mit einem Wert
		/// </summary>
		/// <param name="value">Der Wert</param>
		/// <returns>Das neue P_Byte-Objekt</returns>
		public static P_Byte create(byte value)
		{
			P_Byte me=new P_Byte();
			me.allocMemory(1);
			Win32Base.doPokeByte(me.adr,0,value);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_Byte-Objekt mit einem Wert
		/// </summary>
		/// <param name="value">Der Wert</param>
		/// <returns>Das neue P_Byte-Objekt</returns>
		public static P_Byte create(uint newSize,byte[] values)
		{
			// A null array is allowed and leaves the buffer unwritten; an array longer than
			// newSize is rejected before any memory is allocated.
			if ((values!=null)
				&& (values.Length>newSize)
				) throw new WinException(WinException.ERR_ParamSize);

			P_Byte me=new P_Byte();
			me.allocMemory(newSize);
			if (values!=null)
			{
				// Only values.Length bytes are copied; any bytes past them up to newSize are not
				// written here.
				Win32Base.doPokeBytes(me.adr,0,values,0,(uint)values.Length);
			}
			return me;
		}


		/// <summary>
		/// Erstellt ein neues P_Byte-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_Byte-Objekt</returns>
		public new static P_Byte createAt(IntPtr adr)
		{
			P_Byte me=new P_Byte();
			// The object only wraps memory at adr; the caller must keep that block alive and at
			// least one byte long.
			me.allocParentMemory(adr,1);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_Byte-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_Byte-Objekt</returns>
		public new static P_Byte createAt(IntPtr adr,uint newSize)
		{
			P_Byte me=new P_Byte();
			// newSize is counted in bytes here, unlike P_DWORD and P_HANDLE, where it is counted
			// in 4-byte elements.
			me.allocParentMemory(adr,newSize);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_Byte-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_Byte-Objekt</returns>
		public new static P_Byte createAt(Win32Structure p)
		{
			P_Byte me=new P_Byte();
			me.allocParentMemory(p.getStructurePointer(),1);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_Byte-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_Byte-Objekt</returns>
		public new static P_Byte createAt(Win32Structure p,uint newSize)
		{
			P_Byte me=new P_Byte();
			me.allocParentMemory(p.getStructurePointer(),newSize);
			return me;
		}


		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setValue(byte[] values)
		{
			checkNullPointer(structureName);

			// A shorter array overwrites only the leading bytes and leaves the rest of the buffer
			// as it was.
			if (values.Length>size) throw new WinException(WinException.ERR_ParamSize);

			Win32Base.doPokeBytes(adr,0,values,0,(uint)values.Length);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public byte[] getValue()
		{
			checkNullPointer(structureName);

			// Always returns the whole buffer of size bytes, however many bytes were last written.
			byte[] values=new byte[size];
			Win32Base.doPeekBytes(adr,0,ref values,0,size);
			return values;
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public byte getElement(int element)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size)) throw new WinException(WinException.ERR_IndexOutOfRange);

			return Win32Base.doPeekByte(adr,element);
		}

		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setElement(int element,byte value)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size)) throw new WinException(WinException.ERR_IndexOutOfRange);

			Win32Base.doPokeByte(adr,element,value);
		}

		/// <summary>
		/// Array-Eintrag als Boolean-Wert lesen
		/// </summary>
		/// <param name="element">Die Nummer des Eintrags</param>
		public bool getBooleanByteAt(int element)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size)) throw new WinException(WinException.ERR_IndexOutOfRange);

			byte value=Win32Base.doPeekByte(adr,element);

			return (value!=0);
		}

		/// <summary>
		/// Array-Eintrag als Boolean-Wert schreiben
		/// </summary>
		/// <param name="element">Die Nummer des Eintrags</param>
		/// <param name="value">Der neue Wert des Eintrags</ param>
		public void setBooleanByteAt(int element,bool value)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size)) throw new WinException(WinException.ERR_IndexOutOfRange);

			if (value)
			{
				Win32Base.doPokeByte(adr,element,1);
			}
			else
			{
				Win32Base.doPokeByte(adr,element,0);
			}
		}

		/// <summary>
		/// Array-Eintrag als Boolean-Wert lesen
		/// </summary>
		/// <param name="element">Die Nummer des Eintrags</param>
		public bool getBooleanWordAt(int element)
		{
			checkNullPointer(structureName);

			// A word covers two bytes, so the last valid start is size-2; with size 4, elements 0
			// to 2 pass.
			if ((element<0) || (element>=size-1)) throw new WinException(WinException.ERR_IndexOutOfRange);

			ushort value=Win32Base.doPeekWord(adr,element);

			return (value!=0);
		}

		/// <summary>
		/// Array-Eintrag als Boolean-Wert setzen
		/// </summary>
		/// <param name="element">Die Nummer des Eintrags</param>
		/// <param name="value">Der neue Wert des Eintrags</param>
		public void setBooleanWordAt(int element,bool value)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size-1)) throw new WinException(WinException.ERR_IndexOutOfRange);

			if (value)
			{
				Win32Base.doPokeWord(adr,element,1);
			}
			else
			{
				Win32Base.doPokeWord(adr,element,0);
			}
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort getWordAt(int element)
		{
			checkNullPointer(structureName);

			// With size 4, start offsets 0 to 2 pass, and 2+2 bytes ends exactly at the buffer end.
			if ((element<0) || (element>=size-1)) throw new WinException(WinException.ERR_IndexOutOfRange);

			return Win32Base.doPeekWord(adr,element);
		}

		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setWordAt(int element,ushort value)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size-1)) throw new WinException(WinException.ERR_IndexOutOfRange);

			Win32Base.doPokeWord(adr,element,value);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int getIntegerAt(int element)
		{
			checkNullPointer(structureName);

			// With size 8, start offsets 0 to 4 pass, and 4+4 bytes ends exactly at the buffer
			// end.
			if ((element<0) || (element>=size-3)) throw new WinException(WinException.ERR_IndexOutOfRange);

			return Win32Base.doPeekInteger(adr,element);
		}

		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setIntegerAt(int element,int value)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size-3)) throw new WinException(WinException.ERR_IndexOutOfRange);

			Win32Base.doPokeInteger(adr,element,value);
		}

		/// <summary>
		/// Liefert einen String aus dem angegebenen Array-Element
		/// </summary>
		/// <param name="element">Die Adresse im Array</param>
		/// <returns>Der ausgelesene String</returns>
		public string getStringAt(int element)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size)) throw new WinException(WinException.ERR_IndexOutOfRange);

			// The read is limited to the bytes left after element, so a string without a
			// terminator stops at the buffer end.
			return Win32Base.doPeekStringAnsi(adr,element,(uint)(size-element));
		}

		/// <summary>
		/// Schreibt einen String ins P_Byte-Array
		/// </summary>
		/// <param name="element">Die Position im Array, an der geschrieben werden soll</param>
		/// <param name="text">Der zu schreibende String</param>
		public void setStringAt(int element,string text)
		{
			checkNullPointer(structureName);

			// The text plus its null byte must end at or before size: with size 10 and text
			// "abc", element 0 to 6 pass. Text.Length counts characters, which may not equal the
			// ANSI byte count.
			if ((element<0) || (element>size-text.Length-1)) throw new WinException(WinException.ERR_IndexOutOfRange);

			Win32Base.doPokeStringAnsi(adr,element,text,true);
		}

		/// <summary>
		/// Liefert einen Ausschnitt aus dem Array als byte[]
		/// </summary>
		/// <param name="element">Index innerhalb des Arrays</param>
		/// <param name="count">Anzahl zu lesender Bytes</param>
		/// <returns>Der Ausschnitt als byte[]-Array</returns>
		public byte[] getBytesAt(int element,uint count)
		{
			checkNullPointer(structureName);

			if ((element<0) || (element>=size)) throw new WinException(WinException.ERR_IndexOutOfRange);
			// The start and the last byte must both lie inside the buffer: with size 10, element 8
			// and count 2 pass, but count 3 fails.
			if (element+count-1>=size) throw new WinException(WinException.ERR_IndexOutOfRange);

			byte[] result=new byte[count];

			Win32Base.doPeekBytes(adr,element,ref result,0,count);

			return result;
		}

	


		/**********************************************************
		 * Win32Parameter-Methoden                                *
		 **********************************************************/

		/// <summary>
		///   Liefert den dynamischen Parametertyp
		/// </summary>
		/// <returns>Paramter-Typ</returns>
		public PARAMTYPE getParamType()
		{
			return PARAMTYPE.Pointer;
		}

		/// <summary>
		///   Liefert den dynamischen Parameterwert
		/// </summary>
		/// <returns>Der Wert des Parameters (bzw. seine Adresse)</returns>
		public uint getParamValue()
		{
			// Truncates the address to 32 bits, so the value is only a valid pointer in a 32-bit
			// process.
			return (uint)adr.ToInt32();
		}

		/// <summary>
		/// Holt den Namen des Konstruktors, der benötigt wird,
		/// um dieses Objekt zu erstellen
		/// </summary>
		/// <returns>Der Typ-Name des Objekts</returns>
		public override string getStructureType()
		{
			return structureName;
		}
	}
}
