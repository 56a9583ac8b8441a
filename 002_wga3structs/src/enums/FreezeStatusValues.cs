/*
 * Lists the freeze status flags as fixed instances with an id bit mask, mnemonic and description,
 * each also exposed as an int constant. A received status word is a combination of these bits:
 * isBitSet tests one flag against it, while getItemForId only maps an id exactly equal to one
 * entry. The lookup dictionary is filled from values() on first use.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums {
	public class FreezeStatusValues : WgaConstantBitmapValue {

		public const int _FREEZE_STATUS_NULL_VALUE = 0x0;
		/// <summary>
		/// With id 0 this entry never reports a set bit in isBitSet.
		/// </summary>
		public static readonly FreezeStatusValues FREEZE_STATUS_NULL_VALUE = new FreezeStatusValues(0x0, "FREEZE_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");
		public const int _FREEZE_STATUS_STARTED = 0x1;
		public static readonly FreezeStatusValues FREEZE_STATUS_STARTED = new FreezeStatusValues(0x1, "FREEZE_STATUS_STARTED", "Freeze aktiv");
		public const int _FREEZE_STATUS_PC_START_REQUEST = 0x1000000;
		public static readonly FreezeStatusValues FREEZE_STATUS_PC_START_REQUEST = new FreezeStatusValues(0x1000000, "FREEZE_STATUS_PC_START_REQUEST", "Freeze Start im PC-Modus");
		public const int _FREEZE_STATUS_CANCEL_REQUEST = 0x4000000;
		public static readonly FreezeStatusValues FREEZE_STATUS_CANCEL_REQUEST = new FreezeStatusValues(0x4000000, "FREEZE_STATUS_CANCEL_REQUEST", "Freeze Abbruch angefordert");

		/// <summary>
		/// Null until getItemForId first fills it from values(); nothing locks that first fill.
		/// </summary>
		private static Dictionary<int, FreezeStatusValues> lookup = null;

		public static FreezeStatusValues[] values() {
			// Each call builds a new array, so a caller may change its copy freely.
			FreezeStatusValues[] rslt = new FreezeStatusValues[] { FREEZE_STATUS_NULL_VALUE, FREEZE_STATUS_STARTED, FREEZE_STATUS_PC_START_REQUEST, FREEZE_STATUS_CANCEL_REQUEST };
			return rslt;
		}
		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;

		/// <summary>
		/// The constructor is private, so the four static instances are the only ones and looked-up
		/// values can be compared by reference.
		/// </summary>
		private FreezeStatusValues(int id, string mnemonic, string description) {
			this.id = id;
			this.mnemonic = mnemonic;
			this.description = description;
		}


		public int getID() { return id; }
		public string getMnemonic() { return mnemonic; }
		public string getDescription() { return description; }

		public bool isBitMapValue() {
			return true;
		}
		
		public EnumIdType getEnumIdType() {
			return EnumIdType.Hex8;
		}

		public string createSelectionText() {
			return WgaTools.createSelectionText(this, getEnumIdType());
		}

		/// <summary>
		/// For the status 0x1000001, both FREEZE_STATUS_STARTED and FREEZE_STATUS_PC_START_REQUEST
		/// report true here, even though getItemForId would give null for that value.
		/// </summary>
		public bool isBitSet(int value) {
			if ((id & value) != 0) return true;
			return false;
		}
		
		/// <summary>
		/// Only single defined flags or 0 resolve. A combined status like 0x1000001 gives
		/// null.
		/// </summary>
		public static FreezeStatusValues getItemForId(int id) {
			if (lookup == null) {
				lookup = new Dictionary<int, FreezeStatusValues>();
				foreach (FreezeStatusValues e in values()) {
					lookup.Add(e.id, e);
				}
			}
			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
