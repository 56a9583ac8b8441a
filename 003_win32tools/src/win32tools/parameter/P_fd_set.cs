using System;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert die C-Struktur P_fd_set
	/// C-Datentyp: <b>P_fd_set</b>
	/// C-Kurzbeschreibung:<br />
	///   struct P_fd_set<br />
	///   {<br />
	///     unsigned short fd_count;<br />
	///     int fd_array[fd_count];<br />
	///   }<br />
	/// </summary>
	public class P_fd_set : Win32Structure, Win32Parameter
	{

		/// <summary>
		/// Konstruktor (im Normalfall nicht zu verwenden)
		/// </summary>
		private P_fd_set()
		{
		}


		/// <summary>
		/// Erstellt ein neues P_fd_set-Objekt
		/// </summary>
		/// <returns>Das neue P_fd_set-Objekt</returns>
		public static P_fd_set create(uint num_items)
		{
			P_fd_set me=new P_fd_set();
			// The 4-byte header holds the 16-bit count written at offset 0, followed by 4-byte
			// entries: 3 items take 4+12 = 16 bytes.
			me.allocMemory(4+(num_items*4));
			// set_fd_count writes only the low 16 bits of the 32-bit count, so the rest must be zero.
			me.zeroMemory();
			return me;
		}

		/// <summary>
		/// Erstellt P_fd_set-Objekt an einer gegeben Adresse im Arbeitsspeicher
		/// </summary>
		/// <param name="adr">Adresse der Struktur im Arbeitsspeicher</param>
		/// <returns>Das neue Objekt</returns>
		public new static P_fd_set createAt(IntPtr adr,uint num_items)
		{
			P_fd_set me=new P_fd_set();
			me.allocParentMemory(adr,(uint)(4+(num_items*4)));
			return me;
		}

		/// <summary>
		/// Erstellt P_fd_set-Objekt an einer gegeben Adresse im Arbeitsspeicher
		/// </summary>
		/// <param name="adr">Adresse der Struktur im Arbeitsspeicher</param>
		/// <returns>Das neue Objekt</returns>
		public new static P_fd_set createAt(Win32Structure p,uint num_items)
		{
			P_fd_set me=new P_fd_set();
			me.allocParentMemory(p.getStructurePointer(),(uint)(4+(num_items*4)));
			return me;
		}



		/// <summary>
		/// Liefert den Wert der Membervariablen 'fd_count'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int get_fd_count()
		{
			// Only the low 16 bits at offset 0 are read; bytes 2 and 3 of the header are neither
			// read nor written.
			return Win32Base.doPeekWord(adr,0);
		}

		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_fd_count(ushort value)
		{
			Win32Base.doPokeWord(adr,0,value);
		}



		/// <summary>
		/// Liefert den Wert der Membervariablen 'fd_array'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public int get_fd_array(int index)
		{
			// The index is not checked against num_items: index i reads bytes 4+4*i to 7+4*i.
			return Win32Base.doPeekInteger(adr,4+(index*4));
		}

		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void set_fd_array(int index,int value)
		{
			Win32Base.doPokeInteger(adr,4+(index*4),value);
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
			return "P_fd_set";
		}
	}
}
