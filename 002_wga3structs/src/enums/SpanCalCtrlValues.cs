/*
 * Defines the four SpanCalCtrlValues commands with their mnemonics and German descriptions, and
 * maps a raw id back to its command. The static fields are the only instances. values() returns
 * them in declaration order, and getItemForId builds its dictionary from that array on the first
 * call. Ids 1, 2 and 4 look like bit values, but isBitMapValue reports false, so each id is
 * handled as one whole command.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
    /// <summary>
    /// Gas calibration control commands. The ids are 0, 1, 2 and 4, so 3 is not a valid command,
    /// and getItemForId(3) returns null.
    /// </summary>
    public class SpanCalCtrlValues : WgaConstantValue
    {
        public static readonly SpanCalCtrlValues SPANCAL_CTRL_GET_STATUS =
            new SpanCalCtrlValues(0, "SPANCAL_CTRL_GET_STATUS",
                "Gasjustage Status Abfrage");

        public static readonly SpanCalCtrlValues SPANCAL_CTRL_START =
            new SpanCalCtrlValues(1, "SPANCAL_CTRL_START",
                "Gasjustage Start");

        public static readonly SpanCalCtrlValues SPANCAL_CTRL_STOP =
            new SpanCalCtrlValues(2, "SPANCAL_CTRL_STOP",
                "Gasjustage Stop");

        public static readonly SpanCalCtrlValues SPANCAL_CTRL_CONTINUE =
            new SpanCalCtrlValues(4, "SPANCAL_CTRL_CONTINUE",
                "Gasjustage Fortsetzung");

        /// <summary>
        /// Built on demand by getItemForId; null before that.
        /// </summary>
        private static Dictionary<int, SpanCalCtrlValues> lookup =
            null;

        public readonly int id;

        public readonly string mnemonic;

        public readonly string description;

        /// <summary>
        /// Const copies of the ids for switch labels and constant expressions. Keep each equal to
        /// the id of the matching static field.
        /// </summary>
        public const int _SPANCAL_CTRL_GET_STATUS = 0;
        public const int _SPANCAL_CTRL_START = 1;
        public const int _SPANCAL_CTRL_STOP = 2;
        public const int _SPANCAL_CTRL_CONTINUE = 4;
        /// <summary>
        /// Returns a fresh array on each call, ordered 0, 1, 2, 4.
        /// </summary>
        public static SpanCalCtrlValues[] values()
        {
            return new[] {
                SPANCAL_CTRL_GET_STATUS,
                SPANCAL_CTRL_START,
                SPANCAL_CTRL_STOP,
                SPANCAL_CTRL_CONTINUE
            };
        }

        private SpanCalCtrlValues(int id, string mnemonic,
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

        public bool isBitMapValue()
        {
            return false;
        }

        /// <summary>
        /// Hex8 is passed on to WgaTools by createSelectionText.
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
        /// Lazily builds the id map. An unknown id, such as 3, gives null. A
        /// combination of ids, such as 1 | 2, is not an entry in the map, so it gives null as well.
        /// </summary>
        public static SpanCalCtrlValues getItemForId(int id)
        {
            if (SpanCalCtrlValues.lookup == null)
            {
                SpanCalCtrlValues.lookup = new Dictionary<int, SpanCalCtrlValues>();
                foreach (SpanCalCtrlValues item in SpanCalCtrlValues.values())
                {
                    SpanCalCtrlValues.lookup.Add(item.id, item);
                }
            }

            // For example, 4 gives SPANCAL_CTRL_CONTINUE and 0 gives SPANCAL_CTRL_GET_STATUS, so
            // an unknown id is marked by a null result, not by 0.
            return SpanCalCtrlValues.lookup.ContainsKey(id) ? SpanCalCtrlValues.lookup[id] : null;
        }
    }
}
