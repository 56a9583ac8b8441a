/*
 * Lists the possible speed signal sources as eight singleton objects with ids 0 to 7. Id 0 means
 * not activated, and the other ids name the input used, such as the pickup clamp (1) or the
 * battery (5). Each instance holds its id, a mnemonic equal to its field name and a German
 * description. values() returns them in id order, getItemForId maps a raw id back through a lazily
 * built dictionary, and createSelectionText delegates to WgaTools. The ids are whole values, not
 * bit flags.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmSourceValues : WgaConstantValue
    {

		 /// <summary>
		 /// These constants carry an ID_ prefix. The mnemonic strings below drop that prefix and
		 /// equal the field names, not the constant names.
		 /// </summary>
		 public const int ID_RPM_SOURCE_NotActivated = 0;

		 public const int ID_RPM_SOURCE_PickupClamp = 1;

		 public const int ID_RPM_SOURCE_ChargeSignal = 2;

		 public const int ID_RPM_SOURCE_TDTNSignal = 3;

		 public const int ID_RPM_SOURCE_MagneticSensor = 4;

		 public const int ID_RPM_SOURCE_Battery = 5;

		 public const int ID_RPM_SOURCE_UserUNI = 6;

		 public const int ID_RPM_SOURCE_UserTRG = 7;


		/// <summary>
		/// Raw source number, 0 to 7 for the shown instances, used as the dictionary key.
		/// </summary>
		public readonly int id;


		/// <summary>
		/// Same text as the static field name, for example "RPM_SOURCE_Battery" for id 5.
		/// </summary>
		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        public static readonly RpmSourceValues RPM_SOURCE_NotActivated = new RpmSourceValues(ID_RPM_SOURCE_NotActivated, "RPM_SOURCE_NotActivated", "Nicht aktiviert");

        public static readonly RpmSourceValues RPM_SOURCE_PickupClamp = new RpmSourceValues(ID_RPM_SOURCE_PickupClamp, "RPM_SOURCE_PickupClamp", "Triggerzange");

        public static readonly RpmSourceValues RPM_SOURCE_ChargeSignal = new RpmSourceValues(ID_RPM_SOURCE_ChargeSignal, "RPM_SOURCE_ChargeSignal", "Klemmgeber");

        public static readonly RpmSourceValues RPM_SOURCE_TDTNSignal = new RpmSourceValues(ID_RPM_SOURCE_TDTNSignal, "RPM_SOURCE_TDTNSignal", "TD/TN Signal");

        public static readonly RpmSourceValues RPM_SOURCE_MagneticSensor = new RpmSourceValues(ID_RPM_SOURCE_MagneticSensor, "RPM_SOURCE_MagneticSensor", "Magnetsensor");

        public static readonly RpmSourceValues RPM_SOURCE_Battery = new RpmSourceValues(ID_RPM_SOURCE_Battery, "RPM_SOURCE_Battery", "Batterie");

        public static readonly RpmSourceValues RPM_SOURCE_UserUNI = new RpmSourceValues(ID_RPM_SOURCE_UserUNI, "RPM_SOURCE_UserUNI", "Beutzerdefiniert UNI");

        public static readonly RpmSourceValues RPM_SOURCE_UserTRG = new RpmSourceValues(ID_RPM_SOURCE_UserTRG, "RPM_SOURCE_UserTRG", "Benutzerdefiniert TRG");

		/// <summary>
		/// Returns a new array each call, ordered by id from 0 to 7, so array index and id coincide
		/// for every entry.
		/// </summary>
		public static RpmSourceValues[] values()
		{
			RpmSourceValues[] values = new RpmSourceValues[] {

                                                                  RPM_SOURCE_NotActivated,

                                                                  RPM_SOURCE_PickupClamp,

                                                                  RPM_SOURCE_ChargeSignal,

                                                                  RPM_SOURCE_TDTNSignal,

                                                                  RPM_SOURCE_MagneticSensor,

                                                                  RPM_SOURCE_Battery,

                                                                  RPM_SOURCE_UserUNI,

                                                                  RPM_SOURCE_UserTRG

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the eight static fields are the only instances.
		/// </summary>
		private RpmSourceValues(int id, string mnemonic, string description)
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
        /// False: a source id names a single choice and is not split into bits.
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
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

		private static Dictionary<int, RpmSourceValues> lookup = null;

        /// <summary>
        /// Valid ids are 0 to 7. Anything else gives null.
        /// </summary>
        public static RpmSourceValues getItemForId(int id)
        {
            // The dictionary is built on the first call only. Adding the same id twice would throw
            // here.
            if (RpmSourceValues.lookup == null)
            {
                RpmSourceValues.lookup = new Dictionary<int, RpmSourceValues>();
                foreach (RpmSourceValues item in RpmSourceValues.values())
                {
                    RpmSourceValues.lookup.Add(item.id, item);
                }
            }
            // Out-of-range ids return null; callers must check before dereferencing the result.
            return RpmSourceValues.lookup.ContainsKey(id) ? RpmSourceValues.lookup[id] : null;
        }

    }

}
