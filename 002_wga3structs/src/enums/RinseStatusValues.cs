/*
 * Defines a fixed set of rinse status flags as singleton objects, each holding a numeric id, a
 * mnemonic equal to its field name and a German display description. The ids are single bits, so
 * one status word can carry several of them at once. isBitSet tests one flag against such a word,
 * while getItemForId only maps an exact id back to its instance. values() fixes the set and the
 * order that fill the lazily built lookup table. Selection text is produced by WgaTools using the
 * Hex8 id type.
 */
using System.Collections.Generic;

using wga3.structs.ui;


namespace wga3.structs.enums
{
    public class RinseStatusValues : WgaConstantBitmapValue
    {

		 /// <summary>
		 /// Zero means no flag is set. The low flags use bits 0 to 3 (1, 2, 4, 8).
		 /// </summary>
		 public const int _RINSE_STATUS_NULL_VALUE = 0;

		 public const int _RINSE_STATUS_STARTED = 1;

		 public const int _RINSE_STATUS_CANCELED = 2;

		 public const int _RINSE_STATUS_OK = 4;

		 public const int _RINSE_STATUS_NOK = 8;

		 /// <summary>
		 /// The request and phase flags sit in the upper byte: 16777216 is bit 24 (0x01000000),
		 /// 67108864 is bit 26, 134217728 is bit 27 and 268435456 is bit 28. No instance here uses
		 /// bit 25.
		 /// </summary>
		 public const int _RINSE_STATUS_PC_START_REQUEST = 16777216;

		 public const int _RINSE_STATUS_CANCEL_REQUEST = 67108864;

		 public const int _RINSE_STATUS_MB_WARMUP = 134217728;

		 public const int _RINSE_STATUS_ENDED = 268435456;


		/// <summary>
		/// Raw value tested against status words: a single bit for each instance, or zero for the
		/// neutral one.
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
        /// Neutralwert
        /// </summary>
        public static readonly RinseStatusValues RINSE_STATUS_NULL_VALUE = new RinseStatusValues(_RINSE_STATUS_NULL_VALUE, "RINSE_STATUS_NULL_VALUE", "Neutralwert - kein Bit gesetzt");

        public static readonly RinseStatusValues RINSE_STATUS_STARTED = new RinseStatusValues(_RINSE_STATUS_STARTED, "RINSE_STATUS_STARTED", "Spülen läuft");

        public static readonly RinseStatusValues RINSE_STATUS_CANCELED = new RinseStatusValues(_RINSE_STATUS_CANCELED, "RINSE_STATUS_CANCELED", "Spülen Abgebrochen");

        public static readonly RinseStatusValues RINSE_STATUS_OK = new RinseStatusValues(_RINSE_STATUS_OK, "RINSE_STATUS_OK", "Spülen OK (erfolgreich)");

        public static readonly RinseStatusValues RINSE_STATUS_NOK = new RinseStatusValues(_RINSE_STATUS_NOK, "RINSE_STATUS_NOK", "Spülen NOK (nicht erfolgreich)");

        /// <summary>
        /// Spülen Anforderung PC-Modus Start
        /// </summary>
        public static readonly RinseStatusValues RINSE_STATUS_PC_START_REQUEST = new RinseStatusValues(_RINSE_STATUS_PC_START_REQUEST, "RINSE_STATUS_PC_START_REQUEST", "Spülen Start im PC-Modus");

        /// <summary>
        /// Spülen Anforderung Abbruch
        /// </summary>
        public static readonly RinseStatusValues RINSE_STATUS_CANCEL_REQUEST = new RinseStatusValues(_RINSE_STATUS_CANCEL_REQUEST, "RINSE_STATUS_CANCEL_REQUEST", "Spülen Anforderung Abbruch");

        /// <summary>
        /// Messbank wird aufgewärmt
        /// </summary>
        public static readonly RinseStatusValues RINSE_STATUS_MB_WARMUP = new RinseStatusValues(_RINSE_STATUS_MB_WARMUP, "RINSE_STATUS_MB_WARMUP", "Messbank ist beim Aufwärmen");

        /// <summary>
        /// Spülen beendet
        /// </summary>
        public static readonly RinseStatusValues RINSE_STATUS_ENDED = new RinseStatusValues(_RINSE_STATUS_ENDED, "RINSE_STATUS_ENDED", "Spülen beendet");

		/// <summary>
		/// Builds a new array on each call, so a caller can reorder or overwrite it without
		/// touching the instances. Each of the nine instances appears once, and this order is the
		/// order in which getItemForId fills its table.
		/// </summary>
		public static RinseStatusValues[] values()
		{
			RinseStatusValues[] values = new RinseStatusValues[] {

                                                                  RINSE_STATUS_NULL_VALUE,

                                                                  RINSE_STATUS_STARTED,

                                                                  RINSE_STATUS_CANCELED,

                                                                  RINSE_STATUS_OK,

                                                                  RINSE_STATUS_NOK,

                                                                  RINSE_STATUS_PC_START_REQUEST,

                                                                  RINSE_STATUS_CANCEL_REQUEST,

                                                                  RINSE_STATUS_MB_WARMUP,

                                                                  RINSE_STATUS_ENDED

             
                                                                 
			};

            return values;
		}


		
		/// <summary>
		/// Private, so the nine static fields are the only instances this class creates.
		/// </summary>
		private RinseStatusValues(int id, string mnemonic, string description)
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
        /// Returns true for this type; the single-value Rpm types below return false instead.
        /// </summary>
        public bool isBitMapValue()
        {
            return true;
        }

        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        /// <summary>
        /// Hands this instance and its Hex8 id type to WgaTools, which builds the text.
        /// </summary>
        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this,this.getEnumIdType());
        }

        /// <summary>
        /// True when this flag and value share any bit. Example: RINSE_STATUS_OK (4) against 5
        /// gives 4 &amp; 5 = 4, so true; against 8 it gives 0, so false. RINSE_STATUS_NULL_VALUE
        /// has id 0 and returns false for every value.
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
		/// Stays null until the first getItemForId call builds it; after that it is reused.
		/// </summary>
		private static Dictionary<int, RinseStatusValues> lookup = null;

        /// <summary>
        /// Looks up a single value by exact id. A combined word such as 5 is not a key, so it
        /// gives null.
        /// </summary>
        public static RinseStatusValues getItemForId(int id)
        {
            // Filled only once. Dictionary.Add throws on a duplicate key, so two instances sharing
            // an id would make the first lookup throw.
            if (RinseStatusValues.lookup == null)
            {
                RinseStatusValues.lookup = new Dictionary<int, RinseStatusValues>();
                foreach (RinseStatusValues item in RinseStatusValues.values())
                {
                    RinseStatusValues.lookup.Add(item.id, item);
                }
            }
            // The ContainsKey guard returns null instead of letting the indexer throw
            // KeyNotFoundException.
            return RinseStatusValues.lookup.ContainsKey(id) ? RinseStatusValues.lookup[id] : null;
        }

    }

}
