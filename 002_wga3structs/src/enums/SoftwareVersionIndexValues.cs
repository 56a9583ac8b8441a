/*
 * Defines the four SoftwareVersionIndexValues entries, ids 1 to 4, each with a mnemonic and a
 * German description, and maps a raw id back to its entry. The private constructor leaves the four
 * static fields as the only instances. values() lists them in id order, getItemForId builds its
 * dictionary from that list on first use, and createSelectionText hands the entry and its Hex8 id
 * type to WgaTools.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
    public class SoftwareVersionIndexValues : WgaConstantValue
    {
        public static readonly SoftwareVersionIndexValues SW_VERSION_INDEX_BOOTLOADER =
            new SoftwareVersionIndexValues(1, "SW_VERSION_INDEX_BOOTLOADER",
                "Softwareversion - Bootloader");

        public static readonly SoftwareVersionIndexValues SW_VERSION_INDEX_MEASURING_BENCH =
            new SoftwareVersionIndexValues(2,
                "SW_VERSION_INDEX_MEASURING_BENCH", "Softwareversion - Meßbank");

        public static readonly SoftwareVersionIndexValues SW_VERSION_INDEX_FIRMWARE =
            new SoftwareVersionIndexValues(3, "SW_VERSION_INDEX_FIRMWARE",
                "Softwareversion - Firmware");

        public static readonly SoftwareVersionIndexValues SW_VERSION_INDEX_PACKAGE =
            new SoftwareVersionIndexValues(4, "SW_VERSION_INDEX_PACKAGE",
                "Softwareversion - Paket");

        /// <summary>
        /// Stays null until the first getItemForId call fills it from values().
        /// </summary>
        private static Dictionary<int, SoftwareVersionIndexValues> lookup =
            null;

        public readonly int id;

        public readonly string mnemonic;

        public readonly string description;

        /// <summary>
        /// Const mirrors of the ids for switch labels. There is no constant for 0 because no entry
        /// uses that id.
        /// </summary>
        public const int _SW_VERSION_INDEX_BOOTLOADER = 1;
        public const int _SW_VERSION_INDEX_MEASURING_BENCH = 2;
        public const int _SW_VERSION_INDEX_FIRMWARE = 3;
        public const int _SW_VERSION_INDEX_PACKAGE = 4;
        /// <summary>
        /// Returns a new array on each call, so callers may change it without affecting later
        /// calls.
        /// </summary>
        public static SoftwareVersionIndexValues[] values()
        {
            return new[] {
                SW_VERSION_INDEX_BOOTLOADER,
                SW_VERSION_INDEX_MEASURING_BENCH,
                SW_VERSION_INDEX_FIRMWARE,
                SW_VERSION_INDEX_PACKAGE
            };
        }

        private SoftwareVersionIndexValues(int id, string mnemonic,
            string description)
        {
            this.id = id;
            this.mnemonic = mnemonic;
            this.description = description;
        }

        public int getID()
        {
            return this.id;
        }

        public string getMnemonic()
        {
            return this.mnemonic;
        }

        public string getDescription()
        {
            return this.description;
        }

        /// <summary>
        /// False: the id is treated as a single index, not as a set of flag bits.
        /// </summary>
        public bool isBitMapValue()
        {
            return false;
        }

        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this, getEnumIdType());
        }

        /// <summary>
        /// Builds the id map on first use. Asking for an id outside 1 to 4, including 0, returns
        /// null.
        /// </summary>
        public static SoftwareVersionIndexValues getItemForId(int id)
        {
            if (SoftwareVersionIndexValues.lookup == null)
            {
                SoftwareVersionIndexValues.lookup = new Dictionary<int, SoftwareVersionIndexValues>();
                foreach (SoftwareVersionIndexValues item in SoftwareVersionIndexValues.values())
                {
                    // Ids 1 to 4 are distinct, so Add never meets a duplicate key here.
                    SoftwareVersionIndexValues.lookup.Add(item.id, item);
                }
            }

            return SoftwareVersionIndexValues.lookup.ContainsKey(id) ? SoftwareVersionIndexValues.lookup[id] : null;
        }
    }
}
