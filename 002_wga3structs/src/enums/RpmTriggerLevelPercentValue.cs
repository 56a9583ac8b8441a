/*
 * Maps eight trigger level settings to singleton objects. The id is an index from 0 to 7, and the
 * percentage appears only in the description: 0 is 25%, 1 is 30%, 2 is 35%, 3 is 40%, 4 is 50%, 5
 * is 60%, 6 is 70% and 7 is 80%. values() lists them in index order, and getItemForId resolves an
 * index through a dictionary built from that list on first use. The ids are single values, not
 * flags.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmTriggerLevelPercentValue : WgaConstantValue
    {

		 /// <summary>
		 /// The suffix is the index, not the percent. The step is 5 points for indices 0 to 3 and
		 /// 10 points from 3 to 7, so the percentage cannot be computed from the id by a single
		 /// formula.
		 /// </summary>
		 public const int _TRG_LEVEL_PERCENT_0 = 0;

		 public const int _TRG_LEVEL_PERCENT_1 = 1;

		 public const int _TRG_LEVEL_PERCENT_2 = 2;

		 public const int _TRG_LEVEL_PERCENT_3 = 3;

		 public const int _TRG_LEVEL_PERCENT_4 = 4;

		 public const int _TRG_LEVEL_PERCENT_5 = 5;

		 public const int _TRG_LEVEL_PERCENT_6 = 6;

		 public const int _TRG_LEVEL_PERCENT_7 = 7;


		/// <summary>
		/// Index 0 to 7, used as the lookup key and not the percentage itself.
		/// </summary>
		public readonly int id;


		public readonly string mnemonic;


		/// <summary>
		/// Holds the percentage as text, for example "50%" for id 4.
		/// </summary>
		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        /// <summary>
        /// 25%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_0 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_0, "TRG_LEVEL_PERCENT_0", "25%");

        /// <summary>
        /// 30%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_1 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_1, "TRG_LEVEL_PERCENT_1", "30%");

        /// <summary>
        /// 35%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_2 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_2, "TRG_LEVEL_PERCENT_2", "35%");

        /// <summary>
        /// 40%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_3 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_3, "TRG_LEVEL_PERCENT_3", "40%");

        /// <summary>
        /// 50%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_4 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_4, "TRG_LEVEL_PERCENT_4", "50%");

        /// <summary>
        /// 60%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_5 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_5, "TRG_LEVEL_PERCENT_5", "60%");

        /// <summary>
        /// 70%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_6 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_6, "TRG_LEVEL_PERCENT_6", "70%");

        /// <summary>
        /// 80%
        /// </summary>
        public static readonly RpmTriggerLevelPercentValue TRG_LEVEL_PERCENT_7 = new RpmTriggerLevelPercentValue(_TRG_LEVEL_PERCENT_7, "TRG_LEVEL_PERCENT_7", "80%");

		/// <summary>
		/// Returns a new array each call, in index order, so array position equals id for every
		/// entry.
		/// </summary>
		public static RpmTriggerLevelPercentValue[] values()
		{
			RpmTriggerLevelPercentValue[] values = new RpmTriggerLevelPercentValue[] {

                                                                  TRG_LEVEL_PERCENT_0,

                                                                  TRG_LEVEL_PERCENT_1,

                                                                  TRG_LEVEL_PERCENT_2,

                                                                  TRG_LEVEL_PERCENT_3,

                                                                  TRG_LEVEL_PERCENT_4,

                                                                  TRG_LEVEL_PERCENT_5,

                                                                  TRG_LEVEL_PERCENT_6,

                                                                  TRG_LEVEL_PERCENT_7

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the eight static fields are the only instances.
		/// </summary>
		private RpmTriggerLevelPercentValue(int id, string mnemonic, string description)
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
        /// False: an index names one level and is never split into bits.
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
        /// The text comes from WgaTools, given this instance and the Hex8 id type.
        /// </summary>
        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

		/// <summary>
		/// Filled from values() on the first getItemForId call and reused afterwards.
		/// </summary>
		private static Dictionary<int, RpmTriggerLevelPercentValue> lookup = null;

        /// <summary>
        /// Valid ids are 0 to 7. Any other id, such as a raw percentage like 50, gives
        /// null.
        /// </summary>
        public static RpmTriggerLevelPercentValue getItemForId(int id)
        {
            // Built only once. A duplicate id would make Dictionary.Add throw on this first call.
            if (RpmTriggerLevelPercentValue.lookup == null)
            {
                RpmTriggerLevelPercentValue.lookup = new Dictionary<int, RpmTriggerLevelPercentValue>();
                foreach (RpmTriggerLevelPercentValue item in RpmTriggerLevelPercentValue.values())
                {
                    RpmTriggerLevelPercentValue.lookup.Add(item.id, item);
                }
            }
            // Out-of-range indices return null; check the result before calling its getters.
            return RpmTriggerLevelPercentValue.lookup.ContainsKey(id) ? RpmTriggerLevelPercentValue.lookup[id] : null;
        }

    }

}
