/*
 * Holds the two engine stroke settings as singleton objects: two-stroke has id 1 and four-stroke
 * has id 2. Each object carries an id, a mnemonic equal to its field name and a German
 * description. values() returns both, and getItemForId turns a raw id back into an instance
 * through a table built from that list on first use. The ids are single values, not flags.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RpmStrokeValues : WgaConstantValue
    {

		 /// <summary>
		 /// Numbering starts at 1, not 0.
		 /// </summary>
		 public const int _RPM_STROKES_2_STROKE = 1;

		 public const int _RPM_STROKES_4_STROKE = 2;


		public readonly int id;


		public readonly string mnemonic;


		public readonly string description;

		
		
		
		
		//***************************************************************************************
		//**
		//** instances of this enum	
		//**
		//***************************************************************************************

        public static readonly RpmStrokeValues RPM_STROKES_2_STROKE = new RpmStrokeValues(_RPM_STROKES_2_STROKE, "RPM_STROKES_2_STROKE", "Zweitakt");

        public static readonly RpmStrokeValues RPM_STROKES_4_STROKE = new RpmStrokeValues(_RPM_STROKES_4_STROKE, "RPM_STROKES_4_STROKE", "Viertakt");

		/// <summary>
		/// Fresh array each call, with two-stroke first; the lookup table is filled in this order.
		/// </summary>
		public static RpmStrokeValues[] values()
		{
			RpmStrokeValues[] values = new RpmStrokeValues[] {

                                                                  RPM_STROKES_2_STROKE,

                                                                  RPM_STROKES_4_STROKE

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so only the two static fields exist.
		/// </summary>
		private RpmStrokeValues(int id, string mnemonic, string description)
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

		private static Dictionary<int, RpmStrokeValues> lookup = null;

        /// <summary>
        /// There is no id 0, so getItemForId(0) returns null, as does any id other
        /// than 1 or 2.
        /// </summary>
        public static RpmStrokeValues getItemForId(int id)
        {
            // Built lazily on the first lookup and kept afterwards.
            if (RpmStrokeValues.lookup == null)
            {
                RpmStrokeValues.lookup = new Dictionary<int, RpmStrokeValues>();
                foreach (RpmStrokeValues item in RpmStrokeValues.values())
                {
                    RpmStrokeValues.lookup.Add(item.id, item);
                }
            }
            // Returns null rather than throwing when no instance has the id.
            return RpmStrokeValues.lookup.ContainsKey(id) ? RpmStrokeValues.lookup[id] : null;
        }

    }

}
