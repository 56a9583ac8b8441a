/*
 * Lists the three control codes for the measuring mode as fixed instances with id, mnemonic and
 * description, each also exposed as an int constant. The ids are plain codes, so isBitMapValue is
 * false and no bit test is offered. getItemForId maps a received code back to its shared instance
 * through a dictionary filled from values() the first time it is called.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums {
	public class GasMeassurementCtrlValues : WgaConstantValue {

		public const int _GAS_MEASSUREMENT_CTRL_GET_STATUS = 0x0;
		public static readonly GasMeassurementCtrlValues GAS_MEASSUREMENT_CTRL_GET_STATUS = new GasMeassurementCtrlValues(0x0, "GAS_MEASSUREMENT_CTRL_GET_STATUS", "Benzin Messbetrieb Status Abfrage");
		public const int _GAS_MEASSUREMENT_CTRL_START = 0x1;
		public static readonly GasMeassurementCtrlValues GAS_MEASSUREMENT_CTRL_START = new GasMeassurementCtrlValues(0x1, "GAS_MEASSUREMENT_CTRL_START", "Benzin Messbetrieb Start");
		public const int _GAS_MEASSUREMENT_CTRL_STOP = 0x2;
		public static readonly GasMeassurementCtrlValues GAS_MEASSUREMENT_CTRL_STOP = new GasMeassurementCtrlValues(0x2, "GAS_MEASSUREMENT_CTRL_STOP", "Benzin Messbetrieb Stop");

		/// <summary>
		/// Stays null until getItemForId fills it; that first fill has no lock.
		/// </summary>
		private static Dictionary<int, GasMeassurementCtrlValues> lookup = null;

		public static GasMeassurementCtrlValues[] values() {
			// A fresh array per call, so a caller can change it without affecting the others.
			GasMeassurementCtrlValues[] rslt = new GasMeassurementCtrlValues[] { GAS_MEASSUREMENT_CTRL_GET_STATUS, GAS_MEASSUREMENT_CTRL_START, GAS_MEASSUREMENT_CTRL_STOP };
			return rslt;
		}
		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;

		/// <summary>
		/// The constructor is private, so these three static instances are the only ones and can be
		/// compared by reference.
		/// </summary>
		private GasMeassurementCtrlValues(int id, string mnemonic, string description) {
			this.id = id;
			this.mnemonic = mnemonic;
			this.description = description;
		}


		public int getID() { return id; }
		public string getMnemonic() { return mnemonic; }
		public string getDescription() { return description; }

		/// <summary>
		/// The ids 0, 1 and 2 are compared as whole codes, not as bit masks.
		/// </summary>
		public bool isBitMapValue() {
			return false;
		}
		
		public EnumIdType getEnumIdType() {
			return EnumIdType.Hex8;
		}

		/// <summary>
		/// Formatting is left to WgaTools, which receives this entry and its id type Hex8.
		/// </summary>
		public string createSelectionText() {
			return WgaTools.createSelectionText(this, getEnumIdType());
		}

		
		/// <summary>
		/// Returns null for codes other than 0, 1 and 2. The dictionary is filled on
		/// the first call.
		/// </summary>
		public static GasMeassurementCtrlValues getItemForId(int id) {
			if (lookup == null) {
				lookup = new Dictionary<int, GasMeassurementCtrlValues>();
				foreach (GasMeassurementCtrlValues e in values()) {
					lookup.Add(e.id, e);
				}
			}
			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
