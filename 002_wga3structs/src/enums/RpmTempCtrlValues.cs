/*
 * Names the three control commands for the RPM/temperature measurement mode as singleton objects:
 * get status (0), start (1) and stop (2). Each command carries its id, a mnemonic equal to the
 * field name and a German description. values() lists them in id order, and getItemForId resolves
 * a raw id through a dictionary built from that list on first use. The ids are whole values;
 * isBitMapValue is false, so ids are not combined or bit-tested.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmTempCtrlValues : WgaConstantValue
    {

		 /// <summary>
		 /// Ids run contiguously from 0 to 2, with 0 asking for the status rather than changing the
		 /// mode.
		 /// </summary>
		 public const int _RPMTEMP_MEASSUREMENT_CTRL_GET_STATUS = 0;

		 public const int _RPMTEMP_MEASSUREMENT_CTRL_START = 1;

		 public const int _RPMTEMP_MEASSUREMENT_CTRL_STOP = 2;


		/// <summary>
		/// Command number used as the lookup key.
		/// </summary>
		public readonly int id;


		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        public static readonly RpmTempCtrlValues RPMTEMP_MEASSUREMENT_CTRL_GET_STATUS = new RpmTempCtrlValues(_RPMTEMP_MEASSUREMENT_CTRL_GET_STATUS, "RPMTEMP_MEASSUREMENT_CTRL_GET_STATUS", "RPM/Temp Messbetrieb Status Abfrage");

        public static readonly RpmTempCtrlValues RPMTEMP_MEASSUREMENT_CTRL_START = new RpmTempCtrlValues(_RPMTEMP_MEASSUREMENT_CTRL_START, "RPMTEMP_MEASSUREMENT_CTRL_START", "RPM/Temp Messbetrieb Start");

        public static readonly RpmTempCtrlValues RPMTEMP_MEASSUREMENT_CTRL_STOP = new RpmTempCtrlValues(_RPMTEMP_MEASSUREMENT_CTRL_STOP, "RPMTEMP_MEASSUREMENT_CTRL_STOP", "RPM/Temp Messbetrieb Stop");

		/// <summary>
		/// Returns a new array each call. Status, start and stop appear in id order, which is also
		/// the fill order of the lookup table.
		/// </summary>
		public static RpmTempCtrlValues[] values()
		{
			RpmTempCtrlValues[] values = new RpmTempCtrlValues[] {

                                                                  RPMTEMP_MEASSUREMENT_CTRL_GET_STATUS,

                                                                  RPMTEMP_MEASSUREMENT_CTRL_START,

                                                                  RPMTEMP_MEASSUREMENT_CTRL_STOP

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the three static fields are the only instances.
		/// </summary>
		private RpmTempCtrlValues(int id, string mnemonic, string description)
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

        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        /// <summary>
        /// Delegates to WgaTools with this instance and the Hex8 id type.
        /// </summary>
        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

		private static Dictionary<int, RpmTempCtrlValues> lookup = null;

        /// <summary>
        /// Only ids 0, 1 and 2 are keys. Other ids give null.
        /// </summary>
        public static RpmTempCtrlValues getItemForId(int id)
        {
            // The table is filled on the first call only. Two commands sharing an id would make
            // Add throw.
            if (RpmTempCtrlValues.lookup == null)
            {
                RpmTempCtrlValues.lookup = new Dictionary<int, RpmTempCtrlValues>();
                foreach (RpmTempCtrlValues item in RpmTempCtrlValues.values())
                {
                    RpmTempCtrlValues.lookup.Add(item.id, item);
                }
            }
            // An unknown id yields null instead of an exception.
            return RpmTempCtrlValues.lookup.ContainsKey(id) ? RpmTempCtrlValues.lookup[id] : null;
        }

    }

}
