using wga3.structs.ui;
using System;
using System.Collections.Generic;
using System.Linq;

namespace wga3.structs.enums
{
    /// <summary>
    /// Enum Type Wert RinseCtrlValues
    /// </summary>
    public class RinseCtrlValues : WgaConstantValue
    {
        /// <summary>
        /// Spülen Status Abfrage
        /// </summary>
        public const int _RINSE_CTRL_GET_STATUS = 0x00;
        /// <summary>
        /// Spülen Start
        /// </summary>
        public const int _RINSE_CTRL_START = 0x01;
        /// <summary>
        /// Spülen Stop
        /// </summary>
        public const int _RINSE_CTRL_STOP = 0x02;

        /// <summary>
        /// These are command codes sent to the device, not flags, and 0 is a valid command that
        /// asks for the status. Each id must stay in step with its _RINSE_CTRL_ constant.
        /// </summary>
        public static readonly RinseCtrlValues RINSE_CTRL_GET_STATUS = new RinseCtrlValues(0x00, "RINSE_CTRL_GET_STATUS", "Spülen Status Abfrage");
        public static readonly RinseCtrlValues RINSE_CTRL_START = new RinseCtrlValues(0x01, "RINSE_CTRL_START", "Spülen Start");
        public static readonly RinseCtrlValues RINSE_CTRL_STOP = new RinseCtrlValues(0x02, "RINSE_CTRL_STOP", "Spülen Stop");

        private static Dictionary<int, RinseCtrlValues> lookup = null;

        /// <summary>
        /// Returns all defined RinseCtrlValues.
        /// </summary>
        /// <returns>An array of RinseCtrlValues</returns>
        public static RinseCtrlValues[] values()
        {
            // The size must equal the number of commands assigned below, or the lookup build fails
            // with an index error or a null entry.
            RinseCtrlValues[] values = new RinseCtrlValues[3];

            values[0] = RINSE_CTRL_GET_STATUS;
            values[1] = RINSE_CTRL_START;
            values[2] = RINSE_CTRL_STOP;

            return values;
        }

        /// <summary>
        /// A private Constructor to prevent any other
        /// class from instantiating.
        /// </summary>
        private RinseCtrlValues(int id, string mnemonic, string description)
        {
            this.id = id;
            this.mnemonic = mnemonic;
            this.description = description;
        }

        #region Properties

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
        /// The ids 0, 1 and 2 are exclusive commands and are not meant to be combined.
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
            return WgaTools.createSelectionText(this, this.getEnumIdType());
        }

        #endregion

        #region value mapping
        public static RinseCtrlValues getItemForId(int id)
        {
            if(lookup == null)
            {
                lookup = new Dictionary<int, RinseCtrlValues>();
                foreach(RinseCtrlValues item in values())
                {
                    lookup.Add(item.id, item);
                }
            }

            // Any id other than 0, 1 or 2 gives null.
            return lookup.ContainsKey(id) ? lookup[id] : null;
        }

        #endregion //value mapping

    }
}
