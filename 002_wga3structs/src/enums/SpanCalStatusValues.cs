/*
 * Describes a status word as a set of named flags: each SpanCalStatusValues entry owns one bit,
 * except SPANCAL_STATUS_NULL_VALUE, whose id is 0. The class implements both
 * WgaConstantBitmapValue and WgaConstantValue and reports isBitMapValue as true. Callers decode a
 * word by testing it against each entry from values() with isBitSet. getItemForId only resolves an
 * exact single-flag id, through a dictionary built on first use. createSelectionText passes the
 * entry and its Hex8 id type to WgaTools, as the other value classes in this namespace do.
 */
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
    public class SpanCalStatusValues : WgaConstantBitmapValue, WgaConstantValue
    {
        /// <summary>
        /// Id 0 has no bit, so isBitSet returns false for this entry with any value, including 0.
        /// Test for an all-clear word by comparing the word itself with 0.
        /// </summary>
        public static readonly SpanCalStatusValues
            SPANCAL_STATUS_NULL_VALUE =
            new SpanCalStatusValues(0, "SPANCAL_STATUS_NULL_VALUE",
                "Neutralwert - kein Bit gesetzt");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_STARTED =
            new SpanCalStatusValues(1, "SPANCAL_STATUS_STARTED",
                "Gasjustage läuft");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_CANCELED =
            new SpanCalStatusValues(2, "SPANCAL_STATUS_CANCELED",
                "Gasjustage Abgebrochen");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_OK =
            new SpanCalStatusValues(4, "SPANCAL_STATUS_OK",
                "Gasjustage OK (erfolgreich)");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_NOK =
            new SpanCalStatusValues(8, "SPANCAL_STATUS_NOK",
                "Gasjustage NOK (fehlgeschlagen, Ablauf)");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_NOK_GAS =
            new SpanCalStatusValues(16, "SPANCAL_STATUS_NOK_GAS",
                "Gasjustage NOK (fehlgeschlagen, Gaswerte)");

        /// <summary>
        /// The pressure flags at 32, 64 and 128 are separate bits, so a single word can carry more
        /// than one of them; nothing here keeps them exclusive.
        /// </summary>
        public static readonly SpanCalStatusValues SPANCAL_STATUS_PRESS_OK =
            new SpanCalStatusValues(32, "SPANCAL_STATUS_PRESS_OK",
                "Gasjustage Druck OK");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_PRESS_TOO_LOW =
            new SpanCalStatusValues(64, "SPANCAL_STATUS_PRESS_TOO_LOW",
                "Gasjustage Druck zu niedrig");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_PRESS_TOO_HIGH =
            new SpanCalStatusValues(128, "SPANCAL_STATUS_PRESS_TOO_HIGH",
                "Gasjustage Druck zu hoch");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_LINK_REQ =
            new SpanCalStatusValues(256, "SPANCAL_STATUS_LINK_REQ",
                "Gasjustage Aufforderung Prüfgaszufuhr beginnen");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_UNLINK_REQ =
            new SpanCalStatusValues(512, "SPANCAL_STATUS_UNLINK_REQ",
                "Gasjustage Aufforderung Prüfgaszufuhr stoppen");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_LEAKTEST_REQ =
            new SpanCalStatusValues(1024, "SPANCAL_STATUS_LEAKTEST_REQ",
                "Gasjustage Lecktest erforderlich");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_LEAKTEST_RUNNING =
            new SpanCalStatusValues(2048, "SPANCAL_STATUS_LEAKTEST_RUNNING",
                "Gasjustage Lecktest läuft");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_LEAKTEST_NOK =
            new SpanCalStatusValues(4096, "SPANCAL_STATUS_LEAKTEST_NOK",
                "Gasjustage Lecktest NOK (fehlgeschlagen)");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_ZEROCAL_REQ =
            new SpanCalStatusValues(8192, "SPANCAL_STATUS_ZEROCAL_REQ",
                "Gasjustage Nullabgleich erforderlich");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_ZEROCAL_RUNNING =
            new SpanCalStatusValues(16384, "SPANCAL_STATUS_ZEROCAL_RUNNING",
                "Gasjustage Nullabgleich läuft");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_ZEROCAL_NOK =
            new SpanCalStatusValues(32768, "SPANCAL_STATUS_ZEROCAL_NOK",
                "Gasjustage Nullabgleich NOK (fehlgeschlagen)");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_KALI_DONE =
            new SpanCalStatusValues(65536, "SPANCAL_STATUS_KALI_DONE",
                "Gasjustage Kalibrationsbefehl wurde beendet");

        /// <summary>
        /// Bits 0 to 16 run from 1 to 65536 without a gap, but this entry jumps to 16777216, which
        /// is bit 24. Bits 17 to 23 of a word therefore match no entry and are ignored by a decode
        /// over values().
        /// </summary>
        public static readonly SpanCalStatusValues
            SPANCAL_STATUS_PC_START_REQUEST =
            new SpanCalStatusValues(16777216,
                "SPANCAL_STATUS_PC_START_REQUEST",
                "Gasjustage Start im PC-Modus");

        public static readonly SpanCalStatusValues
            SPANCAL_STATUS_CONTINUE_REQUEST =
            new SpanCalStatusValues(33554432,
                "SPANCAL_STATUS_CONTINUE_REQUEST",
                "Gasjustage Anforderung Fortstetzen");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_CANCEL_REQUEST =
            new SpanCalStatusValues(67108864, "SPANCAL_STATUS_CANCEL_REQUEST",
                "Gasjustage Anforderung Abbruch");

        public static readonly SpanCalStatusValues SPANCAL_STATUS_MB_WARMUP =
            new SpanCalStatusValues(134217728, "SPANCAL_STATUS_MB_WARMUP",
                "Messbank ist beim Aufwärmen");

        /// <summary>
        /// 268435456 is bit 28, the highest flag, so every id fits in a positive int.
        /// </summary>
        public static readonly SpanCalStatusValues SPANCAL_STATUS_ENDED =
            new SpanCalStatusValues(268435456, "SPANCAL_STATUS_ENDED",
                "Gasjustage beendet");

        /// <summary>
        /// Null until the first getItemForId call; once built, it holds all twenty-three ids,
        /// including 0.
        /// </summary>
        private static Dictionary<int, SpanCalStatusValues> lookup =
            null;

        public readonly int id;

        public readonly string mnemonic;

        public readonly string description;

        /// <summary>
        /// Const copies of the flag ids, usable as case labels and in masks such as
        /// _SPANCAL_STATUS_OK | _SPANCAL_STATUS_PRESS_OK, which is 36. Each must equal the id of
        /// its static field.
        /// </summary>
        public const int _SPANCAL_STATUS_NULL_VALUE = 0;
        public const int _SPANCAL_STATUS_STARTED = 1;
        public const int _SPANCAL_STATUS_CANCELED = 2;
        public const int _SPANCAL_STATUS_OK = 4;
        public const int _SPANCAL_STATUS_NOK = 8;
        public const int _SPANCAL_STATUS_NOK_GAS = 16;
        public const int _SPANCAL_STATUS_PRESS_OK = 32;
        public const int _SPANCAL_STATUS_PRESS_TOO_LOW = 64;
        public const int _SPANCAL_STATUS_PRESS_TOO_HIGH = 128;
        public const int _SPANCAL_STATUS_LINK_REQ = 256;
        public const int _SPANCAL_STATUS_UNLINK_REQ = 512;
        public const int _SPANCAL_STATUS_LEAKTEST_REQ = 1024;
        public const int _SPANCAL_STATUS_LEAKTEST_RUNNING = 2048;
        public const int _SPANCAL_STATUS_LEAKTEST_NOK = 4096;
        public const int _SPANCAL_STATUS_ZEROCAL_REQ = 8192;
        public const int _SPANCAL_STATUS_ZEROCAL_RUNNING = 16384;
        public const int _SPANCAL_STATUS_ZEROCAL_NOK = 32768;
        public const int _SPANCAL_STATUS_KALI_DONE = 65536;
        public const int _SPANCAL_STATUS_PC_START_REQUEST = 16777216;
        public const int _SPANCAL_STATUS_CONTINUE_REQUEST = 33554432;
        public const int _SPANCAL_STATUS_CANCEL_REQUEST = 67108864;
        public const int _SPANCAL_STATUS_MB_WARMUP = 134217728;
        public const int _SPANCAL_STATUS_ENDED = 268435456;
        /// <summary>
        /// Returns a new array on each call, in ascending id order, starting with the id-0 entry.
        /// Iterating it with isBitSet is how a whole status word is split into its flags.
        /// </summary>
        public static SpanCalStatusValues[] values()
        {
            return new[] {
                SPANCAL_STATUS_NULL_VALUE,
                SPANCAL_STATUS_STARTED,
                SPANCAL_STATUS_CANCELED,
                SPANCAL_STATUS_OK,
                SPANCAL_STATUS_NOK,
                SPANCAL_STATUS_NOK_GAS,
                SPANCAL_STATUS_PRESS_OK,
                SPANCAL_STATUS_PRESS_TOO_LOW,
                SPANCAL_STATUS_PRESS_TOO_HIGH,
                SPANCAL_STATUS_LINK_REQ,
                SPANCAL_STATUS_UNLINK_REQ,
                SPANCAL_STATUS_LEAKTEST_REQ,
                SPANCAL_STATUS_LEAKTEST_RUNNING,
                SPANCAL_STATUS_LEAKTEST_NOK,
                SPANCAL_STATUS_ZEROCAL_REQ,
                SPANCAL_STATUS_ZEROCAL_RUNNING,
                SPANCAL_STATUS_ZEROCAL_NOK,
                SPANCAL_STATUS_KALI_DONE,
                SPANCAL_STATUS_PC_START_REQUEST,
                SPANCAL_STATUS_CONTINUE_REQUEST,
                SPANCAL_STATUS_CANCEL_REQUEST,
                SPANCAL_STATUS_MB_WARMUP,
                SPANCAL_STATUS_ENDED
            };
        }

        private SpanCalStatusValues(int id, string mnemonic,
            string description)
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
        /// True marks the id as one bit of a combinable word rather than a single choice, and
        /// isBitSet relies on that.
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
            return WgaTools.createSelectionText(this, getEnumIdType());
        }

        /// <summary>
        /// ANDs this entry's id with the given word and reports whether any bit survives. For a
        /// word of 36 (4 | 32), SPANCAL_STATUS_OK gives 4 &amp; 36 = 4, so true.
        /// SPANCAL_STATUS_PRESS_OK gives 32, also true. SPANCAL_STATUS_STARTED gives 1 &amp; 36 =
        /// 0, so false. Each non-zero id is a single bit, so any overlap means exactly that flag is
        /// set.
        /// </summary>
        public bool isBitSet(int value)
        {
            return (this.id & value) != 0;
        }

        /// <summary>
        /// Maps only an exact single flag value, or 0. A combined status word such as 4 | 32 = 36
        /// is not a key, so it gives null. Split a word into its flags with
        /// isBitSet over values().
        /// </summary>
        public static SpanCalStatusValues getItemForId(int id)
        {
            if (SpanCalStatusValues.lookup == null)
            {
                SpanCalStatusValues.lookup = new Dictionary<int, SpanCalStatusValues>();
                // Every id in values() is distinct, including 0, so each Add succeeds.
                foreach (SpanCalStatusValues item in SpanCalStatusValues.values())
                {
                    SpanCalStatusValues.lookup.Add(item.id, item);
                }
            }

            // A null result is not the same as an empty word: 0 resolves to
            // SPANCAL_STATUS_NULL_VALUE, while null means the id is not exactly one known flag.
            return SpanCalStatusValues.lookup.ContainsKey(id) ? SpanCalStatusValues.lookup[id] : null;
        }
    }
}
