using System;
using System.Text;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert den C-Datentyp SYSTEMTIME
	/// C-Datentyp: <b>SYSTEMTIME</b>
	/// </summary>
	public class P_SYSTEMTIME : Win32Structure, Win32Parameter
	{
		/// <summary>
		/// Eight 2-byte words: year, month, day of week, day, hour, minute, second and
		/// milliseconds.
		/// </summary>
		private const uint STRUCT_SIZE=16;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public P_SYSTEMTIME()
		{}


		/// <summary>
		/// Erstellt ein neues P_SYSTEMTIME-Objekt
		/// </summary>
		/// <returns>Das neue P_SYSTEMTIME-Objekt</returns>
		public static P_SYSTEMTIME create()
		{
			P_SYSTEMTIME me=new P_SYSTEMTIME();
			me.allocMemory(STRUCT_SIZE);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_SYSTEMTIME-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_SYSTEMTIME-Objekt</returns>
		public new static P_SYSTEMTIME createAt(IntPtr adr)
		{
			P_SYSTEMTIME me=new P_SYSTEMTIME();
			me.allocParentMemory(adr,STRUCT_SIZE);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_SYSTEMTIME-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_SYSTEMTIME-Objekt</returns>
		public new static P_SYSTEMTIME createAt(Win32Structure p,int offset)
		{
			P_SYSTEMTIME me=new P_SYSTEMTIME();
			me.allocParentMemory(p.getStructurePointer(offset),STRUCT_SIZE);
			return me;
		}


		/// <summary>
		/// Liefert den im Objekt geseicherten Zeitpunkt als Objekt vom Typ <b>DateTime</b>
		/// </summary>
		/// <returns>Der Zeitpunkt bezogen auf die Zeitzone des Betriebssystems</returns>
		public DateTime? getTimeAsDateTime()
		{
			int year=get_wYear();
			int month=get_wMonth();
			int day=get_wDay();

			// All-zero year, month and day mean no time is set, and null is returned. A partly
			// zero date still reaches the DateTime constructor, which throws
			// ArgumentOutOfRangeException.
			if ((year==0) && (month==0) && (day==0)) return null;

			int hour=get_wHour();
			int minute=get_wMinute();
			int second=get_wSecond();
			ushort ms=get_wMilliseconds();
			// wDayOfWeek is ignored; DateTime works out the weekday from the date itself.
			return new DateTime(year, month, day, hour, minute, second, ms);
		}


		/// <summary>
		/// Liefert den im Objekt geseicherten Zeitpunkt als formatierter Text
		/// </summary>
		/// <returns>Der Zeitpunkt formattiert bezogen auf die Zeitzone des Betriebssystems</returns>
		public string getTimeAsText()
		{
			// Milliseconds and weekday are left out of the text, for example "2000-01-02
			// 03:04:05".
			StringBuilder result=new StringBuilder();
			result.Append(Win32Base.format4(get_wYear()));
			result.Append('-');
			result.Append(Win32Base.format2(get_wMonth()));
			result.Append('-');
			result.Append(Win32Base.format2(get_wDay()));
			result.Append(' ');
			result.Append(Win32Base.format2(get_wHour()));
			result.Append(':');
			result.Append(Win32Base.format2(get_wMinute()));
			result.Append(':');
			result.Append(Win32Base.format2(get_wSecond()));
			return result.ToString();
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wYear(ushort value)
		{
			Win32Base.doPokeWord(adr,0,value);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wMonth(ushort value)
		{
			Win32Base.doPokeWord(adr,2,value);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wDayOfWeek(ushort value)
		{
			// Offset 4 lies between month and day; setting day at offset 4 would overwrite the
			// weekday.
			Win32Base.doPokeWord(adr,4,value);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wDay(ushort value)
		{
			Win32Base.doPokeWord(adr,6,value);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wHour(ushort value)
		{
			Win32Base.doPokeWord(adr,8,value);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wMinute(ushort value)
		{
			Win32Base.doPokeWord(adr,10,value);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wSecond(ushort value)
		{
			Win32Base.doPokeWord(adr,12,value);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_wMilliseconds(ushort value)
		{
			Win32Base.doPokeWord(adr,14,value);
		}



		/// <summary>
		/// Liefert den Wert der Membervariablen 'wYear'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wYear()
		{
			return Win32Base.doPeekWord(adr,0);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'wMonth'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wMonth()
		{
			return Win32Base.doPeekWord(adr,2);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'wDayOfWeek'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wDayOfWeek()
		{
			return Win32Base.doPeekWord(adr,4);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'wDay'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wDay()
		{
			return Win32Base.doPeekWord(adr,6);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'wHour'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wHour()
		{
			return Win32Base.doPeekWord(adr,8);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'wMinute'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wMinute()
		{
			return Win32Base.doPeekWord(adr,10);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'wSecond'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wSecond()
		{
			return Win32Base.doPeekWord(adr,12);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'wMilliseconds'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_wMilliseconds()
		{
			return Win32Base.doPeekWord(adr,14);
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
			return "P_SYSTEMTIME";
		}
	}
}
