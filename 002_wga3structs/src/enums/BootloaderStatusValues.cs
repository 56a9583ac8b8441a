/*
 * Lists the known bootloader status flags as fixed instances with an id bit mask, a mnemonic and a
 * description. Each flag is also exposed as an int constant for use where a compile-time value is
 * needed. values() returns every instance, getItemForId maps an exact id back to its instance
 * through a dictionary built on first use, and isBitSet tests one flag against a combined status
 * word.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums {
	public class BootloaderStatusValues : WgaConstantBitmapValue {

		public const int _BOOTLOADER_STATUS_NULL_VALUE = 0x0;
		/// <summary>
		/// Id 0 has no bits, so isBitSet on this entry is always false.
		/// </summary>
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_NULL_VALUE = new BootloaderStatusValues(0x0, "BOOTLOADER_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");
		public const int _BOOTLOADER_STATUS_CRC_CHECK_RUNNING = 0x1;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_CRC_CHECK_RUNNING = new BootloaderStatusValues(0x1, "BOOTLOADER_STATUS_CRC_CHECK_RUNNING", " CRC Check läuft");
		public const int _BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING = 0x2;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING = new BootloaderStatusValues(0x2, "BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING", "CRC Check Bootloader läuft");
		public const int _BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING = 0x4;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING = new BootloaderStatusValues(0x4, "BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING", "CRC Check Application läuft");
		public const int _BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED = 0x100;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED = new BootloaderStatusValues(0x100, "BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED", "Bootloader ist Aktiviert");
		public const int _BOOTLOADER_STATUS_APPLICATION_ACTIVATED = 0x200;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_APPLICATION_ACTIVATED = new BootloaderStatusValues(0x200, "BOOTLOADER_STATUS_APPLICATION_ACTIVATED", "Application ist aktiviert");
		public const int _BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED = 0x400;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED = new BootloaderStatusValues(0x400, "BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED", "Factory Software ist aktiviert");
		public const int _BOOTLOADER_STATUS_UPDATE_STARTED = 0x1000;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_UPDATE_STARTED = new BootloaderStatusValues(0x1000, "BOOTLOADER_STATUS_UPDATE_STARTED", "Update wurde gestartet");
		public const int _BOOTLOADER_STATUS_MAGIC_DETECTED = 0x4000;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_MAGIC_DETECTED = new BootloaderStatusValues(0x4000, "BOOTLOADER_STATUS_MAGIC_DETECTED", "Magic erkannt, Boot nur in Bootloader");
		public const int _BOOTLOADER_STATUS_BREAK_KEY_DETECTED = 0x8000;
		public static readonly BootloaderStatusValues BOOTLOADER_STATUS_BREAK_KEY_DETECTED = new BootloaderStatusValues(0x8000, "BOOTLOADER_STATUS_BREAK_KEY_DETECTED", "Abbruch Taste erkannt, Boot nur in Bootloader");

		/// <summary>
		/// Stays null until the first getItemForId call fills it from values(); no lock guards that
		/// first fill.
		/// </summary>
		private static Dictionary<int, BootloaderStatusValues> lookup = null;

		public static BootloaderStatusValues[] values() {
			// A new array is made on each call, so callers may change it without affecting other
			// callers.
			BootloaderStatusValues[] rslt = new BootloaderStatusValues[] { BOOTLOADER_STATUS_NULL_VALUE, BOOTLOADER_STATUS_CRC_CHECK_RUNNING, BOOTLOADER_STATUS_CRC_CHECK_BOOTLOADER_RUNNING, BOOTLOADER_STATUS_CRC_CHECK_APPLICATION_RUNNING, BOOTLOADER_STATUS_BOOTLOADER_ACTIVATED, BOOTLOADER_STATUS_APPLICATION_ACTIVATED, BOOTLOADER_STATUS_FACTORY_SOFTWARE_ACTIVATED, BOOTLOADER_STATUS_UPDATE_STARTED, BOOTLOADER_STATUS_MAGIC_DETECTED, BOOTLOADER_STATUS_BREAK_KEY_DETECTED };
			return rslt;
		}
		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;

		/// <summary>
		/// The constructor is private, so the static fields are the only instances and getItemForId
		/// hands out those same objects.
		/// </summary>
		private BootloaderStatusValues(int id, string mnemonic, string description) {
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
		/// Checks whether any bit of this entry is set in value; for a status of 0x4101 this is
		/// true for 0x1, 0x100 and 0x4000 and false for every other entry.
		/// </summary>
		public bool isBitSet(int value) {
			if ((id & value) != 0) return true;
			return false;
		}
		
		/// <summary>
		/// Returns null for any id not in values(), including combined bit patterns.
		/// Two entries with the same id would make Add throw.
		/// </summary>
		public static BootloaderStatusValues getItemForId(int id) {
			if (lookup == null) {
				lookup = new Dictionary<int, BootloaderStatusValues>();
				foreach (BootloaderStatusValues e in values()) {
					lookup.Add(e.id, e);
				}
			}
			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
