/*
 * Defines a closed set of sixteen RpmTriggerLevelVoltageValue entries with ids 0 to 15, each
 * pairing a mnemonic with a millivolt text, and turns a raw id back into its entry. The
 * constructor is private, so the static readonly fields are the only instances and entries can be
 * compared by reference. values() hands out those fields, getItemForId builds its dictionary from
 * values() on first use, and createSelectionText passes the entry and its id type to WgaTools.
 * Each id names one level, not a set of flags.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
    public class RpmTriggerLevelVoltageValue : WgaConstantValue
    {
        /// <summary>
        /// The descriptions rise in steps of 93.75 mV from 750 mV, rounded to whole millivolts: id
        /// 4 gives 750 + 4 × 93.75 = 1125, and id 15 gives 2156.25, shown as 2156. The text is only
        /// for display; nothing here computes a voltage from an id.
        /// </summary>
        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_0 =
            new RpmTriggerLevelVoltageValue(0, "TRG_LEVEL_VOLT_0", "750 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_1 =
            new RpmTriggerLevelVoltageValue(1, "TRG_LEVEL_VOLT_1", "844 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_10 =
            new RpmTriggerLevelVoltageValue(10, "TRG_LEVEL_VOLT_10", "1688 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_11 =
            new RpmTriggerLevelVoltageValue(11, "TRG_LEVEL_VOLT_11", "1781 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_12 =
            new RpmTriggerLevelVoltageValue
            (12, "TRG_LEVEL_VOLT_12", "1875 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_13 =
            new RpmTriggerLevelVoltageValue
            (13, "TRG_LEVEL_VOLT_13", "1969 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_14 =
            new RpmTriggerLevelVoltageValue
            (14, "TRG_LEVEL_VOLT_14", "2063 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_15 =
            new RpmTriggerLevelVoltageValue
            (15, "TRG_LEVEL_VOLT_15", "2156 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_2 =
            new RpmTriggerLevelVoltageValue(2, "TRG_LEVEL_VOLT_2", "938 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_3 =
            new RpmTriggerLevelVoltageValue(3, "TRG_LEVEL_VOLT_3", "1031 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_4 =
            new RpmTriggerLevelVoltageValue(4, "TRG_LEVEL_VOLT_4", "1125 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_5 =
            new RpmTriggerLevelVoltageValue(5, "TRG_LEVEL_VOLT_5", "1219 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_6 =
            new RpmTriggerLevelVoltageValue(6, "TRG_LEVEL_VOLT_6", "1313 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_7 =
            new RpmTriggerLevelVoltageValue(7, "TRG_LEVEL_VOLT_7", "1406 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_8 =
            new RpmTriggerLevelVoltageValue(8, "TRG_LEVEL_VOLT_8", "1500 mV");

        public static readonly RpmTriggerLevelVoltageValue TRG_LEVEL_VOLT_9 =
            new RpmTriggerLevelVoltageValue(9, "TRG_LEVEL_VOLT_9", "1594 mV");

        /// <summary>
        /// Stays null until the first getItemForId call fills it.
        /// </summary>
        private static Dictionary<int, RpmTriggerLevelVoltageValue> lookup =
            null;

        public readonly int id;

        public readonly string mnemonic;

        public readonly string description;

        /// <summary>
        /// Const copies of the ids, so callers can use them as switch case labels and in other
        /// constant expressions, which the static readonly instances cannot be. Keep each equal to
        /// the id passed to the field of the same name.
        /// </summary>
        public const int _TRG_LEVEL_VOLT_0 = 0;
        public const int _TRG_LEVEL_VOLT_1 = 1;
        public const int _TRG_LEVEL_VOLT_10 = 10;
        public const int _TRG_LEVEL_VOLT_11 = 11;
        public const int _TRG_LEVEL_VOLT_12 = 12;
        public const int _TRG_LEVEL_VOLT_13 = 13;
        public const int _TRG_LEVEL_VOLT_14 = 14;
        public const int _TRG_LEVEL_VOLT_15 = 15;
        public const int _TRG_LEVEL_VOLT_2 = 2;
        public const int _TRG_LEVEL_VOLT_3 = 3;
        public const int _TRG_LEVEL_VOLT_4 = 4;
        public const int _TRG_LEVEL_VOLT_5 = 5;
        public const int _TRG_LEVEL_VOLT_6 = 6;
        public const int _TRG_LEVEL_VOLT_7 = 7;
        public const int _TRG_LEVEL_VOLT_8 = 8;
        public const int _TRG_LEVEL_VOLT_9 = 9;

        /// <summary>
        /// Returns a fresh array on each call, so a caller that changes it does not affect later
        /// calls. The order follows the declarations (0, 1, 10 to 15, 2 to 9), so sort by id if
        /// numeric order is needed.
        /// </summary>
        public static RpmTriggerLevelVoltageValue[] values()
        {
            return new[] {
                TRG_LEVEL_VOLT_0,
                TRG_LEVEL_VOLT_1,
                TRG_LEVEL_VOLT_10,
                TRG_LEVEL_VOLT_11,
                TRG_LEVEL_VOLT_12,
                TRG_LEVEL_VOLT_13,
                TRG_LEVEL_VOLT_14,
                TRG_LEVEL_VOLT_15,
                TRG_LEVEL_VOLT_2,
                TRG_LEVEL_VOLT_3,
                TRG_LEVEL_VOLT_4,
                TRG_LEVEL_VOLT_5,
                TRG_LEVEL_VOLT_6,
                TRG_LEVEL_VOLT_7,
                TRG_LEVEL_VOLT_8,
                TRG_LEVEL_VOLT_9
            };
        }

        private RpmTriggerLevelVoltageValue(int id, string mnemonic,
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
        /// False marks the id as one level rather than a set of flag bits; SpanCalStatusValues in
        /// the same namespace returns true and adds isBitSet.
        /// </summary>
        public bool isBitMapValue()
        {
            return false;
        }

        /// <summary>
        /// Hex8 is the id type that createSelectionText hands to WgaTools along with this entry.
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
        /// Builds the id map on the first call and reuses it afterwards. An id with no matching
        /// entry gives null. Two entries with the same id would make Add throw while the map is being
        /// built.
        /// </summary>
        public static RpmTriggerLevelVoltageValue getItemForId(int id)
        {
            if (RpmTriggerLevelVoltageValue.lookup == null)
            {
                RpmTriggerLevelVoltageValue.lookup = new Dictionary<int, RpmTriggerLevelVoltageValue>();
                foreach (RpmTriggerLevelVoltageValue item in RpmTriggerLevelVoltageValue.values())
                {
                    // values() lists each of the sixteen ids once, so every Add succeeds.
                    RpmTriggerLevelVoltageValue.lookup.Add(item.id, item);
                }
            }

            // For example, 15 returns TRG_LEVEL_VOLT_15, while 16 or -1 returns null, so callers
            // must check the result before use.
            return RpmTriggerLevelVoltageValue.lookup.ContainsKey(id) ? RpmTriggerLevelVoltageValue.lookup[id] : null;
        }
    }
}
