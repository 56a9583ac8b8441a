/*
 * Represents eight range settings as singleton objects whose ids are 6, 7, 9, 10, 11, 13, 14 and
 * 15. The description carries the range: in id order, 6 is 50 V, 7 is 20 V, 9 is 10 V, 10 is 5 V,
 * 11 is 2 V, 13 is 1 V, 14 is 500 mV and 15 is 200 mV, so a higher id means a smaller range.
 * values() fixes the list that getItemForId turns into a lazily built lookup table. The ids are
 * plain values, not flags.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmRangeValues : WgaConstantValue
    {

		 /// <summary>
		 /// The ids are not contiguous, and the constants are declared in text order, not numeric
		 /// order.
		 /// </summary>
		 public const int _RPM_RANGE_10 = 10;

		 public const int _RPM_RANGE_11 = 11;

		 public const int _RPM_RANGE_13 = 13;

		 public const int _RPM_RANGE_14 = 14;

		 public const int _RPM_RANGE_15 = 15;

		 public const int _RPM_RANGE_6 = 6;

		 public const int _RPM_RANGE_7 = 7;

		 public const int _RPM_RANGE_9 = 9;


		/// <summary>
		/// Raw setting number used as the lookup key; unlike the other fields, it is not the
		/// voltage itself.
		/// </summary>
		public readonly int id;


		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        /// <summary>
        /// 5 V
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_10 = new RpmRangeValues(_RPM_RANGE_10, "RPM_RANGE_10", "5 V");

        /// <summary>
        /// 2 V
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_11 = new RpmRangeValues(_RPM_RANGE_11, "RPM_RANGE_11", "2 V");

        /// <summary>
        /// 1 V
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_13 = new RpmRangeValues(_RPM_RANGE_13, "RPM_RANGE_13", "1 V");

        /// <summary>
        /// 500 mV
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_14 = new RpmRangeValues(_RPM_RANGE_14, "RPM_RANGE_14", "500 mV");

        /// <summary>
        /// 200 mV
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_15 = new RpmRangeValues(_RPM_RANGE_15, "RPM_RANGE_15", "200 mV");

        /// <summary>
        /// 50 V
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_6 = new RpmRangeValues(_RPM_RANGE_6, "RPM_RANGE_6", "50 V");

        /// <summary>
        /// 20 V
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_7 = new RpmRangeValues(_RPM_RANGE_7, "RPM_RANGE_7", "20 V");

        /// <summary>
        /// 10 V
        /// </summary>
        public static readonly RpmRangeValues RPM_RANGE_9 = new RpmRangeValues(_RPM_RANGE_9, "RPM_RANGE_9", "10 V");

		/// <summary>
		/// Listing order is 10, 11, 13, 14, 15, 6, 7, 9. The descriptions therefore run from 5 V
		/// down to 200 mV and then 50 V, 20 V, 10 V. Sort by id if a caller needs the ranges from
		/// largest to smallest.
		/// </summary>
		public static RpmRangeValues[] values()
		{
			RpmRangeValues[] values = new RpmRangeValues[] {

                                                                  RPM_RANGE_10,

                                                                  RPM_RANGE_11,

                                                                  RPM_RANGE_13,

                                                                  RPM_RANGE_14,

                                                                  RPM_RANGE_15,

                                                                  RPM_RANGE_6,

                                                                  RPM_RANGE_7,

                                                                  RPM_RANGE_9

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the eight static fields are the only instances.
		/// </summary>
		private RpmRangeValues(int id, string mnemonic, string description)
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
        /// False: a range id is matched whole, never tested bit by bit.
        /// </summary>
        public bool isBitMapValue()
        {
            return false;
        }

        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        /// <summary>
        /// Text is built by WgaTools from this instance and the Hex8 id type.
        /// </summary>
        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

		private static Dictionary<int, RpmRangeValues> lookup = null;

        /// <summary>
        /// Only the eight listed ids are keys. For example, 8 or 12 gives null.
        /// </summary>
        public static RpmRangeValues getItemForId(int id)
        {
            // First call builds the table from values(); every later call reuses it.
            if (RpmRangeValues.lookup == null)
            {
                RpmRangeValues.lookup = new Dictionary<int, RpmRangeValues>();
                foreach (RpmRangeValues item in RpmRangeValues.values())
                {
                    RpmRangeValues.lookup.Add(item.id, item);
                }
            }
            // An unknown id, including one that lies in a gap, returns null rather than throwing.
            return RpmRangeValues.lookup.ContainsKey(id) ? RpmRangeValues.lookup[id] : null;
        }

    }

}
