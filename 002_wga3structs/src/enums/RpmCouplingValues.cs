/*
 * Defines the two coupling choices, AC (id 0) and DC (id 1), as fixed singleton objects. Each
 * carries an id, a mnemonic equal to its field name and a description for display. values() lists
 * them in id order, and getItemForId maps a raw id back to its instance through a table built from
 * that list on first use. Because isBitMapValue returns false, an id is one whole value and not a
 * set of flags.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmCouplingValues : WgaConstantValue
    {

		 public const int _RPM_COUPLING_AC = 0;

		 public const int _RPM_COUPLING_DC = 1;


		public readonly int id;


		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        /// <summary>
        /// AC coupling
        /// </summary>
        public static readonly RpmCouplingValues RPM_COUPLING_AC = new RpmCouplingValues(_RPM_COUPLING_AC, "RPM_COUPLING_AC", "Kopplung AC");

        /// <summary>
        /// DC coupling
        /// </summary>
        public static readonly RpmCouplingValues RPM_COUPLING_DC = new RpmCouplingValues(_RPM_COUPLING_DC, "RPM_COUPLING_DC", "Kopplung DC");

		public static RpmCouplingValues[] values()
		{
			RpmCouplingValues[] values = new RpmCouplingValues[] {

                                                                  RPM_COUPLING_AC,

                                                                  RPM_COUPLING_DC

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the two static fields are the only instances.
		/// </summary>
		private RpmCouplingValues(int id, string mnemonic, string description)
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
        /// False: a raw id must match one instance exactly, with no bit testing.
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
            // Passes this instance and its Hex8 id type to WgaTools to build the text.
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

		private static Dictionary<int, RpmCouplingValues> lookup = null;

        /// <summary>
        /// An id other than 0 or 1 gives null.
        /// </summary>
        public static RpmCouplingValues getItemForId(int id)
        {
            // The table is built on the first call only; later calls reuse it.
            if (RpmCouplingValues.lookup == null)
            {
                RpmCouplingValues.lookup = new Dictionary<int, RpmCouplingValues>();
                foreach (RpmCouplingValues item in RpmCouplingValues.values())
                {
                    RpmCouplingValues.lookup.Add(item.id, item);
                }
            }
            // An absent key returns null instead of throwing.
            return RpmCouplingValues.lookup.ContainsKey(id) ? RpmCouplingValues.lookup[id] : null;
        }

    }

}
