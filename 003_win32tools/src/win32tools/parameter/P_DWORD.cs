using System;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert den C-Datentyp PDWORD
	/// C-Datentyp: <b>PDWORD</b>
	/// </summary>
	public class P_DWORD : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		private P_DWORD()
		{ }


		/// <summary>
		/// Erstellt ein neues P_DWORD-Objekt
		/// </summary>
		/// <returns>Das neue P_DWORD-Objekt</returns>
		public static P_DWORD create()
		{
			P_DWORD me=new P_DWORD();
			// One DWORD is 4 bytes, so the single-value create yields an array of exactly one
			// element.
			me.allocMemory(4);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_DWORD-Objekt mit einem Wert
		/// </summary>
		/// <param name="value">Der Wert</param>
		/// <returns>Das neue P_DWORD-Objekt</returns>
		public static P_DWORD create(int value)
		{
			P_DWORD me=new P_DWORD();
			me.allocMemory(4);
			Win32Base.doPokeInteger(me.adr,0,value);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_DWORD-Objekt mit einem Wert
		/// </summary>
		/// <param name="value">Der Wert</param>
		/// <returns>Das neue P_DWORD-Objekt</returns>
		public static P_DWORD create(uint newSize,int[] values)
		{
			// newSize is counted in elements; values may be null or shorter, and the remaining
			// slots are not written.
			if ((values!=null)
				&& (values.Length>newSize)
				) throw new WinException(WinException.ERR_ParamSize);

			P_DWORD me=new P_DWORD();
			// Element count is converted to bytes: newSize 3 allocates 12 bytes.
			me.allocMemory(newSize*4);
			if (values!=null)
			{
				int ofs=0;
				for (int i=0; i<values.Length; ++i)
				{
					Win32Base.doPokeInteger(me.adr,ofs,values[i]);
					ofs+=4;
				}
			}
			return me;
		}


		/// <summary>
		/// Erstellt ein neues P_DWORD-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_DWORD-Objekt</returns>
		public new static P_DWORD createAt(IntPtr adr)
		{
			P_DWORD me=new P_DWORD();
			me.allocParentMemory(adr,4);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_DWORD-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_DWORD-Objekt</returns>
		public new static P_DWORD createAt(IntPtr adr,uint newSize)
		{
			P_DWORD me=new P_DWORD();
			// newSize is counted in 4-byte elements here, unlike P_Byte.createAt, which counts
			// bytes.
			me.allocParentMemory(adr,newSize*4);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_DWORD-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_DWORD-Objekt</returns>
		public new static P_DWORD createAt(Win32Structure p)
		{
			P_DWORD me=new P_DWORD();
			me.allocParentMemory(p.getStructurePointer(),4);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_DWORD-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_DWORD-Objekt</returns>
		public new static P_DWORD createAt(Win32Structure p,uint newSize)
		{
			P_DWORD me=new P_DWORD();
			me.allocParentMemory(p.getStructurePointer(),newSize*4);
			return me;
		}


		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setValue(int[] values)
		{
			// Unlike the P_Byte accessors, no checkNullPointer guards this and the other accessors
			// of this class.
			if (values.Length>size/4) throw new WinException(WinException.ERR_ParamSize);

			int ofs=0;
			for (int i=0; i<values.Length; ++i)
			{
				Win32Base.doPokeInteger(this.adr,ofs,values[i]);
				ofs+=4;
			}
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int[] getValue()
		{
			// size/4 truncates, so any trailing bytes that do not fill a whole element are never
			// read.
			int[] result=new int[size/4];
			int ofs=0;
			for (int i=0; i<size/4; ++i)
			{
				result[i]=Win32Base.doPeekInteger(this.adr,ofs);
				ofs+=4;
			}
			return result;
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int getElement(int element)
		{
			if ((element<0) || (element>=size/4)) throw new WinException(WinException.ERR_IndexOutOfRange);

			// Element index times 4 gives the byte offset: element 2 reads offsets 8 to 11.
			return Win32Base.doPeekInteger(adr,element*4);
		}

		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setElement(int element,int value)
		{
			if ((element<0) || (element>=size/4)) throw new WinException(WinException.ERR_IndexOutOfRange);

			Win32Base.doPokeInteger(adr,element*4,value);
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
			// The type name is a literal here and does not come from a structureName constant.
			return "PDWORD";
		}

	}
}
