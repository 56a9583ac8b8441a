using win32tools.parameter;

namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert den C-Datentyp P_SOCKADDR_BTH
	/// C-Datentyp: <b>P_SOCKADDR_BTH</b>
	/// </summary>
	public class P_SOCKADDR_BTH : Win32Structure, Win32Parameter
	{

		/// <summary>
		/// Packed layout with no padding: family 2 bytes at offset 0, btAddr 8 bytes at 2,
		/// serviceClassId 16 bytes at 10, port 4 bytes at 26; 26+4 = 30.
		/// </summary>
		private const uint STRUCT_SIZE=30;

		/// <summary>
		/// Konstruktor
		/// </summary>
		public P_SOCKADDR_BTH()
		{}


		/// <summary>
		/// Erstellt ein neues P_SOCKADDR_BTH-Objekt
		/// </summary>
		/// <returns>Das neue P_SOCKADDR_BTH-Objekt</returns>
		public static P_SOCKADDR_BTH create()
		{
			P_SOCKADDR_BTH me=new P_SOCKADDR_BTH();
			me.allocMemory(STRUCT_SIZE);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_SOCKADDR_BTH-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_SOCKADDR_BTH-Objekt</returns>
		public new static P_SOCKADDR_BTH createAt(System.IntPtr adr)
		{
			P_SOCKADDR_BTH me=new P_SOCKADDR_BTH();
			me.allocParentMemory(adr,STRUCT_SIZE);
			return me;
		}

		/// <summary>
		/// Erstellt ein neues P_SOCKADDR_BTH-Objekt, dass sich an einer vorhandenen
		/// Stelle im Speicher befindet
		/// </summary>
		/// <param name="adr">Die Adresse des Speicherblocks</param>
		/// <returns>Das neue P_SOCKADDR_BTH-Objekt</returns>
		public new static P_SOCKADDR_BTH createAt(Win32Structure p,int offset)
		{
			P_SOCKADDR_BTH me=new P_SOCKADDR_BTH();
			me.allocParentMemory(p.getStructurePointer(offset),STRUCT_SIZE);
			return me;
		}


		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_addressFamily(ushort value)
		{
			Win32Base.doPokeWord(adr,0,value);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_addressFamily()
		{
			return Win32Base.doPeekWord(adr,0);
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'btAddr'
		/// </summary>
		/// <returns>Die Bluetooth-Adresse der Bluetooth-Komponente</returns>
		public P_BLUETOOTH_ADDRESS get_btAddr()
		{
			// The result points into this structure's memory, so writes through it change this
			// address, and it is valid only while this object's memory lives.
			P_BLUETOOTH_ADDRESS result=P_BLUETOOTH_ADDRESS.createAt(this,2);
			return result;
		}

		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public P_GUID get_serviceClassId()
		{
			// Shares memory with this structure in the same way, at offset 10.
			P_GUID result=P_GUID.createAt(this,10);
			return result;
		}

		/// <summary>
		/// Setzt die Membervariable 'value'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_port(uint value)
		{
			// Offset 26 is not 4-byte aligned; it follows from the packed layout above.
			Win32Base.doPokeDWORD(adr,26,value);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'value'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public uint get_port()
		{
			return Win32Base.doPeekDWORD(adr,26);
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
			return "P_SOCKADDR_BTH";
		}
	}
}
