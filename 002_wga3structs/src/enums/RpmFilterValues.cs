/*
 * Describes the on/off filter setting as two singleton objects: off has id 0 and on has id 1. Each
 * object holds an id, a mnemonic equal to its field name and a German label. values() returns
 * both, and getItemForId finds one by raw id through a table filled from values() on first use.
 * The ids are single values, not a bitmap.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmFilterValues : WgaConstantValue
    {

		 public const int _RPM_FILTER_OFF = 0;

		 public const int _RPM_FILTER_ON = 1;


		public readonly int id;


		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        public static readonly RpmFilterValues RPM_FILTER_OFF = new RpmFilterValues(_RPM_FILTER_OFF, "RPM_FILTER_OFF", "Nicht Aktiv");

        public static readonly RpmFilterValues RPM_FILTER_ON = new RpmFilterValues(_RPM_FILTER_ON, "RPM_FILTER_ON", "Aktiv");

		/// <summary>
		/// A new array on each call, off first; the lookup table is filled in this order.
		/// </summary>
		public static RpmFilterValues[] values()
		{
			RpmFilterValues[] values = new RpmFilterValues[] {

                                                                  RPM_FILTER_OFF,

                                                                  RPM_FILTER_ON

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the two static fields are the only instances.
		/// </summary>
		private RpmFilterValues(int id, string mnemonic, string description)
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
        /// The id type passed to WgaTools is Hex8, the same as in the other enum classes.
        /// </summary>
        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

		private static Dictionary<int, RpmFilterValues> lookup = null;

        /// <summary>
        /// Ids 0 (off) and 1 (on) are the only keys. Others give null.
        /// </summary>
        public static RpmFilterValues getItemForId(int id)
        {
            // Lazily created on the first call and kept for later lookups.
            if (RpmFilterValues.lookup == null)
            {
                RpmFilterValues.lookup = new Dictionary<int, RpmFilterValues>();
                foreach (RpmFilterValues item in RpmFilterValues.values())
                {
                    RpmFilterValues.lookup.Add(item.id, item);
                }
            }
            // A missing id returns null rather than throwing.
            return RpmFilterValues.lookup.ContainsKey(id) ? RpmFilterValues.lookup[id] : null;
        }

    }

}
