using System;


namespace win32tools.parameter
{
	/// <summary>
	/// Diese Klasse repräsentiert die C-Struktur GUID
	/// C-Datentyp: <b>P_GUID</b>
	/// </summary>
	public class P_GUID : Win32Structure, Win32Parameter
	{

		/// <summary>
		/// Konstruktor
		/// </summary>
		private P_GUID()
		{
		}


		/// <summary>
		/// Erstellt ein neues P_GUID-Objekt
		/// </summary>
		/// <returns>Das neue P_GUID-Objekt</returns>
		public static P_GUID create()
		{
			P_GUID me=new P_GUID();
			// Layout: a 4-byte d1, two 2-byte words d2 and d3, then 8 bytes d4.
			me.allocMemory(16);
			return me;
		}



		/// <summary>
		/// Erstellt ein neues P_GUID-Objekt, mit den übergebenen Werten
		/// </summary>
		/// <param name="adr">Die Adresse der Struktur im Speicher</param>
		/// <returns>Das neue P_GUID-Objekt</returns>
		public new static P_GUID createAt(IntPtr adr)
		{
			P_GUID me=new P_GUID();
			me.allocParentMemory(adr,16);
			return me;
		}
		
		

		/// <summary>
		/// Erstellt ein neues P_GUID-Objekt, mit den übergebenen Werten
		/// </summary>
		/// <param name="adr">Die Adresse der Struktur im Speicher</param>
		/// <returns>Das neue P_GUID-Objekt</returns>
		public new static P_GUID createAt(Win32Structure p,int offset)
		{
			P_GUID me=new P_GUID();
			// The offset is applied to the parent's pointer, which lets this object map a GUID
			// embedded inside another structure.
			me.allocParentMemory(p.getStructurePointer(offset),16);
			return me;
		}



		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void setNullValue()
		{
			Win32Base.doPokeBytes(adr,0,new byte[16],0,16);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void setValue(string value)
		{
			// Accepts only the braced form, 38 characters: {XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX}.
			bool b=(value.Length==38);
			if (!b) throw new WinException(WinException.ERR_ParamSize);

			char[] chars=value.ToCharArray();

			b=(chars[0]=='{');
			if (!b) throw new WinException(WinException.ERR_ParamValue);

			string hex=value.Substring(1,8);
			// Every group is checked with isHexDigits before Convert.ToUInt32, so Convert is only
			// ever passed hex digits.
			b=Win32Base.isHexDigits(hex);
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			uint d1=System.Convert.ToUInt32(hex,16);

			b=(chars[9]=='-');
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			hex=value.Substring(10,4);
			b=Win32Base.isHexDigits(hex);
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			ushort d2=System.Convert.ToUInt16(hex,16);

			b=(chars[14]=='-');
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			hex=value.Substring(15,4);
			b=Win32Base.isHexDigits(hex);
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			ushort d3=System.Convert.ToUInt16(hex,16);

			b=(chars[19]=='-');
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			// The first two d4 bytes come from the fourth group; the remaining six come from the
			// last group.
			byte[] d4=new byte[8];
			hex=value.Substring(20,2);
			b=Win32Base.isHexDigits(hex);
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			d4[0]=(byte)System.Convert.ToUInt32(hex,16);
			hex=value.Substring(22,2);
			b=Win32Base.isHexDigits(hex);
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			d4[1]=(byte)System.Convert.ToUInt32(hex,16);

			b=(chars[24]=='-');
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			int ptr=25;
			for (int i=2; i<8; ++i)
			{
				hex=value.Substring(ptr,2);
				b=Win32Base.isHexDigits(hex);
				if (!b) throw new WinException(WinException.ERR_ParamValue);
				d4[i]=(byte)System.Convert.ToUInt32(hex,16);
				ptr+=2;
			}

			b=(chars[37]=='}');
			if (!b) throw new WinException(WinException.ERR_ParamValue);
			
			// Memory is written only after the whole string has parsed, so a malformed value
			// leaves the existing GUID unchanged.
			this.setValue(d1,d2,d3,d4);
		}


		/// <summary>
		/// Setzt den Wert im Speicherbereich.
		/// </summary>
		public void setValue(uint d1,ushort d2,ushort d3,byte[] d4)
		{
			// d4 must be exactly 8 bytes; the check comes before the first write, so a bad length
			// changes nothing in memory.
			if (d4.Length!=8) throw new WinException(WinException.ERR_ParamSize);

			Win32Base.doPokeDWORD(adr,0,d1);
			Win32Base.doPokeWord(adr,4,d2);
			Win32Base.doPokeWord(adr,6,d3);
			Win32Base.doPokeBytes(adr,8,d4,0,8);
		}


		/// <summary>
		/// Liefert den Wert im Speicherbereich.
		/// </summary>
		/// <returns>Der Wert im Speicherbereich.</returns>
		public string getValue_String()
		{
			uint d1=Win32Base.doPeekDWORD(adr,0);
			ushort d2=Win32Base.doPeekWord(adr,4);
			ushort d3=Win32Base.doPeekWord(adr,6);
			byte[] d4=new byte[8];
			Win32Base.doPeekBytes(adr,8,ref d4,0,8);
			System.Text.StringBuilder result=new System.Text.StringBuilder();
			result.Append('{');
			result.Append(Win32Base.formatHex8(d1));
			result.Append('-');
			result.Append(Win32Base.formatHex4(d2));
			result.Append('-');
			result.Append(Win32Base.formatHex4(d3));
			result.Append('-');
			result.Append(Win32Base.formatHex2(d4[0]));
			result.Append(Win32Base.formatHex2(d4[1]));
			result.Append('-');
			for (int i=2; i<8; ++i)
			{
				result.Append(Win32Base.formatHex2(d4[i]));
			}
			result.Append('}');
			// Uppercase output gives the same text for the same GUID, whatever case formatHex
			// produces.
			return result.ToString().ToUpper();
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'd1'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public uint get_D1()
		{
			return Win32Base.doPeekDWORD(adr,0);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'd2'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_D2()
		{
			return Win32Base.doPeekWord(adr,4);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'd3'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public ushort get_D3()
		{
			return Win32Base.doPeekWord(adr,6);
		}


		/// <summary>
		/// Liefert den Wert der Membervariablen 'd4'.
		/// </summary>
		/// <returns>Der Wert der Membervariablen.</returns>
		public byte[] get_D4()
		{
			byte[] value=new byte[8];
			Win32Base.doPeekBytes(adr,8,ref value,0,8);
			return value;
		}


		/// <summary>
		/// Setzt die Membervariable 'd1'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_D1(uint value)
		{
			Win32Base.doPokeDWORD(adr,0,value);
		}


		/// <summary>
		/// Setzt die Membervariable 'd2'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_D2(ushort value)
		{
			Win32Base.doPokeWord(adr,4,value);
		}


		/// <summary>
		/// Setzt die Membervariable 'd3'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_D3(ushort value)
		{
			Win32Base.doPokeWord(adr,6,value);
		}


		/// <summary>
		/// Setzt die Membervariable 'd4'.
		/// </summary>
		/// <param name="value">Der neue Wert der Membervariablen.</param>
		public void set_D4(byte[] value)
		{
			if (value.Length!=8) throw new WinException(WinException.ERR_ParamSize);
			Win32Base.doPokeBytes(adr,8,value,0,8);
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
			return "PGUID";
		}
	}
}
