using System;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert den C-Datentyp OVERLAPPED
	/// C-Datentyp: <b>OVERLAPPED</b>
	/// </summary>
	public class P_OVERLAPPED : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// Konstruktor
		/// </summary>
		private P_OVERLAPPED()
		{ }


		/// <summary>
		/// Erstellt ein neues P_OVERLAPPED-Objekt
		/// </summary>
		/// <returns>Das neue P_OVERLAPPED-Objekt</returns>
		public static P_OVERLAPPED create()
		{
			P_OVERLAPPED me=new P_OVERLAPPED();
			// Five 4-byte fields: Internal, InternalHigh, Offset, OffsetHigh and hEvent, at
			// offsets 0, 4, 8, 12 and 16. Every field is 4 bytes wide, so the size stays at 20
			// only while the process is 32-bit.
			me.allocMemory(20);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_OVERLAPPED-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_OVERLAPPED-Objekt</returns>
		public new static P_OVERLAPPED createAt(IntPtr adr)
		{
			P_OVERLAPPED me=new P_OVERLAPPED();
			// The wrapped block must stay valid while an overlapped operation uses it.
			me.allocParentMemory(adr,20);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_OVERLAPPED-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_OVERLAPPED-Objekt</returns>
		public new static P_OVERLAPPED createAt(Win32Structure p)
		{
			P_OVERLAPPED me=new P_OVERLAPPED();
			me.allocParentMemory(p.getStructurePointer(),20);
			return me;
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'Internal'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int get_Internal()
		{
			return Win32Base.doPeekInteger(adr,0);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'InternalHigh'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int get_InternalHigh()
		{
			return Win32Base.doPeekInteger(adr,4);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'Offset'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int get_Offset()
		{
			return Win32Base.doPeekInteger(adr,8);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'OffsetHigh'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int get_OffsetHigh()
		{
			// OffsetHigh holds the upper 32 bits of the file position, and Offset the lower 32
			// bits.
			return Win32Base.doPeekInteger(adr,12);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'hEvent'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int get_hEvent()
		{
			return Win32Base.doPeekInteger(adr,16);
		}


		/// <summary>
		/// Setzt die Membervariable 'Internal'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_Internal(int value)
		{
			Win32Base.doPokeInteger(adr,0,value);
		}


		/// <summary>
		/// Setzt die Membervariable 'InternalHigh'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_InternalHigh(int value)
		{
			Win32Base.doPokeInteger(adr,4,value);
		}


		/// <summary>
		/// Setzt die Membervariable 'Offset'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_Offset(int value)
		{
			Win32Base.doPokeInteger(adr,8,value);
		}


		/// <summary>
		/// Setzt die Membervariable 'OffsetHigh'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_OffsetHigh(int value)
		{
			Win32Base.doPokeInteger(adr,12,value);
		}


		/// <summary>
		/// Setzt die Membervariable 'hEvent'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_hEvent(int value)
		{
			Win32Base.doPokeInteger(adr,16,value);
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
			return "POVERLAPPED";
		}
	}
}
