/*
 * Defines the closed set of system-variable value constants in the same typed-enum form as
 * SysVarPages. Each static readonly instance carries an id, a mnemonic and a German description,
 * and a const int with the same number sits beside it. values() returns all 31 instances in
 * declaration order, and getItemForId lazily turns that list into a dictionary keyed by id for
 * reverse lookup. The id set overlaps with SysVarPages but differs: values 3 to 6 and 10 have no
 * page, and page 14 has no value. Every instance reports Hex8 and no bitmap, and its selection
 * text comes from WgaTools.
 */
using System;
using System.Collections.Generic;
using wga3.structs.ui;

namespace wga3.structs.enums
{
    /// <summary>
    /// Ids run 1 to 13 and 15 to 32. Each must be unique, because getItemForId adds every entry to
    /// a dictionary with Add, which throws on a repeated key.
    /// </summary>
    public class SysVarValues : WgaConstantValue
    {

        /// <summary>
        /// As in the page constants, the constructor reads the const on the next line. Being a
        /// compile-time value, it is already 1 here although it is declared afterwards.
        /// </summary>
        public static readonly SysVarValues SYSVAR_S0001_PasswordDate = new SysVarValues( _SYSVAR_S0001_PasswordDate, "SYSVAR_S0001_PasswordDate", "Letztes Datum der Passworteingabe" );
        public const int _SYSVAR_S0001_PasswordDate                  = 1;

        /// <summary>
        /// Id 10 has a value entry but no SysVarPages entry, so SysVarPages.getItemForId(10)
        /// returns null while this class resolves it.
        /// </summary>
        public static readonly SysVarValues SYSVAR_S0010_Kraftstoffart = new SysVarValues( _SYSVAR_S0010_Kraftstoffart, "SYSVAR_S0010_Kraftstoffart", "Einstellung Kraftstoffart, Temporärer Wert" );
        public const int _SYSVAR_S0010_Kraftstoffart                  = 10;

        public static readonly SysVarValues SYSVAR_S0011_Kalibriergas_CO = new SysVarValues( _SYSVAR_S0011_Kalibriergas_CO, "SYSVAR_S0011_Kalibriergas_CO", "Defaultwert Kalibriergas CO" );
        public const int _SYSVAR_S0011_Kalibriergas_CO                  = 11;

        public static readonly SysVarValues SYSVAR_S0012_Kalibriergas_CO2 = new SysVarValues( _SYSVAR_S0012_Kalibriergas_CO2, "SYSVAR_S0012_Kalibriergas_CO2", "Defaultwert Kalibriergas CO2" );
        public const int _SYSVAR_S0012_Kalibriergas_CO2                  = 12;

        public static readonly SysVarValues SYSVAR_S0013_Kalibriergas_Propan = new SysVarValues( _SYSVAR_S0013_Kalibriergas_Propan, "SYSVAR_S0013_Kalibriergas_Propan", "Defaultwert Kalibriergas Propan" );
        public const int _SYSVAR_S0013_Kalibriergas_Propan                  = 13;

        /// <summary>
        /// Shares id 15 and the name suffix with PAGE_SYSVAR_S0015_Drehzahl_Quelle, but the
        /// description text differs, so matching the two classes by description would fail where
        /// matching by id succeeds.
        /// </summary>
        public static readonly SysVarValues SYSVAR_S0015_Drehzahl_Quelle = new SysVarValues( _SYSVAR_S0015_Drehzahl_Quelle, "SYSVAR_S0015_Drehzahl_Quelle", "Drehzahlerfassung - Triggerquelle" );
        public const int _SYSVAR_S0015_Drehzahl_Quelle                  = 15;

        public static readonly SysVarValues SYSVAR_S0016_Drehzahl_Arbeitstakt = new SysVarValues( _SYSVAR_S0016_Drehzahl_Arbeitstakt, "SYSVAR_S0016_Drehzahl_Arbeitstakt", "Drehzahlerfassung - Arbeitstakt" );
        public const int _SYSVAR_S0016_Drehzahl_Arbeitstakt                  = 16;

        public static readonly SysVarValues SYSVAR_S0017_Drehzahl_Impulse = new SysVarValues( _SYSVAR_S0017_Drehzahl_Impulse, "SYSVAR_S0017_Drehzahl_Impulse", "Drehzahlerfassung - Impulszahl" );
        public const int _SYSVAR_S0017_Drehzahl_Impulse                  = 17;

        public static readonly SysVarValues SYSVAR_S0018_RPM_Zylinder = new SysVarValues( _SYSVAR_S0018_RPM_Zylinder, "SYSVAR_S0018_RPM_Zylinder", "Drehzahlerfassung - Zylinderzahl" );
        public const int _SYSVAR_S0018_RPM_Zylinder                  = 18;

        public static readonly SysVarValues SYSVAR_S0019_RPM_UNI_Takt = new SysVarValues( _SYSVAR_S0019_RPM_UNI_Takt, "SYSVAR_S0019_RPM_UNI_Takt", "Drehzahlerfassung - UNI Arbeitstakt" );
        public const int _SYSVAR_S0019_RPM_UNI_Takt                  = 19;

        /// <summary>
        /// Declared and listed after id 19, the same placement SysVarPages uses. Neither the fields
        /// nor values() follow numeric order.
        /// </summary>
        public static readonly SysVarValues SYSVAR_S0002_PasswordCount = new SysVarValues( _SYSVAR_S0002_PasswordCount, "SYSVAR_S0002_PasswordCount", "Anzahl Versuche Passworteingabe" );
        public const int _SYSVAR_S0002_PasswordCount                  = 2;

        public static readonly SysVarValues SYSVAR_S0020_RPM_UNI_Div = new SysVarValues( _SYSVAR_S0020_RPM_UNI_Div, "SYSVAR_S0020_RPM_UNI_Div", "Drehzahlerfassung - UNI Divisor" );
        public const int _SYSVAR_S0020_RPM_UNI_Div                  = 20;

        public static readonly SysVarValues SYSVAR_S0021_RPM_UNI_Mul = new SysVarValues( _SYSVAR_S0021_RPM_UNI_Mul, "SYSVAR_S0021_RPM_UNI_Mul", "Drehzahlerfassung - UNI Multiplikator" );
        public const int _SYSVAR_S0021_RPM_UNI_Mul                  = 21;

        public static readonly SysVarValues SYSVAR_S0022_RPM_UNI_Messbereich = new SysVarValues( _SYSVAR_S0022_RPM_UNI_Messbereich, "SYSVAR_S0022_RPM_UNI_Messbereich", "Drehzahlerfassung - UNI Messbereich" );
        public const int _SYSVAR_S0022_RPM_UNI_Messbereich                  = 22;

        public static readonly SysVarValues SYSVAR_S0023_RPM_UNI_Offset = new SysVarValues( _SYSVAR_S0023_RPM_UNI_Offset, "SYSVAR_S0023_RPM_UNI_Offset", "Drehzahlerfassung - UNI Offset" );
        public const int _SYSVAR_S0023_RPM_UNI_Offset                  = 23;

        public static readonly SysVarValues SYSVAR_S0024_RPM_UNI_Triggerlevel = new SysVarValues( _SYSVAR_S0024_RPM_UNI_Triggerlevel, "SYSVAR_S0024_RPM_UNI_Triggerlevel", "Drehzahlerfassung - UNI Triggerlevel" );
        public const int _SYSVAR_S0024_RPM_UNI_Triggerlevel                  = 24;

        public static readonly SysVarValues SYSVAR_S0025_RPM_UNI_Kopplung = new SysVarValues( _SYSVAR_S0025_RPM_UNI_Kopplung, "SYSVAR_S0025_RPM_UNI_Kopplung", "Drehzahlerfassung - UNI Kopplung" );
        public const int _SYSVAR_S0025_RPM_UNI_Kopplung                  = 25;

        public static readonly SysVarValues SYSVAR_S0026_RPM_UNI_Filter = new SysVarValues( _SYSVAR_S0026_RPM_UNI_Filter, "SYSVAR_S0026_RPM_UNI_Filter", "Drehzahlerfassung - UNI Filter" );
        public const int _SYSVAR_S0026_RPM_UNI_Filter                  = 26;

        public static readonly SysVarValues SYSVAR_S0027_RPM_TRG_Takt = new SysVarValues( _SYSVAR_S0027_RPM_TRG_Takt, "SYSVAR_S0027_RPM_TRG_Takt", "Drehzahlerfassung - TRG Arbeitstakt" );
        public const int _SYSVAR_S0027_RPM_TRG_Takt                  = 27;

        public static readonly SysVarValues SYSVAR_S0028_RPM_TRG_Div = new SysVarValues( _SYSVAR_S0028_RPM_TRG_Div, "SYSVAR_S0028_RPM_TRG_Div", "Drehzahlerfassung - TRG Divisor" );
        public const int _SYSVAR_S0028_RPM_TRG_Div                  = 28;

        public static readonly SysVarValues SYSVAR_S0029_RPM_TRG_Mul = new SysVarValues( _SYSVAR_S0029_RPM_TRG_Mul, "SYSVAR_S0029_RPM_TRG_Mul", "Drehzahlerfassung - TRG Multiplikator" );
        public const int _SYSVAR_S0029_RPM_TRG_Mul                  = 29;

        /// <summary>
        /// Id 3 sits between 29 and 30 in both the field declarations and values(). It has no page
        /// counterpart.
        /// </summary>
        public static readonly SysVarValues SYSVAR_S0003_NullgasCounter = new SysVarValues( _SYSVAR_S0003_NullgasCounter, "SYSVAR_S0003_NullgasCounter", "Anzahl der Nullgasjustagen" );
        public const int _SYSVAR_S0003_NullgasCounter                  = 3;

        public static readonly SysVarValues SYSVAR_S0030_RPM_TRG_Triggerlevel = new SysVarValues( _SYSVAR_S0030_RPM_TRG_Triggerlevel, "SYSVAR_S0030_RPM_TRG_Triggerlevel", "Drehzahlerfassung - TRG Triggerlevel" );
        public const int _SYSVAR_S0030_RPM_TRG_Triggerlevel                  = 30;

        public static readonly SysVarValues SYSVAR_S0031_RPM_TRG_Entladung = new SysVarValues( _SYSVAR_S0031_RPM_TRG_Entladung, "SYSVAR_S0031_RPM_TRG_Entladung", "Drehzahlerfassung - TRG Entladung" );
        public const int _SYSVAR_S0031_RPM_TRG_Entladung                  = 31;

        public static readonly SysVarValues SYSVAR_S0032_RPM_TRG_Verstaerkung = new SysVarValues( _SYSVAR_S0032_RPM_TRG_Verstaerkung, "SYSVAR_S0032_RPM_TRG_Verstaerkung", "Drehzahlerfassung - TRG Verstärkung" );
        public const int _SYSVAR_S0032_RPM_TRG_Verstaerkung                  = 32;

        /// <summary>
        /// Ids 4 to 6 come after 32. Like 3 and 10, they have no SysVarPages entry.
        /// </summary>
        public static readonly SysVarValues SYSVAR_S0004_KalibrierdauerBenzinerSpanCalibration = new SysVarValues( _SYSVAR_S0004_KalibrierdauerBenzinerSpanCalibration, "SYSVAR_S0004_KalibrierdauerBenzinerSpanCalibration", "Kalibrierdatum Messbank (gültig bis)" );
        public const int _SYSVAR_S0004_KalibrierdauerBenzinerSpanCalibration                  = 4;

        public static readonly SysVarValues SYSVAR_S0005_KalibrierdauerBenzinerKleinerService = new SysVarValues( _SYSVAR_S0005_KalibrierdauerBenzinerKleinerService, "SYSVAR_S0005_KalibrierdauerBenzinerKleinerService", "Wartungsdatum Messbank (gültig bis)" );
        public const int _SYSVAR_S0005_KalibrierdauerBenzinerKleinerService                  = 5;

        public static readonly SysVarValues SYSVAR_S0006_LeakTestDate = new SysVarValues( _SYSVAR_S0006_LeakTestDate, "SYSVAR_S0006_LeakTestDate", "Datum Lecktest" );
        public const int _SYSVAR_S0006_LeakTestDate                  = 6;

        /// <summary>
        /// Ids 7 to 9 close the list and reuse the ids and name suffixes of the last three page
        /// constants.
        /// </summary>
        public static readonly SysVarValues SYSVAR_S0007_Sprache = new SysVarValues( _SYSVAR_S0007_Sprache, "SYSVAR_S0007_Sprache", "Eingestellte Sprache" );
        public const int _SYSVAR_S0007_Sprache                  = 7;

        public static readonly SysVarValues SYSVAR_S0008_DisplayContrast = new SysVarValues( _SYSVAR_S0008_DisplayContrast, "SYSVAR_S0008_DisplayContrast", "Einstellung Displaykontrast" );
        public const int _SYSVAR_S0008_DisplayContrast                  = 8;

        public static readonly SysVarValues SYSVAR_S0009_DisplayBrightness = new SysVarValues( _SYSVAR_S0009_DisplayBrightness, "SYSVAR_S0009_DisplayBrightness", "Einstellung Displayhelligkeit" );
        public const int _SYSVAR_S0009_DisplayBrightness                  = 9;


        /// <summary>
        /// Allocates a fresh 31-element array on each call, so changing the returned array leaves
        /// later calls and the lookup unaffected; the instances themselves are shared. The order
        /// follows the declarations, not the ids: 1, 10 to 13, 15 to 19, 2, 20 to 29, 3, 30 to 32,
        /// then 4 to 9. Counting: 5 + 5 + 1 + 10 + 1 + 3 + 6 = 31.
        /// </summary>
        public static SysVarValues[] values()
        {
            return new SysVarValues[] {
                    SYSVAR_S0001_PasswordDate,
                    SYSVAR_S0010_Kraftstoffart,
                    SYSVAR_S0011_Kalibriergas_CO,
                    SYSVAR_S0012_Kalibriergas_CO2,
                    SYSVAR_S0013_Kalibriergas_Propan,
                    SYSVAR_S0015_Drehzahl_Quelle,
                    SYSVAR_S0016_Drehzahl_Arbeitstakt,
                    SYSVAR_S0017_Drehzahl_Impulse,
                    SYSVAR_S0018_RPM_Zylinder,
                    SYSVAR_S0019_RPM_UNI_Takt,
                    SYSVAR_S0002_PasswordCount,
                    SYSVAR_S0020_RPM_UNI_Div,
                    SYSVAR_S0021_RPM_UNI_Mul,
                    SYSVAR_S0022_RPM_UNI_Messbereich,
                    SYSVAR_S0023_RPM_UNI_Offset,
                    SYSVAR_S0024_RPM_UNI_Triggerlevel,
                    SYSVAR_S0025_RPM_UNI_Kopplung,
                    SYSVAR_S0026_RPM_UNI_Filter,
                    SYSVAR_S0027_RPM_TRG_Takt,
                    SYSVAR_S0028_RPM_TRG_Div,
                    SYSVAR_S0029_RPM_TRG_Mul,
                    SYSVAR_S0003_NullgasCounter,
                    SYSVAR_S0030_RPM_TRG_Triggerlevel,
                    SYSVAR_S0031_RPM_TRG_Entladung,
                    SYSVAR_S0032_RPM_TRG_Verstaerkung,
                    SYSVAR_S0004_KalibrierdauerBenzinerSpanCalibration,
                    SYSVAR_S0005_KalibrierdauerBenzinerKleinerService,
                    SYSVAR_S0006_LeakTestDate,
                    SYSVAR_S0007_Sprache,
                    SYSVAR_S0008_DisplayContrast,
                    SYSVAR_S0009_DisplayBrightness,
                    };
        }

        /// <summary>
        /// Fixed at construction and readable directly or through the getters below, which return
        /// these same values.
        /// </summary>
        public readonly int id;
        public readonly String mnemonic;
        public readonly String description;

        /// <summary>
        /// Private, so the 31 instances above are the only ones that can exist, and reference
        /// equality identifies a setting.
        /// </summary>
        private SysVarValues( int id,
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
        /// Returns false for every value entry, identical across the class.
        /// </summary>
        public bool isBitMapValue()
        {
            return false;
        }

        /// <summary>
        /// Returns Hex8 for every entry, the same value SysVarPages returns. createSelectionText
        /// passes it straight on to WgaTools.
        /// </summary>
        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        /// <summary>
        /// Composition of the text is left to WgaTools, which receives this instance and Hex8.
        /// </summary>
        public String createSelectionText()
        {
            return WgaTools.createSelectionText( this, getEnumIdType() );
        }

        /// <summary>
        /// Null until the first getItemForId call builds it. After that the same dictionary serves
        /// every lookup, so an instance added to values() later in the code is only seen if it was
        /// present when the dictionary was built.
        /// </summary>
        private static Dictionary<int,SysVarValues> lookup = null;

        /// <summary>
        /// Turns a stored number into its setting instance. Ids not listed in values(), for example
        /// 14 or 33, give null.
        /// </summary>
        public static SysVarValues getItemForId( int id )
        {
            // Only the first call fills the dictionary. Every later call reaches the lookup
            // directly.
            if( lookup == null )
            {
                lookup = new Dictionary<int,SysVarValues>();
                foreach( SysVarValues item in SysVarValues.values() )
                {
                    // Uses Add, so a duplicated id among the instances would make this first
                    // lookup throw ArgumentException rather than silently keep one of the two
                    // entries.
                    lookup.Add( item.id, item );
                }
            }

            // Checking ContainsKey before the indexer avoids the KeyNotFoundException the indexer
            // would throw for a missing key. For example, id 3 returns
            // SYSVAR_S0003_NullgasCounter, while 0 or any negative id returns null.
            return lookup.ContainsKey( id ) ? lookup[ id ] : null;
        }
    }
}
