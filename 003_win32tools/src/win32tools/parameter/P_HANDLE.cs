using System;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert den C-Datentyp PHANDLE
	/// C-Datentyp: <b>PHANDLE</b>
	/// </summary>
	public class P_HANDLE : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		private P_HANDLE()
		{ }


		/// <summary>
		/// Erstellt ein neues P_HANDLE-Objekt
		/// </summary>
		/// <returns>Das neue P_HANDLE-Objekt</returns>
		public static P_HANDLE create()
		{
			P_HANDLE me=new P_HANDLE();
			// 4 bytes per handle, so this holds one handle.
			me.allocMemory(4);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_HANDLE-Objekt mit einem Wert
		/// </summary>
		/// <param name="value">Der Wert</param>
		/// <returns>Das neue P_HANDLE-Objekt</returns>
		public static P_HANDLE create(int value)
		{
			P_HANDLE me=new P_HANDLE();
			me.allocMemory(4);
			Win32Base.doPokeInteger(me.adr,0,value);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_HANDLE-Objekt mit einem Wert
		/// </summary>
		/// <param name="value">Der Wert</param>
		/// <returns>Das neue P_HANDLE-Objekt</returns>
		public static P_HANDLE create(uint newSize,int[] values)
		{
			// newSize is counted in handles; a null or shorter values array leaves the remaining
			// slots unwritten.
			if ((values!=null)
				&& (values.Length>newSize)
				) throw new WinException(WinException.ERR_ParamSize);

			P_HANDLE me=new P_HANDLE();
			// Handle count is converted to bytes: newSize 2 allocates 8 bytes.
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
		/// Erstellt ein neues P_HANDLE-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_HANDLE-Objekt</returns>
		public new static P_HANDLE createAt(IntPtr adr)
		{
			P_HANDLE me=new P_HANDLE();
			me.allocParentMemory(adr,4);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_HANDLE-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_HANDLE-Objekt</returns>
		public new static P_HANDLE createAt(IntPtr adr,uint newSize)
		{
			P_HANDLE me=new P_HANDLE();
			// newSize is counted in 4-byte handles, not in bytes.
			me.allocParentMemory(adr,newSize*4);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_HANDLE-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_HANDLE-Objekt</returns>
		public new static P_HANDLE createAt(Win32Structure p)
		{
			P_HANDLE me=new P_HANDLE();
			me.allocParentMemory(p.getStructurePointer(),4);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_HANDLE-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_HANDLE-Objekt</returns>
		public new static P_HANDLE createAt(Win32Structure p,uint newSize)
		{
			P_HANDLE me=new P_HANDLE();
			me.allocParentMemory(p.getStructurePointer(),newSize*4);
			return me;
		}


		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void setValue(int[] values)
		{
			// No checkNullPointer guards this accessor, and none guards the other accessors of
			// this class.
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

			// Handle index times 4 gives the byte offset.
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
			return "PHANDLE";
		}

	}
}
