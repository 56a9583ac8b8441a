/*
 * Lists the zero-gas status flags of a status word as typed constants, each with an id, a mnemonic
 * and a description. Every nonzero id is a single bit, so one status word can hold several flags
 * at once. isBitSet tests one flag against such a word. getItemForId only maps an id to the single
 * entry with exactly that value, through a dictionary built on first use. The class implements
 * both the bitmap and the plain constant interface.
 */
using System.Collections.Generic;

namespace wga3.structs.enums
{
    /// <summary>
    /// Liste der Nullgas-Status
    /// </summary>
    public class ZeroCalStatusValues : WgaConstantBitmapValue, WgaConstantValue
    {
        /// <summary>
        /// Bit positions: 1, 2, 4 and 8 are bits 0 to 3; 65536 is bit 16; 262144 to 2097152 are
        /// bits 18 to 21; 16777216 is bit 24; and 67108864 to 268435456 are bits 26 to 28. Bits 17,
        /// 22, 23, 25 and those above 28 have no entry here.
        /// </summary>
        public const int _ZEROCAL_STATUS_NULL_VALUE = 0;
        public const int _ZEROCAL_STATUS_STARTED = 1;
        public const int _ZEROCAL_STATUS_CANCELED = 2;
        public const int _ZEROCAL_STATUS_OK = 4;
        public const int _ZEROCAL_STATUS_NOK = 8;
        public const int _ZEROCAL_STATUS_HC_RESTE = 65536;
        public const int _ZEROCAL_STATUS_CO_ERROR = 262144;
        public const int _ZEROCAL_STATUS_CO2_ERROR = 524288;
        public const int _ZEROCAL_STATUS_HC_ERROR = 1048576;
        public const int _ZEROCAL_STATUS_O2_ERROR = 2097152;
        public const int _ZEROCAL_STATUS_PC_START_REQUEST = 16777216;
        public const int _ZEROCAL_STATUS_CANCEL_REQUEST = 67108864;
        public const int _ZEROCAL_STATUS_MB_WARMUP = 134217728;
        public const int _ZEROCAL_STATUS_ENDED = 268435456;

        /// <summary>
        /// Id 0 has no bit, so isBitSet is false for it on every status word; it only serves as the
        /// exact match for an all-clear word in getItemForId.
        /// </summary>
        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_NULL_VALUE = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_NULL_VALUE, "ZEROCAL_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_STARTED = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_STARTED, "ZEROCAL_STATUS_STARTED", "Nullgas läuft");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_CANCELED = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_CANCELED, "ZEROCAL_STATUS_CANCELED", "Nullgas abgebrochen");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_OK = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_OK, "ZEROCAL_STATUS_OK", "Nullgas OK (erfolgreich)");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_NOK = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_NOK, "ZEROCAL_STATUS_NOK", "Nullgas NOK (fehlgeschlagen)");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_HC_RESTE = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_HC_RESTE, "ZEROCAL_STATUS_HC_RESTE", "Nullgas HC Reste");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_CO_ERROR = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_CO_ERROR, "ZEROCAL_STATUS_CO_ERROR", "Nullgas CO Fehler");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_CO2_ERROR = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_CO2_ERROR, "ZEROCAL_STATUS_CO2_ERROR", "Nullgas CO2 Fehler");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_HC_ERROR = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_HC_ERROR, "ZEROCAL_STATUS_HC_ERROR", "Nullgas HC Fehler");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_O2_ERROR = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_O2_ERROR, "ZEROCAL_STATUS_O2_ERROR", "Nullgas O2 Fehler");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_PC_START_REQUEST = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_PC_START_REQUEST, "ZEROCAL_STATUS_PC_START_REQUEST", "Nullgas Start im PC-Modus");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_CANCEL_REQUEST = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_CANCEL_REQUEST, "ZEROCAL_STATUS_CANCEL_REQUEST", "Nullgas Anforderung Abbruch");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_MB_WARMUP = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_MB_WARMUP, "ZEROCAL_STATUS_MB_WARMUP", "Messbank ist beim Aufwärmen");

        public static readonly ZeroCalStatusValues ZEROCAL_STATUS_ENDED = new ZeroCalStatusValues(
            _ZEROCAL_STATUS_ENDED, "ZEROCAL_STATUS_ENDED", "Nullgas wurde beendet");
                                
        public readonly int id;
        public readonly string mnemonic;
        public readonly string description;

        /// <summary>
        /// Returns a new array on each call, in declaration order; getItemForId indexes exactly
        /// these entries, so a new flag must be added here too.
        /// </summary>
        public static ZeroCalStatusValues[] values()
        {
            return new ZeroCalStatusValues[] {
                ZEROCAL_STATUS_NULL_VALUE, ZEROCAL_STATUS_STARTED, ZEROCAL_STATUS_CANCELED, ZEROCAL_STATUS_OK,
                ZEROCAL_STATUS_NOK, ZEROCAL_STATUS_HC_RESTE, ZEROCAL_STATUS_CO_ERROR, ZEROCAL_STATUS_CO2_ERROR,
                ZEROCAL_STATUS_HC_ERROR, ZEROCAL_STATUS_O2_ERROR, ZEROCAL_STATUS_PC_START_REQUEST,
                ZEROCAL_STATUS_CANCEL_REQUEST, ZEROCAL_STATUS_MB_WARMUP, ZEROCAL_STATUS_ENDED
            };
        }

        private ZeroCalStatusValues(int id, string mnemonic, string description)
        {
            this.id = id;
            this.mnemonic = mnemonic;
            this.description = description;
        }

        public int getID()
        {
            return id;
        }

        public string getMnemonic()
        {
            return mnemonic;
        }

        public string getDescription()
        {
            return description;
        }

        /// <summary>
        /// True marks these ids as bits that combine with bitwise OR, unlike ZeroCalSourceValues.
        /// </summary>
        public bool isBitMapValue()
        {
            return true;
        }

        public wga3.structs.ui.EnumIdType getEnumIdType()
        {
            return wga3.structs.ui.EnumIdType.Hex8;
        }

        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this, getEnumIdType());
        }

        /// <summary>
        /// Tests whether any bit of this id appears in value. Example: value 524293 (524288 + 4 +
        /// 1) gives true for ZEROCAL_STATUS_STARTED, ZEROCAL_STATUS_OK and
        /// ZEROCAL_STATUS_CO2_ERROR, and false for ZEROCAL_STATUS_CANCELED.
        /// </summary>
        public bool isBitSet(int value)
        {
            if ((id & value) != 0) return true;
            return false;
        }

        /// <summary>
        /// Built by the first getItemForId call and kept for all later calls.
        /// </summary>
        private static Dictionary<int, ZeroCalStatusValues> lookup = null;

        public static ZeroCalStatusValues getItemForId(int id)
        {
            if (lookup == null)
            {
                lookup = new Dictionary<int, ZeroCalStatusValues>();
                foreach (ZeroCalStatusValues item in values())
                {
                    // Throws ArgumentException if two entries share an id, so ids must stay
                    // distinct.
                    lookup.Add(item.id, item);
                }
            }
            // Gives null for an id that is not one exact entry, including a
            // combination of several bits.
            return lookup.ContainsKey(id) ? lookup[id] : null;
        }
    }
}
