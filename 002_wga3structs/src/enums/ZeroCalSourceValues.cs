/*
 * Defines a closed set of zero-gas source codes as typed constants, each carrying a numeric id, a
 * mnemonic and a description. The readonly instances are built once from the int constants, and
 * values() lists them. getItemForId maps a raw id back to its instance through a dictionary filled
 * on first use. Unlike ZeroCalStatusValues these are whole codes, not bits, so an id matches at
 * most one entry.
 */
using System.Collections.Generic;

namespace wga3.structs.enums
{
    /// <summary>
    /// Werteliste der Nullgas-Quellen
    /// </summary>
    public class ZeroCalSourceValues : WgaConstantValue
    {
        /// <summary>
        /// Being const, these codes can serve as switch case labels, which the readonly instances
        /// below cannot; each instance takes its id from one of them.
        /// </summary>
        public const int _ZEROCAL_SOURCE_USER = 65;
        public const int _ZEROCAL_SOURCE_MESSBANK = 66;
        public const int _ZEROCAL_SOURCE_CO2_ERR = 67;
        public const int _ZEROCAL_SOURCE_HC_REST = 72;
        public const int _ZEROCAL_SOURCE_KALIBRATION = 75;
        public const int _ZEROCAL_SOURCE_O2_ERR = 79;
        /// <summary>
        /// Id 0 is a listed entry, so getItemForId(0) returns ZEROCAL_SOURCE_NULL rather than null.
        /// </summary>
        public const int _ZEROCAL_SOURCE_NULL = 0;
        public const int _ZEROCAL_SOURCE_CO_ERR = 99;
        public const int _ZEROCAL_SOURCE_HC_ERR = 104;

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_USER = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_USER, "ZEROCAL_SOURCE_USER", "Nullgas durch Anwender aktiviert");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_MESSBANK = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_MESSBANK, "ZEROCAL_SOURCE_MESSBANK", "Nullgas durch Messbank aktiviert");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_CO2_ERR = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_CO2_ERR, "ZEROCAL_SOURCE_CO2_ERR", "Nullgas wegen ZEROCAL_STATUS_CO2_ERROR");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_HC_REST = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_HC_REST, "ZEROCAL_SOURCE_HC_REST", "Nullgas wegen ZEROCAL_STATUS_HC_RESTE");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_KALIBRATION = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_KALIBRATION, "ZEROCAL_SOURCE_KALIBRATION", "Nullgas durch Gasjustage aktiviert");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_O2_ERR = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_O2_ERR, "ZEROCAL_SOURCE_O2_ERR", "Nullgas wegen ZEROCAL_STATUS_O2_ERROR");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_NULL = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_NULL, "ZEROCAL_SOURCE_NULL", "Nullgasquelle nicht gesetzt oder ungültig");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_CO_ERR = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_CO_ERR, "ZEROCAL_SOURCE_CO_ERR", "Nullgas wegen ZEROCAL_STATUS_CO_ERROR");

        public static readonly ZeroCalSourceValues ZEROCAL_SOURCE_HC_ERR = new ZeroCalSourceValues(
            _ZEROCAL_SOURCE_HC_ERR, "ZEROCAL_SOURCE_HC_ERR", "Nullgas wegen ZEROCAL_STATUS_HC_ERROR");
                
        /// <summary>
        /// Set only in the private constructor and readonly, so each instance keeps the values it
        /// was built with.
        /// </summary>
        public readonly int id;
        public readonly string mnemonic;
        public readonly string description;

        /// <summary>
        /// Builds a new array on each call, so a caller may change it freely; a new instance must
        /// be listed here as well, or getItemForId will not find its id.
        /// </summary>
        public static ZeroCalSourceValues[] values()
        {
            return new ZeroCalSourceValues[] {
                ZEROCAL_SOURCE_USER, ZEROCAL_SOURCE_MESSBANK, ZEROCAL_SOURCE_CO2_ERR, ZEROCAL_SOURCE_HC_REST,
                ZEROCAL_SOURCE_KALIBRATION, ZEROCAL_SOURCE_O2_ERR, ZEROCAL_SOURCE_NULL, ZEROCAL_SOURCE_CO_ERR,
                ZEROCAL_SOURCE_HC_ERR,
            };
        }

        /// <summary>
        /// Private, so the instances declared above are the only ones that exist.
        /// </summary>
        private ZeroCalSourceValues(int id, string mnemonic, string description)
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
        /// False marks these ids as whole codes rather than combinable bits.
        /// </summary>
        public bool isBitMapValue()
        {
            return false;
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
        /// Filled on the first getItemForId call and reused afterwards.
        /// </summary>
        private static Dictionary<int, ZeroCalSourceValues> lookup = null;

        public static ZeroCalSourceValues getItemForId(int id)
        {
            if (lookup == null)
            {
                lookup = new Dictionary<int, ZeroCalSourceValues>();
                foreach (ZeroCalSourceValues item in values())
                {
                    // Ids must stay distinct: Dictionary.Add throws ArgumentException on a
                    // repeated key, which would surface on the first lookup.
                    lookup.Add(item.id, item);
                }
            }
            // An id that is not listed gives null.
            return lookup.ContainsKey(id) ? lookup[id] : null;
        }
    }
}
