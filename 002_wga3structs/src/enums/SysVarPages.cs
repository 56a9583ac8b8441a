/*
 * Defines a closed set of system-variable page constants as a typed-enum class. Each static
 * readonly instance pairs a numeric id with a mnemonic and a German description, and a const int
 * beside it carries the same number; unlike the instances, the const can serve as a switch case
 * label. The private constructor means only the instances declared here exist, so comparing
 * references identifies a page. values() lists every instance, and on its first call getItemForId
 * builds a dictionary from that list to turn a stored number back into an instance. The getters
 * expose the three fields, and createSelectionText passes the instance to WgaTools.
 */
using System;
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
    /// <summary>
    /// Ids here are 1, 2, 7 to 9 and 11 to 32, with gaps at 3 to 6 and 10. Each id must be unique
    /// across the class because getItemForId adds every values() entry to a dictionary with Add.
    /// </summary>
    public class SysVarPages : WgaConstantValue
    {

        /// <summary>
        /// The constructor reads the const declared on the next line. A const is a compile-time
        /// value, so it is already 1 here even though it is declared afterwards, which would not
        /// hold for a static readonly field referenced this early.
        /// </summary>
        public static readonly SysVarPages PAGE_SYSVAR_S0001_PasswordDate = new SysVarPages( _PAGE_SYSVAR_S0001_PasswordDate, "PAGE_SYSVAR_S0001_PasswordDate", "Letztes Datum Passwort Eingabe" );
        /// <summary>
        /// Each const mirrors its instance's id. A new page needs both declarations with the same
        /// number and an entry in values(); without that entry, getItemForId cannot find it.
        /// </summary>
        public const int _PAGE_SYSVAR_S0001_PasswordDate                  = 1;

        public static readonly SysVarPages PAGE_SYSVAR_S0011_Kalibriergas_CO = new SysVarPages( _PAGE_SYSVAR_S0011_Kalibriergas_CO, "PAGE_SYSVAR_S0011_Kalibriergas_CO", "Defaultwert Kalibriergas CO" );
        public const int _PAGE_SYSVAR_S0011_Kalibriergas_CO                  = 11;

        public static readonly SysVarPages PAGE_SYSVAR_S0012_Kalibriergas_CO2 = new SysVarPages( _PAGE_SYSVAR_S0012_Kalibriergas_CO2, "PAGE_SYSVAR_S0012_Kalibriergas_CO2", "Defaultwert Kalibriergas CO2" );
        public const int _PAGE_SYSVAR_S0012_Kalibriergas_CO2                  = 12;

        public static readonly SysVarPages PAGE_SYSVAR_S0013_Kalibriergas_Propan = new SysVarPages( _PAGE_SYSVAR_S0013_Kalibriergas_Propan, "PAGE_SYSVAR_S0013_Kalibriergas_Propan", "Defaultwert Kalibriergas Propan" );
        public const int _PAGE_SYSVAR_S0013_Kalibriergas_Propan                  = 13;

        /// <summary>
        /// Id 14 exists only as a page: SysVarValues has no entry with this id, so
        /// SysVarValues.getItemForId(14) returns null while this class resolves it.
        /// </summary>
        public static readonly SysVarPages PAGE_SYSVAR_S0014_ARM_Temp_Adjustment = new SysVarPages( _PAGE_SYSVAR_S0014_ARM_Temp_Adjustment, "PAGE_SYSVAR_S0014_ARM_Temp_Adjustment", "ARM Temperatur Justage" );
        public const int _PAGE_SYSVAR_S0014_ARM_Temp_Adjustment                  = 14;

        public static readonly SysVarPages PAGE_SYSVAR_S0015_Drehzahl_Quelle = new SysVarPages( _PAGE_SYSVAR_S0015_Drehzahl_Quelle, "PAGE_SYSVAR_S0015_Drehzahl_Quelle", "Drehzahlerfassung - Quelle" );
        public const int _PAGE_SYSVAR_S0015_Drehzahl_Quelle                  = 15;

        public static readonly SysVarPages PAGE_SYSVAR_S0016_Drehzahl_Arbeitstakt = new SysVarPages( _PAGE_SYSVAR_S0016_Drehzahl_Arbeitstakt, "PAGE_SYSVAR_S0016_Drehzahl_Arbeitstakt", "Drehzahlerfassung - Arbeitstakt" );
        public const int _PAGE_SYSVAR_S0016_Drehzahl_Arbeitstakt                  = 16;

        public static readonly SysVarPages PAGE_SYSVAR_S0017_Drehzahl_Impulse = new SysVarPages( _PAGE_SYSVAR_S0017_Drehzahl_Impulse, "PAGE_SYSVAR_S0017_Drehzahl_Impulse", "Drehzahlerfassung - Impulszahl" );
        public const int _PAGE_SYSVAR_S0017_Drehzahl_Impulse                  = 17;

        public static readonly SysVarPages PAGE_SYSVAR_S0018_RPM_Zylinder = new SysVarPages( _PAGE_SYSVAR_S0018_RPM_Zylinder, "PAGE_SYSVAR_S0018_RPM_Zylinder", "Drehzahlerfassung - Zylinderzahl" );
        public const int _PAGE_SYSVAR_S0018_RPM_Zylinder                  = 18;

        public static readonly SysVarPages PAGE_SYSVAR_S0019_RPM_UNI_Takt = new SysVarPages( _PAGE_SYSVAR_S0019_RPM_UNI_Takt, "PAGE_SYSVAR_S0019_RPM_UNI_Takt", "Drehzahlerfassung - UNI Arbeitstakt" );
        public const int _PAGE_SYSVAR_S0019_RPM_UNI_Takt                  = 19;

        /// <summary>
        /// Declared after id 19, not after id 1, and values() keeps this same order, so neither the
        /// fields nor the returned array are sorted by id.
        /// </summary>
        public static readonly SysVarPages PAGE_SYSVAR_S0002_PasswordCount = new SysVarPages( _PAGE_SYSVAR_S0002_PasswordCount, "PAGE_SYSVAR_S0002_PasswordCount", "Anzahl der Passwort Eingaben" );
        public const int _PAGE_SYSVAR_S0002_PasswordCount                  = 2;

        public static readonly SysVarPages PAGE_SYSVAR_S0020_RPM_UNI_Div = new SysVarPages( _PAGE_SYSVAR_S0020_RPM_UNI_Div, "PAGE_SYSVAR_S0020_RPM_UNI_Div", "Drehzahlerfassung - UNI Divisor" );
        public const int _PAGE_SYSVAR_S0020_RPM_UNI_Div                  = 20;

        public static readonly SysVarPages PAGE_SYSVAR_S0021_RPM_UNI_Mul = new SysVarPages( _PAGE_SYSVAR_S0021_RPM_UNI_Mul, "PAGE_SYSVAR_S0021_RPM_UNI_Mul", "Drehzahlerfassung - UNI Multiplikator" );
        public const int _PAGE_SYSVAR_S0021_RPM_UNI_Mul                  = 21;

        public static readonly SysVarPages PAGE_SYSVAR_S0022_RPM_UNI_Messbereich = new SysVarPages( _PAGE_SYSVAR_S0022_RPM_UNI_Messbereich, "PAGE_SYSVAR_S0022_RPM_UNI_Messbereich", "Drehzahlerfassung - UNI Messbereic" );
        public const int _PAGE_SYSVAR_S0022_RPM_UNI_Messbereich                  = 22;

        public static readonly SysVarPages PAGE_SYSVAR_S0023_RPM_UNI_Offset = new SysVarPages( _PAGE_SYSVAR_S0023_RPM_UNI_Offset, "PAGE_SYSVAR_S0023_RPM_UNI_Offset", "Drehzahlerfassung - UNI Offset" );
        public const int _PAGE_SYSVAR_S0023_RPM_UNI_Offset                  = 23;

        public static readonly SysVarPages PAGE_SYSVAR_S0024_RPM_UNI_Triggerlevel = new SysVarPages( _PAGE_SYSVAR_S0024_RPM_UNI_Triggerlevel, "PAGE_SYSVAR_S0024_RPM_UNI_Triggerlevel", "Drehzahlerfassung - UNI Triggerlevel" );
        public const int _PAGE_SYSVAR_S0024_RPM_UNI_Triggerlevel                  = 24;

        public static readonly SysVarPages PAGE_SYSVAR_S0025_RPM_UNI_Kopplung = new SysVarPages( _PAGE_SYSVAR_S0025_RPM_UNI_Kopplung, "PAGE_SYSVAR_S0025_RPM_UNI_Kopplung", "Drehzahlerfassung - UNI Kopplung" );
        public const int _PAGE_SYSVAR_S0025_RPM_UNI_Kopplung                  = 25;

        public static readonly SysVarPages PAGE_SYSVAR_S0026_RPM_UNI_Filter = new SysVarPages( _PAGE_SYSVAR_S0026_RPM_UNI_Filter, "PAGE_SYSVAR_S0026_RPM_UNI_Filter", "Drehzahlerfassung - UNI Filter" );
        public const int _PAGE_SYSVAR_S0026_RPM_UNI_Filter                  = 26;

        public static readonly SysVarPages PAGE_SYSVAR_S0027_RPM_TRG_Takt = new SysVarPages( _PAGE_SYSVAR_S0027_RPM_TRG_Takt, "PAGE_SYSVAR_S0027_RPM_TRG_Takt", "Drehzahlerfassung - TRG Arbeitstakt" );
        public const int _PAGE_SYSVAR_S0027_RPM_TRG_Takt                  = 27;

        public static readonly SysVarPages PAGE_SYSVAR_S0028_RPM_TRG_Div = new SysVarPages( _PAGE_SYSVAR_S0028_RPM_TRG_Div, "PAGE_SYSVAR_S0028_RPM_TRG_Div", "Drehzahlerfassung - TRG Divisor" );
        public const int _PAGE_SYSVAR_S0028_RPM_TRG_Div                  = 28;

        public static readonly SysVarPages PAGE_SYSVAR_S0029_RPM_TRG_Mul = new SysVarPages( _PAGE_SYSVAR_S0029_RPM_TRG_Mul, "PAGE_SYSVAR_S0029_RPM_TRG_Mul", "Drehzahlerfassung - TRG Multiplikator" );
        public const int _PAGE_SYSVAR_S0029_RPM_TRG_Mul                  = 29;

        public static readonly SysVarPages PAGE_SYSVAR_S0030_RPM_TRG_Triggerlevel = new SysVarPages( _PAGE_SYSVAR_S0030_RPM_TRG_Triggerlevel, "PAGE_SYSVAR_S0030_RPM_TRG_Triggerlevel", "Drehzahlerfassung - TRG Triggerlevel" );
        public const int _PAGE_SYSVAR_S0030_RPM_TRG_Triggerlevel                  = 30;

        public static readonly SysVarPages PAGE_SYSVAR_S0031_RPM_TRG_Entladung = new SysVarPages( _PAGE_SYSVAR_S0031_RPM_TRG_Entladung, "PAGE_SYSVAR_S0031_RPM_TRG_Entladung", "Drehzahlerfassung - TRG Entladung" );
        public const int _PAGE_SYSVAR_S0031_RPM_TRG_Entladung                  = 31;

        public static readonly SysVarPages PAGE_SYSVAR_S0032_RPM_TRG_Verstaerkung = new SysVarPages( _PAGE_SYSVAR_S0032_RPM_TRG_Verstaerkung, "PAGE_SYSVAR_S0032_RPM_TRG_Verstaerkung", "Drehzahlerfassung - TRG Verstärkung" );
        public const int _PAGE_SYSVAR_S0032_RPM_TRG_Verstaerkung                  = 32;

        /// <summary>
        /// Ids 7 to 9 are declared and listed last, after the engine-speed ids 20 to 32, although
        /// they are numerically lower.
        /// </summary>
        public static readonly SysVarPages PAGE_SYSVAR_S0007_Sprache = new SysVarPages( _PAGE_SYSVAR_S0007_Sprache, "PAGE_SYSVAR_S0007_Sprache", "Eingestellte Sprache" );
        public const int _PAGE_SYSVAR_S0007_Sprache                  = 7;

        public static readonly SysVarPages PAGE_SYSVAR_S0008_DisplayContrast = new SysVarPages( _PAGE_SYSVAR_S0008_DisplayContrast, "PAGE_SYSVAR_S0008_DisplayContrast", "Einstellung Displaykontrast" );
        public const int _PAGE_SYSVAR_S0008_DisplayContrast                  = 8;

        public static readonly SysVarPages PAGE_SYSVAR_S0009_DisplayBrightness = new SysVarPages( _PAGE_SYSVAR_S0009_DisplayBrightness, "PAGE_SYSVAR_S0009_DisplayBrightness", "Einstellung Displayhelligkei" );
        public const int _PAGE_SYSVAR_S0009_DisplayBrightness                  = 9;


        /// <summary>
        /// Allocates a new 27-element array on every call, so a caller may reorder or overwrite its
        /// copy without affecting other callers or the lookup; the instances inside are shared. The
        /// order is declaration order (1, 11 to 19, 2, 20 to 32, 7, 8, 9), not ascending id, so a
        /// caller needing id order must sort the array itself.
        /// </summary>
        public static SysVarPages[] values()
        {
            return new SysVarPages[] {
                    PAGE_SYSVAR_S0001_PasswordDate,
                    PAGE_SYSVAR_S0011_Kalibriergas_CO,
                    PAGE_SYSVAR_S0012_Kalibriergas_CO2,
                    PAGE_SYSVAR_S0013_Kalibriergas_Propan,
                    PAGE_SYSVAR_S0014_ARM_Temp_Adjustment,
                    PAGE_SYSVAR_S0015_Drehzahl_Quelle,
                    PAGE_SYSVAR_S0016_Drehzahl_Arbeitstakt,
                    PAGE_SYSVAR_S0017_Drehzahl_Impulse,
                    PAGE_SYSVAR_S0018_RPM_Zylinder,
                    PAGE_SYSVAR_S0019_RPM_UNI_Takt,
                    PAGE_SYSVAR_S0002_PasswordCount,
                    PAGE_SYSVAR_S0020_RPM_UNI_Div,
                    PAGE_SYSVAR_S0021_RPM_UNI_Mul,
                    PAGE_SYSVAR_S0022_RPM_UNI_Messbereich,
                    PAGE_SYSVAR_S0023_RPM_UNI_Offset,
                    PAGE_SYSVAR_S0024_RPM_UNI_Triggerlevel,
                    PAGE_SYSVAR_S0025_RPM_UNI_Kopplung,
                    PAGE_SYSVAR_S0026_RPM_UNI_Filter,
                    PAGE_SYSVAR_S0027_RPM_TRG_Takt,
                    PAGE_SYSVAR_S0028_RPM_TRG_Div,
                    PAGE_SYSVAR_S0029_RPM_TRG_Mul,
                    PAGE_SYSVAR_S0030_RPM_TRG_Triggerlevel,
                    PAGE_SYSVAR_S0031_RPM_TRG_Entladung,
                    PAGE_SYSVAR_S0032_RPM_TRG_Verstaerkung,
                    PAGE_SYSVAR_S0007_Sprache,
                    PAGE_SYSVAR_S0008_DisplayContrast,
                    PAGE_SYSVAR_S0009_DisplayBrightness,
                    };
        }

        /// <summary>
        /// These public readonly fields hold the same values the getters below return, and they are
        /// fixed once the private constructor has run.
        /// </summary>
        public readonly int id;
        public readonly String mnemonic;
        public readonly String description;

        /// <summary>
        /// Private, so no code outside this class can create further pages. Every call here passes
        /// the matching const as the id.
        /// </summary>
        private SysVarPages( int id,
                             String mnemonic,
                             String description )
        {
            this.id = id;
            this.mnemonic = mnemonic;
            this.description = description;
        }

        public int getID()
        {
            return this.id;
        }

        public String getMnemonic()
        {
            return this.mnemonic;
        }

        public String getDescription()
        {
            return this.description;
        }

        /// <summary>
        /// Page ids are plain numbers, so every page reports false.
        /// </summary>
        public bool isBitMapValue()
        {
            return false;
        }

        /// <summary>
        /// Reports Hex8 for every page. createSelectionText hands this same value to WgaTools, so
        /// changing it here changes what WgaTools receives for all pages at once.
        /// </summary>
        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        /// <summary>
        /// WgaTools decides how the text is composed; this method only supplies the instance and
        /// its id type.
        /// </summary>
        public String createSelectionText()
        {
            return WgaTools.createSelectionText( this, getEnumIdType() );
        }

        /// <summary>
        /// Null means not yet built. getItemForId fills it on first use and reuses it for every
        /// later call; values() alone never touches it.
        /// </summary>
        private static Dictionary<int,SysVarPages> lookup = null;

        /// <summary>
        /// Maps a stored number back to its page instance. Only ids present in values() resolve.
        /// Any other number, such as 3 or 10, gives
        /// null.
        /// </summary>
        public static SysVarPages getItemForId( int id )
        {
            // Only the first call enters this block. Later calls find the dictionary already
            // filled and go straight to the lookup.
            if( lookup == null )
            {
                lookup = new Dictionary<int,SysVarPages>();
                foreach( SysVarPages item in SysVarPages.values() )
                {
                    // Add, not the indexer, so two entries with the same id make this first lookup
                    // throw ArgumentException instead of keeping just one of them.
                    lookup.Add( item.id, item );
                }
            }

            // Example: id 15 returns PAGE_SYSVAR_S0015_Drehzahl_Quelle, and id 0 gives null.
            return lookup.ContainsKey( id ) ? lookup[ id ] : null;
        }
    }
}
