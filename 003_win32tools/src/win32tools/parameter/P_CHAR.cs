using System;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert den C-Datentyp P_CHAR
	/// C-Datentyp: <b>P_CHAR</b>
	/// </summary>
	public class P_CHAR : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// Name reported by getStructureType and passed to checkNullPointer.
		/// </summary>
		private const string structureName="P_CHAR";

		/// <summary>
		/// Konstruktor
		/// </summary>
		private P_CHAR()
		{ }


		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt
		/// </summary>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public static P_CHAR create()
		{
			P_CHAR me=new P_CHAR();
			me.allocMemory(1);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt mit einem Wert
		/// </summary>
		/// <param name="value">Der Wert</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public static P_CHAR create(byte value)
		{
			P_CHAR me=new P_CHAR();
			me.allocMemory(1);
			Win32Base.doPokeByte(me.adr,0,value);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt mit einem Wert
		/// </summary>
		/// <param name="elementCount">Anzahl Elemente der Character-Buffers
		///  (max. Länge des Texts + 1 für Null-Byte)</param>
		/// <param name="values">Der neue Inhalt des directInputBuffers</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public static P_CHAR create(uint elementCount,byte[] values)
		{
			// A null array still yields a valid empty string, because a null byte is written at
			// offset 0 below.
			if ((values!=null)
				&& (values.Length>elementCount)
				) throw new WinException(WinException.ERR_ParamSize);

			P_CHAR me=new P_CHAR();
			me.allocMemory(elementCount);
			if (values!=null)
			{
				Win32Base.doPokeBytes(me.adr,0,values,0,(uint)values.Length);
			}
			else
			{
				// Without this byte, getValue_String would read whatever bytes the allocation
				// happened to contain.
				Win32Base.doPokeByte(me.adr,0,0);
			}
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt mit einem Text, der in den Puffer
		/// eingetragen wird
		/// </summary>
		/// <param name="data">Der Text</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public static P_CHAR create(string data)
		{
			if (data==null) throw new WinException(WinException.ERR_NullPointer);

			P_CHAR me=new P_CHAR();
			// One byte more than the characters, for the terminator written by
			// doPokeStringAnsi(...,true).
			me.allocMemory((uint)(data.Length+1));
			Win32Base.doPokeStringAnsi(me.adr,0,data,true);
			return me;
		}


		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt mit einem Text, der in den Puffer
		/// eingetragen wird
		/// </summary>
		/// <param name="data">Der Text</param>
		/// <param name="elementCount">Die minimale Größe des Puffers</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public static P_CHAR create(string data,uint elementCount)
		{
			if (data==null) throw new WinException(WinException.ERR_NullPointer);

			int sourceSize=data.Length;
			// elementCount is unsigned, so data.Length is compared as a long; the text needs one
			// element more for its terminator, so elementCount 0 takes no text at all.
			if (sourceSize>=elementCount) throw new WinException(WinException.ERR_ParamSize);

			P_CHAR me=new P_CHAR();
			me.allocMemory(elementCount);
			Win32Base.doPokeStringAnsi(me.adr,0,data,true);

			return me;
		}


		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public new static P_CHAR createAt(IntPtr adr)
		{
			P_CHAR me=new P_CHAR();
			me.allocParentMemory(adr,1);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public new static P_CHAR createAt(IntPtr adr,uint newSize)
		{
			P_CHAR me=new P_CHAR();
			me.allocParentMemory(adr,newSize);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public new static P_CHAR createAt(Win32Structure p)
		{
			P_CHAR me=new P_CHAR();
			me.allocParentMemory(p.getStructurePointer(),1);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_CHAR-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_CHAR-Objekt</returns>
		public new static P_CHAR createAt(Win32Structure p,uint newSize)
		{
			P_CHAR me=new P_CHAR();
			me.allocParentMemory(p.getStructurePointer(),newSize);
			return me;
		}


		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setValue(string data)
		{
			checkNullPointer(structureName);

			// Leaves room for the terminator: with size 5, at most 4 characters are accepted.
			if (data.Length>size-1) throw new WinException(WinException.ERR_ParamSize);

			Win32Base.doPokeStringAnsi(adr,0,data,true);
		}


		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setValue(byte[] data)
		{
			checkNullPointer(structureName);

			// Bytes are copied as given with no terminator added; the caller must include one if
			// the buffer is to be read as text.
			if (data.Length>size) throw new WinException(WinException.ERR_ParamSize);

			Win32Base.doPokeBytes(adr,0,data,0,(uint)data.Length);
		}



		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public string getValue_String()
		{
			checkNullPointer(structureName);

			// Reads at most size bytes, so a missing terminator cannot make the read run past the
			// buffer.
			return Win32Base.doPeekStringAnsi(adr,0,size);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public byte[] getValue()
		{
			checkNullPointer(structureName);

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
