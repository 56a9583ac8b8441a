/*
 * Holds the control codes 0, 1 and 2 for getting status, starting and stopping, both as int
 * constants and as ZeroCalCtrlValues objects. getItemForId maps a code back to its object through
 * a dictionary built from values() on first use.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
	public class ZeroCalCtrlValues : WgaConstantValue
	{
		/// <summary>
		/// These constants feed the instances below directly, so each instance's id always equals
		/// its constant, and they can also serve as case labels in a switch on a raw code.
		/// </summary>
		public const int _ZEROCAL_CTRL_GET_STATUS = 0;
		public const int _ZEROCAL_CTRL_START = 1;
		public const int _ZEROCAL_CTRL_STOP = 2;
		public static readonly ZeroCalCtrlValues ZEROCAL_CTRL_GET_STATUS = new ZeroCalCtrlValues(_ZEROCAL_CTRL_GET_STATUS, "ZEROCAL_CTRL_GET_STATUS", "Nullgas Status Abfrage");
		public static readonly ZeroCalCtrlValues ZEROCAL_CTRL_START = new ZeroCalCtrlValues(_ZEROCAL_CTRL_START, "ZEROCAL_CTRL_START", "Nullgas Start");
		public static readonly ZeroCalCtrlValues ZEROCAL_CTRL_STOP = new ZeroCalCtrlValues(_ZEROCAL_CTRL_STOP, "ZEROCAL_CTRL_STOP", "Nullgas Stop");
		private static Dictionary<int, ZeroCalCtrlValues> lookup = null;


		/// <summary>
		/// Returns a new array on each call, in id order 0, 1, 2; a value left out of it cannot be
		/// found by getItemForId.
		/// </summary>
		public static ZeroCalCtrlValues[] values()
		{
			return new ZeroCalCtrlValues[] { 
				ZEROCAL_CTRL_GET_STATUS, 
				ZEROCAL_CTRL_START, 
				ZEROCAL_CTRL_STOP };
		}

		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;

		ZeroCalCtrlValues(int id, string mnemonic, string description)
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
		/// Returns Hex8 regardless of the value, as in WgaCommand and WgaSysVarType.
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
		/// Any id other than 0, 1 or 2 gives null. The first call fills the lookup
		/// without locking.
		/// </summary>
		public static ZeroCalCtrlValues getItemForId(int id)
		{
			if (lookup == null)
			{
				lookup = new Dictionary<int, ZeroCalCtrlValues>();

				foreach (ZeroCalCtrlValues item in values())
				{
					lookup.Add(item.id, item);
				}
			}

			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
