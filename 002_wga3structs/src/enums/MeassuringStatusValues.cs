using wga3.structs.ui;
using System;
using System.Collections.Generic;
using System.Linq;

namespace wga3.structs.enums
{
    /// <summary>
    /// Enum Type Wert MeassuringStatusValues
    /// </summary>
    public class MeassuringStatusValues : WgaConstantBitmapValue
    {
        /// <summary>
        /// Neutralwert - kein Bit gesetzt
        /// </summary>
        public const int _MESS_STATUS_NULL_VALUE = 0x00000000;
        /// <summary>
        /// Messung läuft
        /// </summary>
        public const int _MESS_STATUS_STARTED = 0x00000001;
        /// <summary>
        /// Messung Abgebrochen
        /// </summary>
        public const int _MESS_STATUS_CANCELED = 0x00000002;
        /// <summary>
        /// Messwerte gültig
        /// </summary>
        public const int _MESS_STATUS_VALUES_VALID = 0x00000004;
        /// <summary>
        /// Messbank im Warmup
        /// </summary>
        public const int _MESS_STATUS_WARMUP = 0x00000008;
        /// <summary>
        /// Gas Messung - Lecktest erforderlich
        /// </summary>
        public const int _MESS_STATUS_LEAKTEST_REQ = 0x00000010;
        /// <summary>
        /// Gas Messung - Lecktest läuft
        /// </summary>
        public const int _MESS_STATUS_LEAKTEST_RUNNING = 0x00000020;
        /// <summary>
        /// Gas Messung - Lecktest NOK (fehlgeschlagen)
        /// </summary>
        public const int _MESS_STATUS_LEAKTEST_NOK = 0x00000040;
        /// <summary>
        /// Gas Messung - HC-Reste läuft
        /// </summary>
        public const int _MESS_STATUS_HC_REST_RUNNING = 0x00000080;
        /// <summary>
        /// Gas Messung - HC-Reste NOK (fehlgeschlagen)
        /// </summary>
        public const int _MESS_STATUS_HC_REST_NOK = 0x00000100;
        /// <summary>
        /// Gas Messung - Nullgas erforderlich
        /// </summary>
        public const int _MESS_STATUS_ZEROCAL_REQ = 0x00000200;
        /// <summary>
        /// Gas Messung - Nullgas läuft
        /// </summary>
        public const int _MESS_STATUS_ZEROCAL_RUNNING = 0x00000400;
        /// <summary>
        /// Gas Messung - Nullgas NOK (fehlgeschlagen)
        /// </summary>
        public const int _MESS_STATUS_ZEROCAL_NOK = 0x00000800;
        /// <summary>
        /// Gas Messung - Spülen läuft
        /// </summary>
        public const int _MESS_STATUS_RINSE_RUNNING = 0x00001000;
        /// <summary>
        /// O2 Sensorwechsel erforderlich
        /// </summary>
        public const int _MESS_STATUS_O2_CHANGE_REQ = 0x00002000;
        /// <summary>
        /// O2 Sensor Spannung ungültig
        /// </summary>
        public const int _MESS_STATUS_O2_VOLTAGE_ERROR = 0x00004000;
        /// <summary>
        /// Gas Messung - Pumpe ist aus
        /// </summary>
        public const int _MESS_STATUS_PUMP_OFF = 0x00008000;
        /// <summary>
        /// Gas Messung Start im PC-Modus
        /// </summary>
        public const int _MESS_STATUS_PC_START_REQUEST = 0x01000000;
        /// <summary>
        /// Gas Messung Anforderung Abbruch
        /// </summary>
        public const int _MESS_STATUS_CANCEL_REQUEST = 0x04000000;
        /// <summary>
        /// Gas Messung beendet
        /// </summary>
        public const int _MESS_STATUS_ENDED = 0x10000000;

        /// <summary>
        /// Each instance's id must equal its matching _MESS_STATUS_ constant, because callers may
        /// test against either form. All ids but the neutral value are single bits, so they can be
        /// combined with OR into one status word.
        /// </summary>
        public static readonly MeassuringStatusValues MESS_STATUS_NULL_VALUE = new MeassuringStatusValues(0x00000000, "MESS_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");
        public static readonly MeassuringStatusValues MESS_STATUS_STARTED = new MeassuringStatusValues(0x00000001, "MESS_STATUS_STARTED", "Messung läuft");
        public static readonly MeassuringStatusValues MESS_STATUS_CANCELED = new MeassuringStatusValues(0x00000002, "MESS_STATUS_CANCELED", "Messung Abgebrochen");
        public static readonly MeassuringStatusValues MESS_STATUS_VALUES_VALID = new MeassuringStatusValues(0x00000004, "MESS_STATUS_VALUES_VALID", "Messwerte gültig");
        public static readonly MeassuringStatusValues MESS_STATUS_WARMUP = new MeassuringStatusValues(0x00000008, "MESS_STATUS_WARMUP", "Messbank im Warmup");
        public static readonly MeassuringStatusValues MESS_STATUS_LEAKTEST_REQ = new MeassuringStatusValues(0x00000010, "MESS_STATUS_LEAKTEST_REQ", "Gas Messung - Lecktest erforderlich");
        public static readonly MeassuringStatusValues MESS_STATUS_LEAKTEST_RUNNING = new MeassuringStatusValues(0x00000020, "MESS_STATUS_LEAKTEST_RUNNING", "Gas Messung - Lecktest läuft");
        public static readonly MeassuringStatusValues MESS_STATUS_LEAKTEST_NOK = new MeassuringStatusValues(0x00000040, "MESS_STATUS_LEAKTEST_NOK", "Gas Messung - Lecktest NOK (fehlgeschlagen)");
        public static readonly MeassuringStatusValues MESS_STATUS_HC_REST_RUNNING = new MeassuringStatusValues(0x00000080, "MESS_STATUS_HC_REST_RUNNING", "Gas Messung - HC-Reste läuft");
        public static readonly MeassuringStatusValues MESS_STATUS_HC_REST_NOK = new MeassuringStatusValues(0x00000100, "MESS_STATUS_HC_REST_NOK", "Gas Messung - HC-Reste NOK (fehlgeschlagen)");
        public static readonly MeassuringStatusValues MESS_STATUS_ZEROCAL_REQ = new MeassuringStatusValues(0x00000200, "MESS_STATUS_ZEROCAL_REQ", "Gas Messung - Nullgas erforderlich");
        public static readonly MeassuringStatusValues MESS_STATUS_ZEROCAL_RUNNING = new MeassuringStatusValues(0x00000400, "MESS_STATUS_ZEROCAL_RUNNING", "Gas Messung - Nullgas läuft");
        public static readonly MeassuringStatusValues MESS_STATUS_ZEROCAL_NOK = new MeassuringStatusValues(0x00000800, "MESS_STATUS_ZEROCAL_NOK", "Gas Messung - Nullgas NOK (fehlgeschlagen)");
        public static readonly MeassuringStatusValues MESS_STATUS_RINSE_RUNNING = new MeassuringStatusValues(0x00001000, "MESS_STATUS_RINSE_RUNNING", "Gas Messung - Spülen läuft");
        public static readonly MeassuringStatusValues MESS_STATUS_O2_CHANGE_REQ = new MeassuringStatusValues(0x00002000, "MESS_STATUS_O2_CHANGE_REQ", "O2 Sensorwechsel erforderlich");
        public static readonly MeassuringStatusValues MESS_STATUS_O2_VOLTAGE_ERROR = new MeassuringStatusValues(0x00004000, "MESS_STATUS_O2_VOLTAGE_ERROR", "O2 Sensor Spannung ungültig");
        public static readonly MeassuringStatusValues MESS_STATUS_PUMP_OFF = new MeassuringStatusValues(0x00008000, "MESS_STATUS_PUMP_OFF", "Gas Messung - Pumpe ist aus");
        /// <summary>
        /// The bits jump from 0x00008000 to 0x01000000, leaving bits 16 to 23 unused here. Only
        /// bits 24, 26 and 28 are defined in the upper half.
        /// </summary>
        public static readonly MeassuringStatusValues MESS_STATUS_PC_START_REQUEST = new MeassuringStatusValues(0x01000000, "MESS_STATUS_PC_START_REQUEST", "Gas Messung Start im PC-Modus");
        public static readonly MeassuringStatusValues MESS_STATUS_CANCEL_REQUEST = new MeassuringStatusValues(0x04000000, "MESS_STATUS_CANCEL_REQUEST", "Gas Messung Anforderung Abbruch");
        public static readonly MeassuringStatusValues MESS_STATUS_ENDED = new MeassuringStatusValues(0x10000000, "MESS_STATUS_ENDED", "Gas Messung beendet");

        /// <summary>
        /// This is filled on the first getItemForId call and reused afterwards. Because it is built
        /// from values(), an entry left out of that array can never be looked up.
        /// </summary>
        private static Dictionary<int, MeassuringStatusValues> lookup = null;

        /// <summary>
        /// Returns all defined MeassuringStatusValues.
        /// </summary>
        /// <returns>An array of MeassuringStatusValues</returns>
        public static MeassuringStatusValues[] values()
        {
            // The array size must match the number of entries assigned below. One more entry
            // without a larger size throws IndexOutOfRangeException, and a larger size without an
            // entry leaves a null slot that getItemForId will fail on.
            MeassuringStatusValues[] values = new MeassuringStatusValues[20];

            values[0] = MESS_STATUS_NULL_VALUE;
            values[1] = MESS_STATUS_STARTED;
            values[2] = MESS_STATUS_CANCELED;
            values[3] = MESS_STATUS_VALUES_VALID;
            values[4] = MESS_STATUS_WARMUP;
            values[5] = MESS_STATUS_LEAKTEST_REQ;
            values[6] = MESS_STATUS_LEAKTEST_RUNNING;
            values[7] = MESS_STATUS_LEAKTEST_NOK;
            values[8] = MESS_STATUS_HC_REST_RUNNING;
            values[9] = MESS_STATUS_HC_REST_NOK;
            values[10] = MESS_STATUS_ZEROCAL_REQ;
            values[11] = MESS_STATUS_ZEROCAL_RUNNING;
            values[12] = MESS_STATUS_ZEROCAL_NOK;
            values[13] = MESS_STATUS_RINSE_RUNNING;
            values[14] = MESS_STATUS_O2_CHANGE_REQ;
            values[15] = MESS_STATUS_O2_VOLTAGE_ERROR;
            values[16] = MESS_STATUS_PUMP_OFF;
            values[17] = MESS_STATUS_PC_START_REQUEST;
            values[18] = MESS_STATUS_CANCEL_REQUEST;
            values[19] = MESS_STATUS_ENDED;

            return values;
        }

        /// <summary>
        /// A private Constructor to prevent any other
        /// class from instantiating.
        /// </summary>
        private MeassuringStatusValues(int id, string mnemonic, string description)
        {
            this.id = id;
            this.mnemonic = mnemonic;
            this.description = description;
        }

        #region Properties

        /// <summary>
        /// This holds the raw bit pattern exchanged with the device and is the key in the lookup
        /// table.
        /// </summary>
        public readonly int id;

        public readonly string mnemonic;

        public readonly string description;

        #endregion

        #region WgaAttribues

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
        /// The value is true so that consumers treat this type as a set of flags rather than as one
        /// exclusive value.
        /// </summary>
        public bool isBitMapValue()
        {
            return true;
        }

        /// <summary>
        /// Hex8 formats the id as eight hex digits, which fits the 32-bit flag word. For example,
        /// 0x00001000 shows with all its leading zeros.
        /// </summary>
        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this, this.getEnumIdType());
        }

        /// <summary>
        /// Returns true, if the given bit is set in the corresponding constant value
        /// </summary>
        public bool isBitSet(int value)
        {
            // The result is true if any bit shared by this flag and value is set. For example,
            // STARTED (0x1) tested against 0x00000005 gives true, and WARMUP (0x8) tested against
            // the same value gives false.
            if ((this.id & value) != 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region value mapping

        /// <summary>
        /// The id must match one defined value exactly. A combined status word such as 0x00000005
        /// is not a key and gives null, so combined words must be split with
        /// isBitSet instead.
        /// </summary>
        public static MeassuringStatusValues getItemForId(int id)
        {
            if (lookup == null)
            {
                lookup = new Dictionary<int, MeassuringStatusValues>();
                foreach (MeassuringStatusValues item in values())
                {
                    // Add throws ArgumentException if two entries share an id, so every id must
                    // stay unique.
                    lookup.Add(item.id, item);
                }
            }

            // An undefined id gives null.
            return lookup.ContainsKey(id) ? lookup[id] : null;
        }

        #endregion //value mapping

    }
}
