/*
 * Defines the fixed set of command codes twice: as int constants and as WgaCommand objects. Each
 * object carries the code, a mnemonic, a German description and three flags, passed in the order
 * isFactory, isApplication, isBootloader. values() lists every object in ascending code order.
 * getItemForId builds its dictionary from that list on first use, so a code can only be turned
 * back into a command if the object appears in values(). The private constructor keeps the static
 * fields as the only instances, and WgaTools formats their selection text using the Hex8 id type
 * shared by every command.
 */
using System;
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
	public class WgaCommand : WgaConstantValue
	{
		/// <summary>
		/// Compile-time codes from 0x10 to 0x9f, usable as case labels where the objects cannot be.
		/// The codes are sparse, so for example 0x11, 0x21 and 0x85 have no command.
		/// </summary>
		public const int _CMD_GET_DATE = 0x10;
		public const int _CMD_GET_LANGUAGE = 0x12;
		public const int _CMD_GET_DISPLAY_SETTINGS = 0x13;
		public const int _CMD_GET_SYSVAR = 0x14;
		public const int _CMD_GET_BLUETOOTH_INFO = 0x15;
		public const int _CMD_READ_PIC_VERSION_RAW = 0x16;
		public const int _CMD_READ_MB_VERSION_RAW = 0x17;
		public const int _CMD_SET_DATE = 0x20;
		public const int _CMD_SET_LANGUAGE = 0x22;
		public const int _CMD_SET_DISPLAY_SETTINGS = 0x23;
		public const int _CMD_GOTO_STANDBY = 0x28;
		public const int _CMD_REBOOT_BOOTLOADER = 0x2e;
		public const int _CMD_REBOOT = 0x2f;
		public const int _CMD_GET_STATUS = 0x30;
		public const int _CMD_GET_STATUS_EX = 0x31;
		public const int _CMD_MESSAGES = 0x32;
		public const int _CMD_GET_LEAKTEST_DATE = 0x33;
		public const int _CMD_GET_HW_VERSION = 0x34;
		public const int _CMD_GET_SW_VERSION = 0x35;
		public const int _CMD_READ_VERSION_ENTRY = 0x36;
		public const int _CMD_INVALIDATE_LEAKTEST = 0x3f;
		public const int _CMD_GAS_MEASSUREMENT_CTRL = 0x40;
		public const int _CMD_GET_GAS_VALUES = 0x41;
		public const int _CMD_FREEZE_CTRL = 0x42;
		public const int _CMD_GET_FREEZED_VALUES = 0x43;
		public const int _CMD_GET_FUEL_TYPE = 0x44;
		public const int _CMD_SET_FUEL_TYPE = 0x45;
		public const int _CMD_ZEROCAL_CTRL = 0x48;
		public const int _CMD_HCREST_CTRL = 0x49;
		public const int _CMD_RINSE_CTRL = 0x4a;
		public const int _CMD_LEAKTEST_CTRL = 0x4b;
		public const int _CMD_RPMTEMP_MEASSUREMENT_CTRL = 0x50;
		public const int _CMD_GET_RPMTEMP_VALUES = 0x51;
		public const int _CMD_GET_RPM_PARAMS = 0x52;
		public const int _CMD_SET_RPM_PARAMS = 0x53;
		public const int _CMD_CUSTOMER_MAINTENANCE = 0x60;
		public const int _CMD_SPANCAL_CTRL = 0x61;
		public const int _CMD_SET_SPANCAL_PARAMETER = 0x62;
		public const int _CMD_GET_SPANCAL_PARAMETER = 0x63;
		public const int _CMD_SET_PASSWORD = 0x64;
		public const int _CMD_WRITE_SYSVAR_DWORD = 0x80;
		public const int _CMD_READ_SYSVAR_DWORD = 0x81;
		public const int _CMD_WRITE_CONFIGVAR_DWORD = 0x82;
		public const int _CMD_READ_CONFIGVAR_DWORD = 0x83;
		public const int _CMD_WRITE_PACKAGE_VI = 0x84;
		public const int _CMD_CLEAR_SYSVARS = 0x88;
		public const int _CMD_CLEAR_VERSION_ENTRIES = 0x8a;
		public const int _CMD_READ_VERSION_BLOCK = 0x91;
		public const int _CMD_WRITE_VERSION_BLOCK = 0x92;
		public const int _CMD_READ_MEMORY = 0x93;
		public const int _CMD_WRITE_FLASH = 0x94;
		public const int _CMD_READ_FLASH = 0x95;
		public const int _CMD_CALC_CRC32 = 0x96;
		public const int _CMD_CALC_HASH = 0x97;
		public const int _CMD_START_APPLICATION_UPLOAD = 0x98;
		public const int _CMD_START_FACTORY_SOFTWARE_UPLOAD = 0x99;
		public const int _CMD_ACTIVATE_BOOTLOADER = 0x9a;
		public const int _CMD_ACTIVATE_APPLICATION = 0x9b;
		public const int _CMD_ACTIVATE_FACTORY_SOFTWARE = 0x9c;
		public const int _CMD_START_APPLICATION = 0x9d;
		public const int _CMD_START_FACTORY_SOFTWARE = 0x9e;
		public const int _CMD_GET_BOOTLOADER_STATUS = 0x9f;

		/// <summary>
		/// Only this instance takes its code from the matching constant; every later instance
		/// repeats the code as a literal. Changing a constant therefore also means changing the
		/// literal in the matching instance, or the two will disagree.
		/// </summary>
		public static readonly WgaCommand CMD_GET_DATE = new WgaCommand(_CMD_GET_DATE, "CMD_GET_DATE", "Datum und Zeit lesen", true, true, true);
		public static readonly WgaCommand CMD_GET_LANGUAGE = new WgaCommand(0x12, "CMD_GET_LANGUAGE", "Sprache lesen", false, true, false);
		public static readonly WgaCommand CMD_GET_DISPLAY_SETTINGS = new WgaCommand(0x13, "CMD_GET_DISPLAY_SETTINGS", "Display Einstellungen lesen", false, true, false);
		public static readonly WgaCommand CMD_GET_SYSVAR = new WgaCommand(0x14, "CMD_GET_SYSVAR", "Systemvariable lesen", false, true, false);
		public static readonly WgaCommand CMD_GET_BLUETOOTH_INFO = new WgaCommand(0x15, "CMD_GET_BLUETOOTH_INFO", "Bluetooth Info aus Modul lesen", false, true, false);
		public static readonly WgaCommand CMD_READ_PIC_VERSION_RAW = new WgaCommand(0x16, "CMD_READ_PIC_VERSION_RAW", "Version BIOS/PIC aus PIC lesen", false, true, false);
		public static readonly WgaCommand CMD_READ_MB_VERSION_RAW = new WgaCommand(0x17, "CMD_READ_MB_VERSION_RAW", "Version Messbank aus Messbank lesen", false, true, false);
		public static readonly WgaCommand CMD_SET_DATE = new WgaCommand(0x20, "CMD_SET_DATE", "Datum und Zeit setzen", true, true, false);
		public static readonly WgaCommand CMD_SET_LANGUAGE = new WgaCommand(0x22, "CMD_SET_LANGUAGE", "Sprache setzen", false, true, false);
		public static readonly WgaCommand CMD_SET_DISPLAY_SETTINGS = new WgaCommand(0x23, "CMD_SET_DISPLAY_SETTINGS", "Display Einstellungen setzen", false, true, false);
		public static readonly WgaCommand CMD_GOTO_STANDBY = new WgaCommand(0x28, "CMD_GOTO_STANDBY", "Alle Vorgänge abbrechen und ins Hauptmenu gehen", false, true, false);
		/// <summary>
		/// Below 0x80, isApplication is true for every command, while isBootloader is true only for
		/// 0x10, 0x2e, 0x2f, 0x30 and 0x36.
		/// </summary>
		public static readonly WgaCommand CMD_REBOOT_BOOTLOADER = new WgaCommand(0x2e, "CMD_REBOOT_BOOTLOADER", "Reboot to Bootloader", true, true, true);
		public static readonly WgaCommand CMD_REBOOT = new WgaCommand(0x2f, "CMD_REBOOT", "Reboot to Application", true, true, true);
		public static readonly WgaCommand CMD_GET_STATUS = new WgaCommand(0x30, "CMD_GET_STATUS", "Status lesen (Betriebsstatus)", true, true, true);
		public static readonly WgaCommand CMD_GET_STATUS_EX = new WgaCommand(0x31, "CMD_GET_STATUS_EX", "Status lesen (Betriebsstatus und Gerätestatus)", false, true, false);
		public static readonly WgaCommand CMD_MESSAGES = new WgaCommand(0x32, "CMD_MESSAGES", "Meldungen Verwaltung", false, true, false);
		public static readonly WgaCommand CMD_GET_LEAKTEST_DATE = new WgaCommand(0x33, "CMD_GET_LEAKTEST_DATE", "Datum letzter erfolgreicher Lecktest lesen", false, true, false);
		public static readonly WgaCommand CMD_GET_HW_VERSION = new WgaCommand(0x34, "CMD_GET_HW_VERSION", "Version Hardware lesen", true, true, false);
		public static readonly WgaCommand CMD_GET_SW_VERSION = new WgaCommand(0x35, "CMD_GET_SW_VERSION", "Version Software lesen", true, true, false);
		public static readonly WgaCommand CMD_READ_VERSION_ENTRY = new WgaCommand(0x36, "CMD_READ_VERSION_ENTRY", "Versionseintrag lesen (RAW Data)", true, true, true);
		public static readonly WgaCommand CMD_INVALIDATE_LEAKTEST = new WgaCommand(0x3f, "CMD_INVALIDATE_LEAKTEST", "Datum letzter erfolgreicher Lecktest löschen", false, true, false);
		public static readonly WgaCommand CMD_GAS_MEASSUREMENT_CTRL = new WgaCommand(0x40, "CMD_GAS_MEASSUREMENT_CTRL", "Messbetrieb Gas Steuerung", false, true, false);
		public static readonly WgaCommand CMD_GET_GAS_VALUES = new WgaCommand(0x41, "CMD_GET_GAS_VALUES", "Messwerte Gas lesen", false, true, false);
		public static readonly WgaCommand CMD_FREEZE_CTRL = new WgaCommand(0x42, "CMD_FREEZE_CTRL", "Freeze Steuerung", false, true, false);
		public static readonly WgaCommand CMD_GET_FREEZED_VALUES = new WgaCommand(0x43, "CMD_GET_FREEZED_VALUES", "Messwerte Freeze lesen", false, true, false);
		public static readonly WgaCommand CMD_GET_FUEL_TYPE = new WgaCommand(0x44, "CMD_GET_FUEL_TYPE", "Kraftstoffart lesen", false, true, false);
		public static readonly WgaCommand CMD_SET_FUEL_TYPE = new WgaCommand(0x45, "CMD_SET_FUEL_TYPE", "Kraftstoffart setzen", false, true, false);
		public static readonly WgaCommand CMD_ZEROCAL_CTRL = new WgaCommand(0x48, "CMD_ZEROCAL_CTRL", "Nullgas Steuerung", false, true, false);
		public static readonly WgaCommand CMD_HCREST_CTRL = new WgaCommand(0x49, "CMD_HCREST_CTRL", "HC-Rest-Ablauf Steuerung", false, true, false);
		public static readonly WgaCommand CMD_RINSE_CTRL = new WgaCommand(0x4a, "CMD_RINSE_CTRL", "Spülen Steuerung", false, true, false);
		public static readonly WgaCommand CMD_LEAKTEST_CTRL = new WgaCommand(0x4b, "CMD_LEAKTEST_CTRL", "Lecktest Steuerung", false, true, false);
		public static readonly WgaCommand CMD_RPMTEMP_MEASSUREMENT_CTRL = new WgaCommand(0x50, "CMD_RPMTEMP_MEASSUREMENT_CTRL", "Messbetrieb RpmTemp Steuerung", false, true, false);
		public static readonly WgaCommand CMD_GET_RPMTEMP_VALUES = new WgaCommand(0x51, "CMD_GET_RPMTEMP_VALUES", "Messwerte RpmTemp lesen", false, true, false);
		public static readonly WgaCommand CMD_GET_RPM_PARAMS = new WgaCommand(0x52, "CMD_GET_RPM_PARAMS", "Drehzahlparameter lesen", false, true, false);
		public static readonly WgaCommand CMD_SET_RPM_PARAMS = new WgaCommand(0x53, "CMD_SET_RPM_PARAMS", "Drehzahlparameter schreiben", false, true, false);
		public static readonly WgaCommand CMD_CUSTOMER_MAINTENANCE = new WgaCommand(0x60, "CMD_CUSTOMER_MAINTENANCE", "Durchführung Kleine Wartung melden", false, true, false);
		public static readonly WgaCommand CMD_SPANCAL_CTRL = new WgaCommand(0x61, "CMD_SPANCAL_CTRL", "Gasjustage Steuerung", false, true, false);
		public static readonly WgaCommand CMD_SET_SPANCAL_PARAMETER = new WgaCommand(0x62, "CMD_SET_SPANCAL_PARAMETER", "Gasjustage Parameter setzen", false, true, false);
		public static readonly WgaCommand CMD_GET_SPANCAL_PARAMETER = new WgaCommand(0x63, "CMD_GET_SPANCAL_PARAMETER", "Gasjustage Parameter lesen", false, true, false);
		public static readonly WgaCommand CMD_SET_PASSWORD = new WgaCommand(0x64, "CMD_SET_PASSWORD", "Gasjustage Passwort setzen", false, true, false);
		/// <summary>
		/// From 0x80 upward, isApplication is false except for CMD_READ_MEMORY and CMD_CALC_CRC32.
		/// From 0x98 upward, isBootloader is the only flag set, as it also is for
		/// CMD_WRITE_PACKAGE_VI at 0x84.
		/// </summary>
		public static readonly WgaCommand CMD_WRITE_SYSVAR_DWORD = new WgaCommand(0x80, "CMD_WRITE_SYSVAR_DWORD", "Systemvariable (DWORD) schreiben", true, false, false);
		public static readonly WgaCommand CMD_READ_SYSVAR_DWORD = new WgaCommand(0x81, "CMD_READ_SYSVAR_DWORD", "Systemvariable (DWORD) lesen", true, false, true);
		public static readonly WgaCommand CMD_WRITE_CONFIGVAR_DWORD = new WgaCommand(0x82, "CMD_WRITE_CONFIGVAR_DWORD", "Configvariable (DWORD) schreiben", true, false, false);
		public static readonly WgaCommand CMD_READ_CONFIGVAR_DWORD = new WgaCommand(0x83, "CMD_READ_CONFIGVAR_DWORD", "Configvariable (DWORD) lesen", true, false, false);
		public static readonly WgaCommand CMD_WRITE_PACKAGE_VI = new WgaCommand(0x84, "CMD_WRITE_PACKAGE_VI", "Paketinfo zu Firmware schreiben", false, false, true);
		public static readonly WgaCommand CMD_CLEAR_SYSVARS = new WgaCommand(0x88, "CMD_CLEAR_SYSVARS", "Alle Systemvariablen löschen", true, false, false);
		public static readonly WgaCommand CMD_CLEAR_VERSION_ENTRIES = new WgaCommand(0x8a, "CMD_CLEAR_VERSION_ENTRIES", "Versionsspeicher löschen", true, false, false);
		public static readonly WgaCommand CMD_READ_VERSION_BLOCK = new WgaCommand(0x91, "CMD_READ_VERSION_BLOCK", "Block in Versionsspeicher lesen", true, false, true);
		public static readonly WgaCommand CMD_WRITE_VERSION_BLOCK = new WgaCommand(0x92, "CMD_WRITE_VERSION_BLOCK", "Block in Versionsspeicher schreiben", true, false, false);
		/// <summary>
		/// CMD_READ_MEMORY and CMD_CALC_CRC32 are the only commands at 0x80 or above with all three
		/// flags true.
		/// </summary>
		public static readonly WgaCommand CMD_READ_MEMORY = new WgaCommand(0x93, "CMD_READ_MEMORY", "Read Memory", true, true, true);
		public static readonly WgaCommand CMD_WRITE_FLASH = new WgaCommand(0x94, "CMD_WRITE_FLASH", "Block in Flash schreiben", true, false, true);
		public static readonly WgaCommand CMD_READ_FLASH = new WgaCommand(0x95, "CMD_READ_FLASH", "Block aus Flash lesen", true, false, true);
		public static readonly WgaCommand CMD_CALC_CRC32 = new WgaCommand(0x96, "CMD_CALC_CRC32", "CRC32 berechnen", true, true, true);
		public static readonly WgaCommand CMD_CALC_HASH = new WgaCommand(0x97, "CMD_CALC_HASH", "HASH berechnen", true, false, false);
		public static readonly WgaCommand CMD_START_APPLICATION_UPLOAD = new WgaCommand(0x98, "CMD_START_APPLICATION_UPLOAD", "Start Application Upload", false, false, true);
		public static readonly WgaCommand CMD_START_FACTORY_SOFTWARE_UPLOAD = new WgaCommand(0x99, "CMD_START_FACTORY_SOFTWARE_UPLOAD", "Start Factory Software Upload", false, false, true);
		public static readonly WgaCommand CMD_ACTIVATE_BOOTLOADER = new WgaCommand(0x9a, "CMD_ACTIVATE_BOOTLOADER", "Activate Bootloader", false, false, true);
		public static readonly WgaCommand CMD_ACTIVATE_APPLICATION = new WgaCommand(0x9b, "CMD_ACTIVATE_APPLICATION", "Activate Application", false, false, true);
		public static readonly WgaCommand CMD_ACTIVATE_FACTORY_SOFTWARE = new WgaCommand(0x9c, "CMD_ACTIVATE_FACTORY_SOFTWARE", "Activate Factory Software", false, false, true);
		public static readonly WgaCommand CMD_START_APPLICATION = new WgaCommand(0x9d, "CMD_START_APPLICATION", "Start Application", false, false, true);
		public static readonly WgaCommand CMD_START_FACTORY_SOFTWARE = new WgaCommand(0x9e, "CMD_START_FACTORY_SOFTWARE", "Start Factory Software", false, false, true);
		public static readonly WgaCommand CMD_GET_BOOTLOADER_STATUS = new WgaCommand(0x9f, "CMD_GET_BOOTLOADER_STATUS", "Bootloader Status lesen", false, false, true);
		/// <summary>
		/// Stays null until the first getItemForId call. After that it holds one entry per element
		/// of values(), keyed by id, and nothing else in the class writes it.
		/// </summary>
		private static Dictionary<int, WgaCommand> lookup = null;


		/// <summary>
		/// Allocates a fresh array on each call, so a caller may reorder or overwrite it without
		/// affecting later calls or the lookup. A new command must be added here as well as
		/// declared, or getItemForId will return null for its code.
		/// </summary>
		public static WgaCommand[] values()
		{
			// Order follows ascending id, 0x10 first and 0x9f last, and covers the same sixty-two
			// commands declared above.
			return new WgaCommand[] { 
				CMD_GET_DATE, 
				CMD_GET_LANGUAGE, 
				CMD_GET_DISPLAY_SETTINGS, 
				CMD_GET_SYSVAR, 
				CMD_GET_BLUETOOTH_INFO, 
				CMD_READ_PIC_VERSION_RAW, 
				CMD_READ_MB_VERSION_RAW, 
				CMD_SET_DATE, 
				CMD_SET_LANGUAGE, 
				CMD_SET_DISPLAY_SETTINGS, 
				CMD_GOTO_STANDBY, 
				CMD_REBOOT_BOOTLOADER, 
				CMD_REBOOT, 
				CMD_GET_STATUS, 
				CMD_GET_STATUS_EX, 
				CMD_MESSAGES, 
				CMD_GET_LEAKTEST_DATE, 
				CMD_GET_HW_VERSION, 
				CMD_GET_SW_VERSION, 
				CMD_READ_VERSION_ENTRY, 
				CMD_INVALIDATE_LEAKTEST, 
				CMD_GAS_MEASSUREMENT_CTRL, 
				CMD_GET_GAS_VALUES, 
				CMD_FREEZE_CTRL, 
				CMD_GET_FREEZED_VALUES, 
				CMD_GET_FUEL_TYPE, 
				CMD_SET_FUEL_TYPE, 
				CMD_ZEROCAL_CTRL, 
				CMD_HCREST_CTRL, 
				CMD_RINSE_CTRL, 
				CMD_LEAKTEST_CTRL, 
				CMD_RPMTEMP_MEASSUREMENT_CTRL, 
				CMD_GET_RPMTEMP_VALUES, 
				CMD_GET_RPM_PARAMS, 
				CMD_SET_RPM_PARAMS, 
				CMD_CUSTOMER_MAINTENANCE, 
				CMD_SPANCAL_CTRL, 
				CMD_SET_SPANCAL_PARAMETER, 
				CMD_GET_SPANCAL_PARAMETER, 
				CMD_SET_PASSWORD, 
				CMD_WRITE_SYSVAR_DWORD, 
				CMD_READ_SYSVAR_DWORD, 
				CMD_WRITE_CONFIGVAR_DWORD, 
				CMD_READ_CONFIGVAR_DWORD, 
				CMD_WRITE_PACKAGE_VI, 
				CMD_CLEAR_SYSVARS, 
				CMD_CLEAR_VERSION_ENTRIES, 
				CMD_READ_VERSION_BLOCK, 
				CMD_WRITE_VERSION_BLOCK, 
				CMD_READ_MEMORY, 
				CMD_WRITE_FLASH, 
				CMD_READ_FLASH, 
				CMD_CALC_CRC32, 
				CMD_CALC_HASH, 
				CMD_START_APPLICATION_UPLOAD, 
				CMD_START_FACTORY_SOFTWARE_UPLOAD, 
				CMD_ACTIVATE_BOOTLOADER, 
				CMD_ACTIVATE_APPLICATION, 
				CMD_ACTIVATE_FACTORY_SOFTWARE, 
				CMD_START_APPLICATION, 
				CMD_START_FACTORY_SOFTWARE, 
				CMD_GET_BOOTLOADER_STATUS };
		}

		/// <summary>
		/// Readonly and set only by the constructor, so a command never changes after the static
		/// initialisers have run; the get methods below return these same values.
		/// </summary>
		public readonly int id;
		public readonly string mnemonic;
		public readonly string description;
		/// <summary>
		/// Nothing in this class reads the three flags. By argument order, CMD_READ_SYSVAR_DWORD
		/// with (true, false, true) has isFactory and isBootloader set but not isApplication.
		/// </summary>
		public readonly bool isFactory;
		public readonly bool isApplication;
		public readonly bool isBootloader;

		/// <summary>
		/// With no access modifier the constructor is private, so the set of commands is fixed to
		/// the static instances above, and getItemForId hands back those same objects rather than
		/// new ones.
		/// </summary>
		WgaCommand(int id, string mnemonic, string description, bool isFactory, bool isApplication, bool isBootloader)
		{
			this.id = id;
			this.mnemonic = mnemonic;
			this.description = description;
			this.isFactory = isFactory;
			this.isApplication = isApplication;
			this.isBootloader = isBootloader;
		}

		public int getID() { return id; }
		public string getMnemonic() { return mnemonic; }
		public string getDescription() { return description; }
		/// <summary>
		/// Returns false for every command regardless of its code.
		/// </summary>
		public bool isBitMapValue() { return false; }

		/// <summary>
		/// Returns Hex8 for every command, whatever its code; createSelectionText passes this value
		/// on to WgaTools.
		/// </summary>
		public EnumIdType getEnumIdType()
		{
			return EnumIdType.Hex8;
		}

		/// <summary>
		/// Delegates formatting to WgaTools.createSelectionText with this command and the id type
		/// from getEnumIdType, so the text follows any change to that method.
		/// </summary>
		public string createSelectionText()
		{
			return WgaTools.createSelectionText(this, getEnumIdType());
		}

		/// <summary>
		/// Maps a wire code back to its command. An unknown id gives
		/// null. Two entries sharing an id make the first lookup throw
		/// ArgumentException from Add, and lookup then stays partly filled.
		/// </summary>
		public static WgaCommand getItemForId(int id)
		{
			// Built once, on the first call, and reused for every later call, so the single pass
			// over the sixty-two commands is paid only once.
			if (lookup == null)
			{
				lookup = new Dictionary<int, WgaCommand>();

				// Each command is keyed by its own id; for example, CMD_ZEROCAL_CTRL goes in under
				// 0x48 and CMD_GET_BOOTLOADER_STATUS under 0x9f.
				foreach (WgaCommand item in values())
				{
					// Using Add rather than the indexer makes a repeated id fail on the spot,
					// instead of silently keeping the later command.
					lookup.Add(item.id, item);
				}
			}

			// ContainsKey guards the indexer, which would throw KeyNotFoundException for a missing
			// key. So getItemForId(0x48) gives CMD_ZEROCAL_CTRL and getItemForId(0x11) gives null.
			return lookup.ContainsKey(id) ? lookup[id] : null;
		}
	}
}
