/*
 * Maps the two discharge settings, low (id 0) and high (id 1), to fixed singleton objects that
 * carry an id, a mnemonic equal to the field name and a German label. values() gives both in id
 * order, and getItemForId converts a raw id back to an instance through a dictionary built lazily
 * from that list. The ids are plain values, not flags, as isBitMapValue reports false.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmDischargeValues : WgaConstantValue
    {

		 public const int _RMP_DISCHARGE_LOW = 0;

		 public const int _RMP_DISCHARGE_HIGH = 1;


		public readonly int id;


		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        public static readonly RpmDischargeValues RMP_DISCHARGE_LOW = new RpmDischargeValues(_RMP_DISCHARGE_LOW, "RMP_DISCHARGE_LOW", "Niedrig");

        public static readonly RpmDischargeValues RMP_DISCHARGE_HIGH = new RpmDischargeValues(_RMP_DISCHARGE_HIGH, "RMP_DISCHARGE_HIGH", "Hoch");

		/// <summary>
		/// Returns a fresh array on each call; its order, low then high, is the order used to fill
		/// the lookup table.
		/// </summary>
		public static RpmDischargeValues[] values()
		{
			RpmDischargeValues[] values = new RpmDischargeValues[] {

                                                                  RMP_DISCHARGE_LOW,

                                                                  RMP_DISCHARGE_HIGH

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so only the two static fields exist.
		/// </summary>
		private RpmDischargeValues(int id, string mnemonic, string description)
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

        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

		private static Dictionary<int, RpmDischargeValues> lookup = null;

        /// <summary>
        /// Only ids 0 and 1 exist. Any other id gives null.
        /// </summary>
        public static RpmDischargeValues getItemForId(int id)
        {
            // Built on the first lookup. A repeated id would make Dictionary.Add throw at that
            // point.
            if (RpmDischargeValues.lookup == null)
            {
                RpmDischargeValues.lookup = new Dictionary<int, RpmDischargeValues>();
                foreach (RpmDischargeValues item in RpmDischargeValues.values())
                {
                    RpmDischargeValues.lookup.Add(item.id, item);
                }
            }
            // Ids outside the table give null instead of an exception.
            return RpmDischargeValues.lookup.ContainsKey(id) ? RpmDischargeValues.lookup[id] : null;
        }

    }

}
