using wga3.structs.ui;
using System;
using System.Collections.Generic;
using System.Linq;

namespace wga3.structs.enums
{
    /// <summary>
    /// Enum Type Wert PCCommErrorValues
    /// </summary>
    public class PCCommErrorValues : WgaConstantValue
    {
        /// <summary>
        /// Kein Fehler
        /// </summary>
        public const int _PCCOMM_ERR_NoError = 0;
        /// <summary>
        /// Ein benötigter Parameter wurde nicht angegeben
        /// </summary>
        public const int _PCCOMM_ERR_ParameterMissing = 2100;
        /// <summary>
        /// Ein Parameter ist außerhalb des gültigen Bereiches
        /// </summary>
        public const int _PCCOMM_ERR_ParameterInvalidRange = 2101;
        /// <summary>
        /// Der Control-Parameter ist ungültig
        /// </summary>
        public const int _PCCOMM_ERR_ParameterInvalidControl = 2102;
        /// <summary>
        /// Funktion ist nur im PC-Modus verfügbar
        /// </summary>
        public const int _PCCOMM_ERR_OnlyAvailableInPCMode = 2103;
        /// <summary>
        /// Funktion ist nur in geeignetem Messmodus verfügbar
        /// </summary>
        public const int _PCCOMM_ERR_OnlyAvailableInSuitableMeasuringMode = 2104;
        /// <summary>
        /// Ungültiges Command
        /// </summary>
        public const int _PCCOMM_ERR_ParameterInvalidCommand = 2105;
        /// <summary>
        /// Der Betriebsmodus ist bereits gestartet (manuell)
        /// </summary>
        public const int _PCCOMM_ERR_ModeAlreadyRunning = 2106;
        /// <summary>
        /// Ein anderer Messbetrieb ist aktiv
        /// </summary>
        public const int _PCCOMM_ERR_MeassuringAlreadyRunning = 2107;
        /// <summary>
        /// Befehl nur Verfügbar wenn die WGA im Hauptmenu steht
        /// </summary>
        public const int _PCCOMM_ERR_OnlyAvailableInIdleMode = 2108;
        /// <summary>
        /// Betriebsart konnte nicht gestartet werden
        /// </summary>
        public const int _PCCOMM_ERR_ErrorWhenStartingMode = 2109;
        /// <summary>
        /// Der Betriebsmodus ist bereits gestartet (PC)
        /// </summary>
        public const int _PCCOMM_ERR_ModeAlreadyRunningPC = 2110;
        /// <summary>
        /// Ein anderer untergeordneter Betriebsmodus ist bereits gestartet
        /// </summary>
        public const int _PCCOMM_ERR_AnotherSubModeIsRunning = 2111;
        /// <summary>
        /// Passwort ist nicht gesetzt
        /// </summary>
        public const int _PCCOMM_ERR_PasswordNotSet = 2112;
        /// <summary>
        /// Nummer der Systemvariable ist ungültig
        /// </summary>
        public const int _PCCOMM_ERR_SysVarInvalidNo = 2120;
        /// <summary>
        /// Systemvariable ist WriteOnly
        /// </summary>
        public const int _PCCOMM_ERR_SysVarNotReadable = 2121;
        /// <summary>
        /// Systemvariable ist ReadOnly
        /// </summary>
        public const int _PCCOMM_ERR_SysVarNotWritable = 2122;
        /// <summary>
        /// Wert für Systemvariable hat falschen Datentyp
        /// </summary>
        public const int _PCCOMM_ERR_SysVarInvalidType = 2123;
        /// <summary>
        /// Die Länge der Daten ist ungültig
        /// </summary>
        public const int _PCCOMM_ERR_SysVarInvalidDataLen = 2124;
        /// <summary>
        /// RPM-Quelle ist ungültig
        /// </summary>
        public const int _PCCOMM_ERR_RPMInvalidSource = 2130;
        /// <summary>
        /// Optionale RPM-Quelle ist nicht verfügbar
        /// </summary>
        public const int _PCCOMM_ERR_RPMNotAvailableSource = 2131;
        /// <summary>
        /// Real Time Clock kann nicht gelesen werden
        /// </summary>
        public const int _PCCOMM_ERR_ReadRTC = 2140;
        /// <summary>
        /// Real Time Clock kann nicht gesetzt werden
        /// </summary>
        public const int _PCCOMM_ERR_WriteRTC = 2141;
        /// <summary>
        /// Fehler beim Lesen eines History-Eintrages
        /// </summary>
        public const int _PCCOMM_ERR_ReadHistory = 2150;
        /// <summary>
        /// History-Eintrag kann nicht geschrieben werden
        /// </summary>
        public const int _PCCOMM_ERR_WriteHistory = 2151;
        /// <summary>
        /// Ungültiger History Typ angegeben
        /// </summary>
        public const int _PCCOMM_ERR_InvalidHistoryType = 2152;
        /// <summary>
        /// History Eintrag an diesem Index existiert nicht
        /// </summary>
        public const int _PCCOMM_ERR_InvalidHistoryIndex = 2153;
        /// <summary>
        /// Fehler im Flash Controller
        /// </summary>
        public const int _PCCOMM_ERR_FlashControllerCommand = 2160;
        /// <summary>
        /// Fehler beim Schreiben von SysVar (EEPROM)
        /// </summary>
        public const int _PCCOMM_ERR_WriteSysVar = 2170;
        /// <summary>
        /// Fehler beim Lesen von SysVar (EEPROM)
        /// </summary>
        public const int _PCCOMM_ERR_ReadSysVar = 2171;
        /// <summary>
        /// Password Check fehlgeschlagen
        /// </summary>
        public const int _PCCOMM_ERR_PasswordCheck = 2200;
        /// <summary>
        /// Bootloader ist nicht aktiviert
        /// </summary>
        public const int _PCCOMM_ERR_BootloaderNotActivated = 9000;
        /// <summary>
        /// Bootloader Checksumme ist ungültig
        /// </summary>
        public const int _PCCOMM_ERR_BootloaderChecksumError = 9001;
        /// <summary>
        /// Application ist nicht aktiviert
        /// </summary>
        public const int _PCCOMM_ERR_ApplicationNotActivated = 9100;
        /// <summary>
        /// Application Checksumme ist ungültig
        /// </summary>
        public const int _PCCOMM_ERR_ApplicationChecksumError = 9101;
        /// <summary>
        /// Factory Software ist nicht aktiviert
        /// </summary>
        public const int _PCCOMM_ERR_FactorySWNotActivated = 9200;
        /// <summary>
        /// Factory Software Checksumme ist ungültig
        /// </summary>
        public const int _PCCOMM_ERR_FactorySWChecksumError = 9201;
        /// <summary>
        /// Invalid Activation Data (Type)
        /// </summary>
        public const int _PCCOMM_ERR_InvalidActivationData_Type = 9900;
        /// <summary>
        /// Invalid Activation Data (Header CS)
        /// </summary>
        public const int _PCCOMM_ERR_InvalidActivationData_HeaderCS = 9901;
        /// <summary>
        /// Invalid Activation Data (Image Size)
        /// </summary>
        public const int _PCCOMM_ERR_InvalidActivationData_ImageSize = 9902;
        /// <summary>
        /// Invalid Activation Data (Activation Check)
        /// </summary>
        public const int _PCCOMM_ERR_InvalidActivationData_ActivationCheck = 9903;
        /// <summary>
        /// Invalid Activation Data (History Index)
        /// </summary>
        public const int _PCCOMM_ERR_InvalidActivationData_HistIndex = 9904;
        /// <summary>
        /// Fehler beim Flash Schreiben (VI)
        /// </summary>
        public const int _PCCOMM_ERR_FlashWrite_VI = 9905;
        /// <summary>
        /// Nicht im Update Modus
        /// </summary>
        public const int _PCCOMM_ERR_NotInUpdateMode = 9906;
        /// <summary>
        /// Ungültige Prüfsumme in VI Block
        /// </summary>
        public const int _PCCOMM_ERR_Invalid_VI_CS = 9907;
        /// <summary>
        /// Hardware Versionsinfo ungültig
        /// </summary>
        public const int _PCCOMM_ERR_Invalid_Hardware_VI = 9908;
        /// <summary>
        /// Invalid Activation Data (Device Type)
        /// </summary>
        public const int _PCCOMM_ERR_InvalidActivationData_Device = 9909;
        /// <summary>
        /// Invalid Activation Data (Serial No)
        /// </summary>
        public const int _PCCOMM_ERR_InvalidActivationData_Serial = 9910;
        /// <summary>
        /// Version History Overflow
        /// </summary>
        public const int _PCCOMM_ERR_VersionHistoryOverflow = 9920;
        /// <summary>
        /// Fehler beim Flash Schreiben (History)
        /// </summary>
        public const int _PCCOMM_ERR_FlashWrite_History = 9921;

        /// <summary>
        /// Kein Fehler
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_NoError = new PCCommErrorValues(0, "PCCOMM_ERR_NoError", "Kein Fehler");
        /// <summary>
        /// Ein benötigter Parameter wurde nicht angegeben
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ParameterMissing = new PCCommErrorValues(2100, "PCCOMM_ERR_ParameterMissing", "Ein benötigter Parameter wurde nicht angegeben");
        /// <summary>
        /// Ein Parameter ist außerhalb des gültigen Bereiches
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ParameterInvalidRange = new PCCommErrorValues(2101, "PCCOMM_ERR_ParameterInvalidRange", "Ein Parameter ist außerhalb des gültigen Bereiches");
        /// <summary>
        /// Der Control-Parameter ist ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ParameterInvalidControl = new PCCommErrorValues(2102, "PCCOMM_ERR_ParameterInvalidControl", "Der Control-Parameter ist ungültig");
        /// <summary>
        /// Funktion ist nur im PC-Modus verfügbar
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_OnlyAvailableInPCMode = new PCCommErrorValues(2103, "PCCOMM_ERR_OnlyAvailableInPCMode", "Funktion ist nur im PC-Modus verfügbar");
        /// <summary>
        /// Funktion ist nur in geeignetem Messmodus verfügbar
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_OnlyAvailableInSuitableMeasuringMode = new PCCommErrorValues(2104, "PCCOMM_ERR_OnlyAvailableInSuitableMeasuringMode", "Funktion ist nur in geeignetem Messmodus verfügbar");
        /// <summary>
        /// Ungültiges Command
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ParameterInvalidCommand = new PCCommErrorValues(2105, "PCCOMM_ERR_ParameterInvalidCommand", "Ungültiges Command");
        /// <summary>
        /// Der Betriebsmodus ist bereits gestartet (manuell)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ModeAlreadyRunning = new PCCommErrorValues(2106, "PCCOMM_ERR_ModeAlreadyRunning", "Der Betriebsmodus ist bereits gestartet (manuell)");
        /// <summary>
        /// Ein anderer Messbetrieb ist aktiv
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_MeassuringAlreadyRunning = new PCCommErrorValues(2107, "PCCOMM_ERR_MeassuringAlreadyRunning", "Ein anderer Messbetrieb ist aktiv");
        /// <summary>
        /// Befehl nur Verfügbar wenn die WGA im Hauptmenu steht
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_OnlyAvailableInIdleMode = new PCCommErrorValues(2108, "PCCOMM_ERR_OnlyAvailableInIdleMode", "Befehl nur Verfügbar wenn die WGA im Hauptmenu steht");
        /// <summary>
        /// Betriebsart konnte nicht gestartet werden
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ErrorWhenStartingMode = new PCCommErrorValues(2109, "PCCOMM_ERR_ErrorWhenStartingMode", "Betriebsart konnte nicht gestartet werden");
        /// <summary>
        /// Der Betriebsmodus ist bereits gestartet (PC)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ModeAlreadyRunningPC = new PCCommErrorValues(2110, "PCCOMM_ERR_ModeAlreadyRunningPC", "Der Betriebsmodus ist bereits gestartet (PC)");
        /// <summary>
        /// Ein anderer untergeordneter Betriebsmodus ist bereits gestartet
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_AnotherSubModeIsRunning = new PCCommErrorValues(2111, "PCCOMM_ERR_AnotherSubModeIsRunning", "Ein anderer untergeordneter Betriebsmodus ist bereits gestartet");
        /// <summary>
        /// Passwort ist nicht gesetzt
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_PasswordNotSet = new PCCommErrorValues(2112, "PCCOMM_ERR_PasswordNotSet", "Passwort ist nicht gesetzt");
        /// <summary>
        /// Nummer der Systemvariable ist ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_SysVarInvalidNo = new PCCommErrorValues(2120, "PCCOMM_ERR_SysVarInvalidNo", "Nummer der Systemvariable ist ungültig");
        /// <summary>
        /// Systemvariable ist WriteOnly
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_SysVarNotReadable = new PCCommErrorValues(2121, "PCCOMM_ERR_SysVarNotReadable", "Systemvariable ist WriteOnly");
        /// <summary>
        /// Systemvariable ist ReadOnly
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_SysVarNotWritable = new PCCommErrorValues(2122, "PCCOMM_ERR_SysVarNotWritable", "Systemvariable ist ReadOnly");
        /// <summary>
        /// Wert für Systemvariable hat falschen Datentyp
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_SysVarInvalidType = new PCCommErrorValues(2123, "PCCOMM_ERR_SysVarInvalidType", "Wert für Systemvariable hat falschen Datentyp");
        /// <summary>
        /// Die Länge der Daten ist ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_SysVarInvalidDataLen = new PCCommErrorValues(2124, "PCCOMM_ERR_SysVarInvalidDataLen", "Die Länge der Daten ist ungültig");
        /// <summary>
        /// RPM-Quelle ist ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_RPMInvalidSource = new PCCommErrorValues(2130, "PCCOMM_ERR_RPMInvalidSource", "RPM-Quelle ist ungültig");
        /// <summary>
        /// Optionale RPM-Quelle ist nicht verfügbar
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_RPMNotAvailableSource = new PCCommErrorValues(2131, "PCCOMM_ERR_RPMNotAvailableSource", "Optionale RPM-Quelle ist nicht verfügbar");
        /// <summary>
        /// Real Time Clock kann nicht gelesen werden
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ReadRTC = new PCCommErrorValues(2140, "PCCOMM_ERR_ReadRTC", "Real Time Clock kann nicht gelesen werden");
        /// <summary>
        /// Real Time Clock kann nicht gesetzt werden
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_WriteRTC = new PCCommErrorValues(2141, "PCCOMM_ERR_WriteRTC", "Real Time Clock kann nicht gesetzt werden");
        /// <summary>
        /// Fehler beim Lesen eines History-Eintrages
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ReadHistory = new PCCommErrorValues(2150, "PCCOMM_ERR_ReadHistory", "Fehler beim Lesen eines History-Eintrages");
        /// <summary>
        /// History-Eintrag kann nicht geschrieben werden
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_WriteHistory = new PCCommErrorValues(2151, "PCCOMM_ERR_WriteHistory", "History-Eintrag kann nicht geschrieben werden");
        /// <summary>
        /// Ungültiger History Typ angegeben
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidHistoryType = new PCCommErrorValues(2152, "PCCOMM_ERR_InvalidHistoryType", "Ungültiger History Typ angegeben");
        /// <summary>
        /// History Eintrag an diesem Index existiert nicht
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidHistoryIndex = new PCCommErrorValues(2153, "PCCOMM_ERR_InvalidHistoryIndex", "History Eintrag an diesem Index existiert nicht");
        /// <summary>
        /// Fehler im Flash Controller
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_FlashControllerCommand = new PCCommErrorValues(2160, "PCCOMM_ERR_FlashControllerCommand", "Fehler im Flash Controller");
        /// <summary>
        /// Fehler beim Schreiben von SysVar (EEPROM)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_WriteSysVar = new PCCommErrorValues(2170, "PCCOMM_ERR_WriteSysVar", "Fehler beim Schreiben von SysVar (EEPROM)");
        /// <summary>
        /// Fehler beim Lesen von SysVar (EEPROM)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ReadSysVar = new PCCommErrorValues(2171, "PCCOMM_ERR_ReadSysVar", "Fehler beim Lesen von SysVar (EEPROM)");
        /// <summary>
        /// Password Check fehlgeschlagen
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_PasswordCheck = new PCCommErrorValues(2200, "PCCOMM_ERR_PasswordCheck", "Password Check fehlgeschlagen");
        /// <summary>
        /// Bootloader ist nicht aktiviert
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_BootloaderNotActivated = new PCCommErrorValues(9000, "PCCOMM_ERR_BootloaderNotActivated", "Bootloader ist nicht aktiviert");
        /// <summary>
        /// Bootloader Checksumme ist ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_BootloaderChecksumError = new PCCommErrorValues(9001, "PCCOMM_ERR_BootloaderChecksumError", "Bootloader Checksumme ist ungültig");
        /// <summary>
        /// Application ist nicht aktiviert
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ApplicationNotActivated = new PCCommErrorValues(9100, "PCCOMM_ERR_ApplicationNotActivated", "Application ist nicht aktiviert");
        /// <summary>
        /// Application Checksumme ist ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_ApplicationChecksumError = new PCCommErrorValues(9101, "PCCOMM_ERR_ApplicationChecksumError", "Application Checksumme ist ungültig");
        /// <summary>
        /// Factory Software ist nicht aktiviert
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_FactorySWNotActivated = new PCCommErrorValues(9200, "PCCOMM_ERR_FactorySWNotActivated", "Factory Software ist nicht aktiviert");
        /// <summary>
        /// Factory Software Checksumme ist ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_FactorySWChecksumError = new PCCommErrorValues(9201, "PCCOMM_ERR_FactorySWChecksumError", "Factory Software Checksumme ist ungültig");
        /// <summary>
        /// Invalid Activation Data (Type)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidActivationData_Type = new PCCommErrorValues(9900, "PCCOMM_ERR_InvalidActivationData_Type", "Invalid Activation Data (Type)");
        /// <summary>
        /// Invalid Activation Data (Header CS)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidActivationData_HeaderCS = new PCCommErrorValues(9901, "PCCOMM_ERR_InvalidActivationData_HeaderCS", "Invalid Activation Data (Header CS)");
        /// <summary>
        /// Invalid Activation Data (Image Size)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidActivationData_ImageSize = new PCCommErrorValues(9902, "PCCOMM_ERR_InvalidActivationData_Size", "Invalid Activation Data (Image Size)");
        /// <summary>
        /// Invalid Activation Data (Activation Check)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidActivationData_ActivationCheck = new PCCommErrorValues(9903, "PCCOMM_ERR_InvalidActivationData_ActivationCheck", "Invalid Activation Data (Activation Check)");
        /// <summary>
        /// Invalid Activation Data (History Index)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidActivationData_HistIndex = new PCCommErrorValues(9904, "PCCOMM_ERR_InvalidActivationData_HistIndex", "Invalid Activation Data (History Index)");
        /// <summary>
        /// Fehler beim Flash Schreiben (VI)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_FlashWrite_VI = new PCCommErrorValues(9905, "PCCOMM_ERR_FlashWrite_VI", "Fehler beim Flash Schreiben (VI)");
        /// <summary>
        /// Nicht im Update Modus
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_NotInUpdateMode = new PCCommErrorValues(9906, "PCCOMM_ERR_NotInUpdateMode", "Nicht im Update Modus");
        /// <summary>
        /// Ungültige Prüfsumme in VI Block
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_Invalid_VI_CS = new PCCommErrorValues(9907, "PCCOMM_ERR_Invalid_VI_CS", "Ungültige Prüfsumme in VI Block");
        /// <summary>
        /// Hardware Versionsinfo ungültig
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_Invalid_Hardware_VI = new PCCommErrorValues(9908, "PCCOMM_ERR_Invalid_Hardware_VI", "Hardware Versionsinfo ungültig");
        /// <summary>
        /// Invalid Activation Data (Device Type)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidActivationData_Device = new PCCommErrorValues(9909, "PCCOMM_ERR_InvalidActivationData_Device", "Invalid Activation Data (Device Type)");
        /// <summary>
        /// Invalid Activation Data (Serial No)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_InvalidActivationData_Serial = new PCCommErrorValues(9910, "PCCOMM_ERR_InvalidActivationData_Serial", "Invalid Activation Data (Serial No)");
        /// <summary>
        /// Version History Overflow
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_VersionHistoryOverflow = new PCCommErrorValues(9920, "PCCOMM_ERR_VersionHistoryOverflow", "Version History Overflow");
        /// <summary>
        /// Fehler beim Flash Schreiben (History)
        /// </summary>
        public static readonly PCCommErrorValues PCCOMM_ERR_FlashWrite_History = new PCCommErrorValues(9921, "PCCOMM_ERR_FlashWrite_History", "Fehler beim Flash Schreiben (History)");

        /// <summary>
        /// This is built lazily from values() on the first getItemForId call. Codes missing from
        /// values() cannot be resolved.
        /// </summary>
        private static Dictionary<int, PCCommErrorValues> lookup = null;

        /// <summary>
        /// Returns all defined PCCommErrorValues.
        /// </summary>
        /// <returns>An array of PCCommErrorValues</returns>
        public static PCCommErrorValues[] values()
        {
            // The size must equal the count of assignments below, which is 50. Adding a code
            // without raising it throws IndexOutOfRangeException, and raising it without assigning
            // leaves a null that breaks the lookup build.
            PCCommErrorValues[] values = new PCCommErrorValues[50];

            // The order here is the order returned to callers, for example in selection lists. It
            // follows the numeric codes, grouped in blocks: 0 for no error, 21xx–22xx for command
            // and parameter errors, and 9xxx for bootloader, activation and flash errors.
            values[0] = PCCOMM_ERR_NoError;
            values[1] = PCCOMM_ERR_ParameterMissing;
            values[2] = PCCOMM_ERR_ParameterInvalidRange;
            values[3] = PCCOMM_ERR_ParameterInvalidControl;
            values[4] = PCCOMM_ERR_OnlyAvailableInPCMode;
            values[5] = PCCOMM_ERR_OnlyAvailableInSuitableMeasuringMode;
            values[6] = PCCOMM_ERR_ParameterInvalidCommand;
            values[7] = PCCOMM_ERR_ModeAlreadyRunning;
            values[8] = PCCOMM_ERR_MeassuringAlreadyRunning;
            values[9] = PCCOMM_ERR_OnlyAvailableInIdleMode;
            values[10] = PCCOMM_ERR_ErrorWhenStartingMode;
            values[11] = PCCOMM_ERR_ModeAlreadyRunningPC;
            values[12] = PCCOMM_ERR_AnotherSubModeIsRunning;
            values[13] = PCCOMM_ERR_PasswordNotSet;
            values[14] = PCCOMM_ERR_SysVarInvalidNo;
            values[15] = PCCOMM_ERR_SysVarNotReadable;
            values[16] = PCCOMM_ERR_SysVarNotWritable;
            values[17] = PCCOMM_ERR_SysVarInvalidType;
            values[18] = PCCOMM_ERR_SysVarInvalidDataLen;
            values[19] = PCCOMM_ERR_RPMInvalidSource;
            values[20] = PCCOMM_ERR_RPMNotAvailableSource;
            values[21] = PCCOMM_ERR_ReadRTC;
            values[22] = PCCOMM_ERR_WriteRTC;
            values[23] = PCCOMM_ERR_ReadHistory;
            values[24] = PCCOMM_ERR_WriteHistory;
            values[25] = PCCOMM_ERR_InvalidHistoryType;
            values[26] = PCCOMM_ERR_InvalidHistoryIndex;
            values[27] = PCCOMM_ERR_FlashControllerCommand;
            values[28] = PCCOMM_ERR_WriteSysVar;
            values[29] = PCCOMM_ERR_ReadSysVar;
            values[30] = PCCOMM_ERR_PasswordCheck;
            values[31] = PCCOMM_ERR_BootloaderNotActivated;
            values[32] = PCCOMM_ERR_BootloaderChecksumError;
            values[33] = PCCOMM_ERR_ApplicationNotActivated;
            values[34] = PCCOMM_ERR_ApplicationChecksumError;
            values[35] = PCCOMM_ERR_FactorySWNotActivated;
            values[36] = PCCOMM_ERR_FactorySWChecksumError;
            values[37] = PCCOMM_ERR_InvalidActivationData_Type;
            values[38] = PCCOMM_ERR_InvalidActivationData_HeaderCS;
            // This entry's mnemonic string ends in "_Size", while its field name ends in
            // "_ImageSize". Anything matching on the mnemonic text sees the shorter form.
            values[39] = PCCOMM_ERR_InvalidActivationData_ImageSize;
            values[40] = PCCOMM_ERR_InvalidActivationData_ActivationCheck;
            values[41] = PCCOMM_ERR_InvalidActivationData_HistIndex;
            values[42] = PCCOMM_ERR_FlashWrite_VI;
            values[43] = PCCOMM_ERR_NotInUpdateMode;
            values[44] = PCCOMM_ERR_Invalid_VI_CS;
            values[45] = PCCOMM_ERR_Invalid_Hardware_VI;
            values[46] = PCCOMM_ERR_InvalidActivationData_Device;
            values[47] = PCCOMM_ERR_InvalidActivationData_Serial;
            values[48] = PCCOMM_ERR_VersionHistoryOverflow;
            values[49] = PCCOMM_ERR_FlashWrite_History;

            return values;
        }

        /// <summary>
        /// A private Constructor to prevent any other
        /// class from instantiating.
        /// </summary>
        private PCCommErrorValues(int id, string mnemonic, string description)
        {
            this.id = id;
            this.mnemonic = mnemonic;
            this.description = description;
        }

        #region Properties

        /// <summary>
        /// The id is the decimal error number reported by the device. It is also the dictionary
        /// key, so it must be unique within this type.
        /// </summary>
        public readonly int id;

        public readonly string mnemonic;

        public readonly string description;

        #endregion

        #region WgaAttribues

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
        /// The codes are plain numbers, not single bits; for example, 2101 is not a power of two.
        /// </summary>
        public bool isBitMapValue()
        {
            return false;
        }

        /// <summary>
        /// With Hex8, the decimal codes are shown in hex. For example, 2100 appears as 0x00000834,
        /// which differs from the decimal number in the constant.
        /// </summary>
        public EnumIdType getEnumIdType()
        {
            return EnumIdType.Hex8;
        }

        public string createSelectionText()
        {
            return WgaTools.createSelectionText(this, this.getEnumIdType());
        }

        #endregion

        #region value mapping
        /// <summary>
        /// An unknown code, such as one a newer device reports, gives null.
        /// </summary>
        public static PCCommErrorValues getItemForId(int id)
        {
            if(lookup == null)
            {
                lookup = new Dictionary<int, PCCommErrorValues>();
                foreach(PCCommErrorValues item in values())
                {
                    // Add throws ArgumentException on a duplicate id, so two codes sharing a
                    // number would break every later lookup, not just the duplicate.
                    lookup.Add(item.id, item);
                }
            }

            // Code 0 resolves to the no-error entry, so a successful reply still yields an object.
            return lookup.ContainsKey(id) ? lookup[id] : null;
        }

        #endregion //value mapping

    }
}
