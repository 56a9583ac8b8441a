/*
 * Lists the system-variable type codes as int constants and as WgaSysVarType objects, each pairing
 * a code with a mnemonic and a short description. values() feeds getItemForId, which builds a
 * code-to-type dictionary on its first call and reuses it afterwards.
 */
using System;
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
	public class WgaSysVarType : WgaConstantValue
	{
		/// <summary>
		/// The codes are not contiguous: 0 to 3, 5 to 7 and 16 are used, so 4 and 8 through 15 map
		/// to no type.
		/// </summary>
		public const int _SYSVAR_TYPE_UNDEFINED = 0;
		public const int id_STRING = 1;
		public const int id_ENUM = 16;
		public const int id_DWORD = 2;
		public const int id_LONG = 3;
		public const int id_BOOL = 5;
		public const int id_DATE = 6;
		public const int id_TIME = 7;
		/// <summary>
		/// Declared before the instances but filled only inside getItemForId, which cannot run
		/// before every static field of the class has been initialised.
		/// </summary>
		private static Dictionary<int, WgaSysVarType> lookup = null;

		public static readonly WgaSysVarType SYSVAR_TYPE_UNDEFINED = new WgaSysVarType(_SYSVAR_TYPE_UNDEFINED, "SYSVAR_TYPE_UNDEFINED", "N/A");
		public static readonly WgaSysVarType SYSVAR_TYPE_STRING = new WgaSysVarType(id_STRING, "SYSVAR_TYPE_STRING", "");
		public static readonly WgaSysVarType SYSVAR_TYPE_ENUM = new WgaSysVarType(id_ENUM, "SYSVAR_TYPE_ENUM", "Enum (ID)");
		public static readonly WgaSysVarType SYSVAR_TYPE_DWORD = new WgaSysVarType(id_DWORD, "SYSVAR_TYPE_DWORD", "Zahl (positiv)");
		public static readonly WgaSysVarType SYSVAR_TYPE_LONG = new WgaSysVarType(id_LONG, "SYSVAR_TYPE_LONG", "Zahl");
		public static readonly WgaSysVarType SYSVAR_TYPE_BOOL = new WgaSysVarType(id_BOOL, "SYSVAR_TYPE_BOOL", "Boolean");
		public static readonly WgaSysVarType SYSVAR_TYPE_DATUM = new WgaSysVarType(id_DATE, "SYSVAR_TYPE_DATUM", "Datum");
		public static readonly WgaSysVarType SYSVAR_TYPE_ZEIT = new WgaSysVarType(id_TIME, "SYSVAR_TYPE_ZEIT", "Zeit");


		/// <summary>
		/// Order is declaration order, not id order, since SYSVAR_TYPE_ENUM with id 16 comes third.
		/// The lookup is keyed by id, so this order does not affect it.
		/// </summary>
		public static WgaSysVarType[] values()
		{
			return new WgaSysVarType[] { 
				SYSVAR_TYPE_UNDEFINED, 
				SYSVAR_TYPE_STRING, 
				SYSVAR_TYPE_ENUM, 
				SYSVAR_TYPE_DWORD, 
				SYSVAR_TYPE_LONG, 
				SYSVAR_TYPE_BOOL, 
				SYSVAR_TYPE_DATUM, 
				SYSVAR_TYPE_ZEIT };
		}

		/// <summary>
		/// Readonly and set only by the private constructor.
		/// </summary>
		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;

		WgaSysVarType(int id, string mnemonic, string description)
		{
			this.id = id;
			this.mnemonic = mnemonic;
			this.description = description;
		}

		public int getID() { return id; }
		public string getMnemonic() { return mnemonic; }
		public string getDescription() { return description; }
		public bool isBitMapValue() { return false; }

		/// <summary>
		/// Hex8 for every type, as in WgaCommand and ZeroCalCtrlValues.
		/// </summary>
		public EnumIdType getEnumIdType()
		{
			return EnumIdType.Hex8;
		}

		public string createSelectionText()
		{
			return WgaTools.createSelectionText(this, getEnumIdType());
		}

		/// <summary>
		/// An id without an entry, such as 4, gives null. The lazy build is
		/// unsynchronised.
		/// </summary>
		public static WgaSysVarType getItemForId(int id)
		{
			if (lookup == null)
			{
				lookup = new Dictionary<int, WgaSysVarType>();

				foreach (WgaSysVarType item in values())
				{
					lookup.Add(item.id, item);
				}
			}

			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
