/*
 * Defines the status flags of the RPM/temperature measurement mode as singleton objects whose ids
 * are single bits, plus a zero neutral value. A status word may hold several flags; isBitSet tests
 * one of them, while getItemForId only returns an instance for an exact id. Values 1, 16777216 and
 * 67108864 are the same as the started, PC start request and cancel request ids in
 * RinseStatusValues. values() fixes the set that fills the lazily built lookup table.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmTempStatusValues : WgaConstantBitmapValue
    {

		 /// <summary>
		 /// Zero is the neutral value with no bit set. The other flags are bit 0 (1), bit 24
		 /// (16777216, 0x01000000) and bit 26 (67108864, 0x04000000).
		 /// </summary>
		 public const int _RPMTEMP_STATUS_NULL_VALUE = 0;

		 public const int _RPMTEMP_STATUS_STARTED = 1;

		 public const int _RPMTEMP_STATUS_PC_START_REQUEST = 16777216;

		 public const int _RPMTEMP_STATUS_CANCEL_REQUEST = 67108864;


		/// <summary>
		/// Single bit or zero, tested against a status word by isBitSet.
		/// </summary>
		public readonly int id;


		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        public static readonly RpmTempStatusValues RPMTEMP_STATUS_NULL_VALUE = new RpmTempStatusValues(_RPMTEMP_STATUS_NULL_VALUE, "RPMTEMP_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");

        public static readonly RpmTempStatusValues RPMTEMP_STATUS_STARTED = new RpmTempStatusValues(_RPMTEMP_STATUS_STARTED, "RPMTEMP_STATUS_STARTED", "Messbetrieb RPM/Temp läuft");

        public static readonly RpmTempStatusValues RPMTEMP_STATUS_PC_START_REQUEST = new RpmTempStatusValues(_RPMTEMP_STATUS_PC_START_REQUEST, "RPMTEMP_STATUS_PC_START_REQUEST", "Messbetrieb RPM/Temp Start im PC-Modus");

        public static readonly RpmTempStatusValues RPMTEMP_STATUS_CANCEL_REQUEST = new RpmTempStatusValues(_RPMTEMP_STATUS_CANCEL_REQUEST, "RPMTEMP_STATUS_CANCEL_REQUEST", "Messbetrieb RPM/Temp Abbruch angefordert");

		/// <summary>
		/// New array each call with the four instances; the lookup table is filled in this order.
		/// </summary>
		public static RpmTempStatusValues[] values()
		{
			RpmTempStatusValues[] values = new RpmTempStatusValues[] {

                                                                  RPMTEMP_STATUS_NULL_VALUE,

                                                                  RPMTEMP_STATUS_STARTED,

                                                                  RPMTEMP_STATUS_PC_START_REQUEST,

                                                                  RPMTEMP_STATUS_CANCEL_REQUEST

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the four static fields are the only instances.
		/// </summary>
		private RpmTempStatusValues(int id, string mnemonic, string description)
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
        /// True for this type, so its ids are flags that can be combined.
        /// </summary>
        public bool isBitMapValue()
        {
            return true;
        }

        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

        /// <summary>
        /// True when any bit of this flag is set in value. Example: word 0x04000001 against
        /// RPMTEMP_STATUS_STARTED gives 1, so true; against RPMTEMP_STATUS_PC_START_REQUEST it
        /// gives 0, so false. The neutral value (id 0) is false for every word.
        /// </summary>
        public bool isBitSet(int value)
        {
            if ((this.id & value) == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

		/// <summary>
		/// Null until the first getItemForId call builds it.
		/// </summary>
		private static Dictionary<int, RpmTempStatusValues> lookup = null;

        /// <summary>
        /// Looks up by exact id only. A word with several bits set, such as 0x01000001, gives
        /// null.
        /// </summary>
        public static RpmTempStatusValues getItemForId(int id)
        {
            if (RpmTempStatusValues.lookup == null)
            {
                RpmTempStatusValues.lookup = new Dictionary<int, RpmTempStatusValues>();
                foreach (RpmTempStatusValues item in RpmTempStatusValues.values())
                {
                    RpmTempStatusValues.lookup.Add(item.id, item);
                }
            }
            // A missing key gives null, not KeyNotFoundException.
            return RpmTempStatusValues.lookup.ContainsKey(id) ? RpmTempStatusValues.lookup[id] : null;
        }

    }

}
