/*
 * Lists the five known fuel type codes as fixed instances with id, mnemonic and a description,
 * each also exposed as an int constant. The ids are separate codes rather than bit masks, so
 * isBitMapValue is false and there is no bit test. getItemForId maps a received code to its shared
 * instance through a dictionary filled from values() on first use.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums {
	public class FuelTypeValues : WgaConstantValue {

		public const int _FUEL_TYPE_LPG = 0x2;
		public static readonly FuelTypeValues FUEL_TYPE_LPG = new FuelTypeValues(0x2, "FUEL_TYPE_LPG", "Flüssiggas (LPG)");
		public const int _FUEL_TYPE_NATURALGAS = 0x3;
		public static readonly FuelTypeValues FUEL_TYPE_NATURALGAS = new FuelTypeValues(0x3, "FUEL_TYPE_NATURALGAS", "Erdgas");
		public const int _FUEL_TYPE_NORMAL = 0x5B;
		public static readonly FuelTypeValues FUEL_TYPE_NORMAL = new FuelTypeValues(0x5B, "FUEL_TYPE_NORMAL", "Normalbenzin");
		public const int _FUEL_TYPE_SUPER95 = 0x5F;
		public static readonly FuelTypeValues FUEL_TYPE_SUPER95 = new FuelTypeValues(0x5F, "FUEL_TYPE_SUPER95", "Super 95");
		public const int _FUEL_TYPE_SUPER98 = 0x62;
		public static readonly FuelTypeValues FUEL_TYPE_SUPER98 = new FuelTypeValues(0x62, "FUEL_TYPE_SUPER98", "Super+ 98");

		/// <summary>
		/// Null until the first getItemForId call builds it from values().
		/// </summary>
		private static Dictionary<int, FuelTypeValues> lookup = null;

		public static FuelTypeValues[] values() {
			// A new array on each call, so changes by one caller do not reach another.
			FuelTypeValues[] rslt = new FuelTypeValues[] { FUEL_TYPE_LPG, FUEL_TYPE_NATURALGAS, FUEL_TYPE_NORMAL, FUEL_TYPE_SUPER95, FUEL_TYPE_SUPER98 };
			return rslt;
		}
		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;

		/// <summary>
		/// The constructor is private, so only the five static instances exist and looked-up values
		/// can be compared with ==.
		/// </summary>
		private FuelTypeValues(int id, string mnemonic, string description) {
			this.id = id;
			this.mnemonic = mnemonic;
			this.description = description;
		}


		public int getID() { return id; }
		public string getMnemonic() { return mnemonic; }
		public string getDescription() { return description; }

		/// <summary>
		/// Codes such as 0x5B are whole identifiers; testing their individual bits would mean
		/// nothing here.
		/// </summary>
		public bool isBitMapValue() {
			return false;
		}
		
		/// <summary>
		/// Hex8 is handed on to WgaTools.createSelectionText to control how the id is shown there.
		/// </summary>
		public EnumIdType getEnumIdType() {
			return EnumIdType.Hex8;
		}

		public string createSelectionText() {
			return WgaTools.createSelectionText(this, getEnumIdType());
		}

		
		/// <summary>
		/// Returns null for codes that are not listed, for example 0 or 1. The table
		/// is built lazily without locking.
		/// </summary>
		public static FuelTypeValues getItemForId(int id) {
			if (lookup == null) {
				lookup = new Dictionary<int, FuelTypeValues>();
				foreach (FuelTypeValues e in values()) {
					lookup.Add(e.id, e);
				}
			}
			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
