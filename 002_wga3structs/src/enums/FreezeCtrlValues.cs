/*
 * Lists the three freeze control codes as fixed instances with id, mnemonic and description, each
 * also exposed as an int constant. Unlike the status flag types these are plain codes:
 * isBitMapValue returns false and there is no bit test. getItemForId turns a received code back
 * into its shared instance through a dictionary built on first use.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums {
	public class FreezeCtrlValues : WgaConstantValue {

		public const int _FREEZE_CTRL_GET_STATUS = 0x0;
		public static readonly FreezeCtrlValues FREEZE_CTRL_GET_STATUS = new FreezeCtrlValues(0x0, "FREEZE_CTRL_GET_STATUS", "Freeze Status Abfrage");
		public const int _FREEZE_CTRL_START = 0x1;
		public static readonly FreezeCtrlValues FREEZE_CTRL_START = new FreezeCtrlValues(0x1, "FREEZE_CTRL_START", "Freeze Start");
		public const int _FREEZE_CTRL_STOP = 0x2;
		public static readonly FreezeCtrlValues FREEZE_CTRL_STOP = new FreezeCtrlValues(0x2, "FREEZE_CTRL_STOP", "Freeze Stop");

		/// <summary>
		/// Stays null until getItemForId first fills it from values().
		/// </summary>
		private static Dictionary<int, FreezeCtrlValues> lookup = null;

		public static FreezeCtrlValues[] values() {
			// A fresh array is returned each time, so changing it leaves later calls unaffected.
			FreezeCtrlValues[] rslt = new FreezeCtrlValues[] { FREEZE_CTRL_GET_STATUS, FREEZE_CTRL_START, FREEZE_CTRL_STOP };
			return rslt;
		}
		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;

		/// <summary>
		/// Only the three static instances exist, so a looked-up value can be compared by
		/// reference.
		/// </summary>
		private FreezeCtrlValues(int id, string mnemonic, string description) {
			this.id = id;
			this.mnemonic = mnemonic;
			this.description = description;
		}


		public int getID() { return id; }
		public string getMnemonic() { return mnemonic; }
		public string getDescription() { return description; }

		/// <summary>
		/// These ids are single codes that are compared whole, not masks whose bits are tested.
		/// </summary>
		public bool isBitMapValue() {
			return false;
		}
		
		public EnumIdType getEnumIdType() {
			return EnumIdType.Hex8;
		}

		public string createSelectionText() {
			return WgaTools.createSelectionText(this, getEnumIdType());
		}

		
		/// <summary>
		/// Returns null for codes other than 0, 1 and 2. The table is built on first
		/// use.
		/// </summary>
		public static FreezeCtrlValues getItemForId(int id) {
			if (lookup == null) {
				lookup = new Dictionary<int, FreezeCtrlValues>();
				foreach (FreezeCtrlValues e in values()) {
					lookup.Add(e.id, e);
				}
			}
			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
