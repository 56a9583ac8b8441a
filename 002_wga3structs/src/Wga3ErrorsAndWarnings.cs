using System;
using System.Collections.Generic;
using System.Text;
using compatibility;
using logger;
using wga3.structs.values;
using wga3.structs.enums;

namespace wga3.structs
{
    /// <summary>
    /// Holds the active error, warning and info codes of the analyser, each with the time it was
    /// last reported, and forwards the current error and warning sets with the status to the
    /// hardware layer. Codes with a timeout of zero stay until they are removed or cleared; all
    /// others drop out once they have not been reported again within their timeout.
    /// </summary>
    public class Wga3ErrorsAndWarnings
    {
        /// <summary>
        /// Codes from 520 upward are raised by this software itself; the small hex codes further
        /// down come from the measuring bench. Every code listed in getTimeoutForError,
        /// getTimeoutForWarning or getTimeoutForInfo never expires.
        /// </summary>
        public const int WGA3_INFO_NullgasJustierungErforderlich = 521;
        public const int WGA3_ERROR_LecktestErforderlich = 520; 
        public const int WGA3_ERROR_PruefgasJustierungErforderlich = 522;
        public const int WGA3_ERROR_HcLimitErreicht = 524;
        
        public const int WGA3_ERROR_MessbankWartungErforderlich = 530;
        public const int WGA3_ERROR_EichfreigabeTreiberErforderlich = 531;
        public const int WGA3_ERROR_EichfreigabeSoftwareErforderlich = 532;
        
        public const int WGA3_ERROR_Lecktest_NOK = 540;
        public const int WGA3_ERROR_HcResidue_NOK = 541;
        public const int WGA3_ERROR_NullgasJustierung_NOK = 542;
        public const int WGA3_ERROR_PumpeSteht = 543;

        /* Messbank-Error for temporarily disabled O2-sensor */
        public const int WGA3_ERR_MB_O2_DATA = 149;
        /* Messbank-Error for disabled O2-sensor */
        public const int WGA3_ERR_MB_O2_SENSOR = 166;

        public const int WGA3_ERROR_CommunicationFailed = 600;
        public const int WGA3_ERR_MESSKANAL_OVERFLOW=0x0a;
        public const int WGA3_ERR_KMD_SEND=0x1a;
        public const int WGA3_ERR_KMD_REC=0x1b;
        public const int WGA3_ERR_O2_SENSOR=0x23 ;
        public const int WGA3_ERR_KALI_GAS_ABLAUF=0x24;
        public const int WGA3_ERR_KALI_NULLGAS=0x26;
        public const int WGA3_ERR_KALI_LECKTEST=0x27;
        public const int WGA3_ERR_BENZ_KALI=0x2D;
        public const int WGA3_ERR_MB_NULLGAS_NICHT_AKTIVIERT=0x6D;			// es wurde kein Nullgas am Analysegeraet aktiviert
        public const int WGA3_ERR_MB_NULLGAS_ZU_LANGE=0x6E;			// Nullgasaktivierung am Analysegeraet zu lange
        public const int WGA3_ERR_MB_KALIGAS_NICHT_AKTIVIERT=0x6F;			// es wurde kein Kaligas am Analysgeraet aktiviert
        public const int WGA3_ERR_MB_KALIGAS_ZU_LANGE=0x70;			// Kaligasaktivierung am Analysegeraet zu lange
        public const int WGA3_ERR_MB_NULLGAS_BEDINGUNG=0x7A;			// letztes Nullgas liegt ausserhalb der Toleranz
        public const int WGA3_ERR_MB_SYSTEM=0x89;			// Systemfehler
        public const int WGA3_ERR_MB_DATA=0x8A;			// ungueltiges Datenformat bei NetCommand-Kommando 20
        public const int WGA3_ERR_MB_NOT_ALLOWED=0x8B;			// Kommando in aktuellem Zustand nicht erlaubt
        public const int WGA3_ERR_MB_SAMPLE=0x8C;			// ungueltiges Kommando bei aktivem Sample-Bit in ControlBits
        public const int WGA3_ERR_MB_BAD_CMD_LEN=0x8D;			// fehlerhafte Laenge der NetCommand-Daten
        public const int WGA3_ERR_MB_FLASH_ERASE=0x8E;			// Fehler beim FLash-Loeschen
        public const int WGA3_ERR_MB_FLASH_WRITE=0x8F;			// Fehler beim Flash-Wirten
        public const int WGA3_ERR_MB_FLASH_DOWNLOAD=0x90;			// Fehler beim Flash-Download
        public const int WGA3_ERR_MB_NOT_ALLOWED_BOOT=0x91;			// Download muss nach Downloadstart unmittelbar mit 0xc2 begonnen werden
        public const int WGA3_ERR_MB_ZERO_CAL=0x92;			// Nullgasjustage nicht erfolgreich beendet (Nullgasjustage bei zu grossem Problem unterbrochen), BTLG muss neue Gasbehaelter setzen
        public const int WGA3_ERR_MB_BAD_COMMAND=0x93;			// falsches Kommando in CP_WDCmd
        public const int WGA3_ERR_MB_SYSTEM1=0x94;			// Systemfehler WDSM309O2MeasDevCheckErr in config[22]
        public const int WGA3_ERR_MB_HC_DATA=0x96;			// invalid format hc
        public const int WGA3_ERR_MB_HC_SPAN=0x97;			// hc-calibration-factor error
        public const int WGA3_ERR_MB_HC_ZERO=0x98;			// error: hc zero unstable
        public const int WGA3_ERR_MB_CO_DATA=0x99;			// invalid format co
        public const int WGA3_ERR_MB_CO_SPAN=0x9A;			// co-calibration-factor error
        public const int WGA3_ERR_MB_CO_ZERO=0x9B;			// error: co zero unstable
        public const int WGA3_ERR_MB_CO2_DATA=0x9C;			// invalid format co2
        public const int WGA3_ERR_MB_CO2_SPAN=0x9D;			// co2-calibration-factor error
        public const int WGA3_ERR_MB_CO2_ZERO=0x9E;			// co2-calibration-factor error
        public const int WGA3_ERR_MB_LEAK_TEST=0xA1;			// not OK (in config[19] only)
        public const int WGA3_ERR_MB_LOW_FLOW=0xA2;			// too low flow (in config[19] only)
        public const int WGA3_ERR_MB_AMBIENT_TEMP=0xA3;			// out of range
        public const int WGA3_ERR_MB_OUT_FLOW=0xA4;			// flow was too high (ausserhalb von +-5l/min)
        public const int WGA3_ERR_MB_IR_SIGNAL=0xA5;			// problem with p-value of detector
        public const int WGA3_ERR_MB_IN_FLOW=0xA8;			// flow too low 8l

                         /* readable system state -> config[24] */
        public const int WGA3_ERR_MB_KALIGAS_PRESS=0xAE;			// Kaligas keine klare Blase 

        /* VI/CAN-internal errors 0xb0 */
        public const int WGA3_ERR_VI_BLOCK_LADEN=0xAF;			// ungueltiger Datenblock wird gelesen
        public const int WGA3_ERR_HISTORY_BLOCK_LADEN=0xB0;			// interner Fehler beim History-Block laden
        public const int WGA3_ERR_HISTORY_BLOCK_SCHREIBEN=0xB1;			// interner Fehler beim History-Block schreiben
        public const int WGA3_ERR_HISTORY_OVERRUN=0xB2;			// History-Datenbank ist voll, alte Messungen werden ueberschrieben
        public const int WGA3_ERR_HISTORY_INDEX=0xB3;			// Kodier-Index kann nicht bestimmt werden
        public const int WGA3_ERR_HISTORY_CS=0xB4;			// history data base is corrupt
        public const int WGA3_ERR_MB_EICHSCHALTER=0xB6;			// Stellung Eichschalter falsch (wird momentan garnicht geprueft)
        public const int WGA3_ERR_MB_LECK_ABLAUF=0xC3;			// Das Analysegeraet ist erkennbar undicht.
        public const int WGA3_ERR_CFGSAVE_READ=0xC9;			// Datenbank-Fehler beim lesen
        public const int WGA3_ERR_CFGSAVE_WRITE=0xCB;

        public const int WGA3_WARNING_MessbankWartungBaldErforderlich=601;
        public const int WGA3_WARNING_PruefgasJustierungBaldErforderlich=602;
        public const int WGA3_WARNING_O2SensorWechselBaldErforderlich=603;
        
        public const int WGA3_WARNING_O2_SENSOR = 35;

        /// <summary>
        /// Timeouts are in milliseconds and are compared with JSystem.currentTimeMillis(). An error
        /// with the default timeout that is reported at t=0 is still present at t=10000 and is
        /// dropped at t=10001.
        /// </summary>
        public const int ERROR_DEFAULT_TIMEOUT = 10000; //10 sec.
        public const int WARNING_DEFAULT_TIMEOUT = 2000;//2 sec.
        public const int INFO_DEFAULT_TIMEOUT = 10000;   //nobody cares
        
        private Wga3Hardware hardware;

        private List<TimestampedError> errors;
        private List<TimestampedWarning> warnings;
        private List<TimestampedInfo> infos;

        private WgaStatus status;

        private Object sync_errors = new Object();
        private Object sync_warnings = new Object();
        private Object sync_infos = new Object();
        
        /// <summary>
        /// These hold the last sets sent to the hardware. They start out empty, so the first
        /// non-empty set of errors or warnings always counts as a change.
        /// </summary>
        private int[] last_errors = new int[0];
        private int[] last_warnings = new int[0];
        private WgaStatus last_status = WgaStatus.Unknown;
        
        private static readonly TelriNoLogger log = new TelriNoLogger(ModuleEnum.DeviceWGA, typeof(Wga3ErrorsAndWarnings));
        
        public Wga3ErrorsAndWarnings(Wga3Hardware hardware)
        {
            this.hardware = hardware;

            errors = new List<TimestampedError>();
            warnings = new List<TimestampedWarning>();
            infos = new List<TimestampedInfo>();

            status = WgaStatus.Unknown;
        }

        /// <summary>
        /// Compares element by element, so the same codes in a different order count as a change.
        /// Both arrays must be non-null.
        /// </summary>
        private static bool intarray_equals(int[] a, int[] b)
        {
            int len = a.Length;

            if (len != b.Length)
            {
                return false;
            }

            for (int i = 0; i < len; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }

            return true;
        }
        
        private static bool isStatusWithPumpMonitoring( WgaStatus status)
        {
            switch (status.id)
            {
                case WgaStatus._Spuelen:
                case WgaStatus._NullgasJustierung:
                case WgaStatus._MeasuringOtto:
                
                case WgaStatus._HcResidueTest:
                case WgaStatus._Freezed:
                  return true;
                  
              default:
                  return false;
            }
        }

        /// <summary>
        /// Each code reported by the bench refreshes its timestamp, or is added with that
        /// timestamp. Codes that are not reported again are not removed here; they only expire
        /// through their timeout. The status field is not changed by this method, and global_status
        /// and mess_status only feed the detail objects.
        /// </summary>
        public void updateStatus(int global_status,  int mess_status,int[] errCodes)
        {// the following could be done by Wga3DeviceDriver.Wga3State - but is not !!!
            GlobalStatusDetails gdetails = new GlobalStatusDetails(global_status);
            MeassuringStatusDetails mdetails = new MeassuringStatusDetails(mess_status);//never used - if needed, probably will be needed in separate step 

            long timestamp = JSystem.currentTimeMillis();

            foreach (int errCode in errCodes)
            {
                log.info(LogLevel.Development, "updateStatus", "errCode=" + errCode);
                switch (errCode)
                {
                    // This code arrives in the error list but is kept as a warning, and that
                    // warning never expires.
                    case WGA3_WARNING_O2_SENSOR:
                        updateWarning(errCode, true, timestamp);
                        break;
                    /* ignore the following errors from messbank */
                    case WGA3_ERR_MB_O2_DATA:
                    case WGA3_ERR_MB_O2_SENSOR:
                        break;
                    default:
                        updateError(errCode, true, timestamp);
                        break;
                }
            }
            // Passes false, so the hardware is told only when something actually changed.
            sendChanges(false);
        }



        /// <summary>
        /// The same active/inactive contract as updateError and updateInfo: an active code is added
        /// or has its timestamp refreshed, an inactive code is removed. The lookup and the change
        /// run under the list's lock, which getWarning re-enters.
        /// </summary>
        public void updateWarning(int warning_code, bool active, long timestamp)
        {
            lock (sync_warnings)
            {
                TimestampedWarning warning = getWarning(warning_code);

                if (active)
                {
                    if (warning != null)
                    {
                        warning.timestamp = timestamp;
                    }
                    else
                    {
                        warnings.Add(new TimestampedWarning(warning_code, timestamp));
                    }
                }
                else
                {
                    if (warning != null)
                    {
                        warnings.Remove(warning);
                    }
                }
            }
        }

        /// <summary>
        /// The lookup and the later Add or Remove are covered by one lock, so two concurrent calls
        /// for the same code cannot both add it.
        /// </summary>
        public void updateError(int error_code, bool active, long timestamp)
        {
            lock (sync_errors)
            {
                TimestampedError error = getError(error_code);

                if (active)
                {
                    if (error != null)
                    {
                        error.timestamp = timestamp;
                    }
                    else
                    {
                        errors.Add(new TimestampedError(error_code, timestamp));
                    }
                }
                else
                {
                    if (error != null)
                    {
                        errors.Remove(error);
                    }
                }
            }
        }

        public void updateInfo(int info_code, bool active, long timestamp)
        {
            lock (sync_infos)
            {
                TimestampedInfo info = getInfo(info_code);

                if (active)
                {
                    if (info != null)
                    {
                        info.timestamp = timestamp;
                    }
                    else
                    {
                        infos.Add(new TimestampedInfo(info_code, timestamp));
                    }
                }
                else
                {
                    if (info != null)
                    {
                        infos.Remove(info);
                    }
                }
            }
        }

        /**
         * Forces a status update sent to the device even if nothing changed.
         *
         */
        public void requestStatusUpdate()
        {
            sendChanges(true);
        }

        /**
         * Sends status changes to the hardware driver and optionally
         * makes sure the driver gets informed at regular intervalls if
         * nothing changed
         */
        private void sendChanges(Boolean send_always)
        {
            // getErrors and getWarnings also purge expired entries, so an expiry can show up here
            // as a change.
            int[] errors = getErrors();
            int[] warnings = getWarnings();
            WgaStatus newState = status;

            if (send_always)
            {
                hardware.updateState(newState, errors, warnings);
                last_status = newState;
                last_errors = errors;
                last_warnings = warnings;
            }
            else
            {
                // In the non-forced path, a list that has not changed is passed as null, so
                // hardware.updateState receives null for whichever list is unchanged.
                if (intarray_equals(errors, last_errors))
                {
                    errors = null;
                }
                else
                {
                    last_errors = errors;
                }

                if (intarray_equals(warnings, last_warnings))
                {
                    warnings = null;
                }
                else
                {
                    last_warnings = warnings;
                }

                Boolean status_changed = false;

                // This compares references; WgaStatus is used as a set of shared instances.
                if (newState != last_status)
                {
                    status_changed = true;
                }

                // This is updated before the send because the send is conditional; a failure in
                // updateState does not roll it back.
                last_status = newState;

                if (status_changed || errors != null || warnings != null)
                {
                    hardware.updateState(newState, errors, warnings);
                }
            }

        }

        /// <summary>
        /// Returns the live entry, so callers can refresh its timestamp in place. The lock only
        /// covers the search and is re-entrant when the caller already holds sync_errors.
        /// </summary>
        private TimestampedError getError(int code)
        {
            lock (sync_errors)
            {
                foreach (TimestampedError ts in errors)
                {
                    if (ts.code == code)
                    {
                        return ts;
                    }
            }
        }

            return null;
        }

        private TimestampedWarning getWarning(int code)
        {
            lock (sync_warnings)
            {
                foreach (TimestampedWarning ts in warnings)
                {
                    if (ts.code == code)
                    {
                        return ts;
                    }
                }
            }
            return null;
        }

        private TimestampedInfo getInfo(int code)
        {
            lock (sync_infos)
            {
            foreach (TimestampedInfo ts in infos)
            {
                if (ts.code == code)
                {
                    return ts;
                }
                }
            }
            return null;
        }

        public WgaStatus getStatus()
        {
            return status;
        }

        public Boolean isInState(WgaStatus[] states)
        {
            foreach (WgaStatus st in states)
            {
                if (status == st)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Expired entries are removed as a side effect. The loop walks backwards so that RemoveAt
        /// does not shift entries that have not been visited yet, which also means the codes come
        /// out in reverse insertion order. For example, with [a,b,c] where b has expired, the
        /// result is [c,a].
        /// </summary>
        public int[] getErrors()
        {
            lock (sync_errors)
            {
                long now = JSystem.currentTimeMillis();
                int len = errors.Count;
                int real_len = 0;
                int[] buf = new int[len];
                for (int i = len - 1; i >= 0; i--)
                {
                    TimestampedError te = errors[i];
                    if (te.isTimedout(now))
                    {
                        errors.RemoveAt(i);
                    }
                    else
                    {
                        buf[real_len] = te.code;
                        real_len++;
                    }
                }

                // If nothing expired, buf is already full and is returned directly. Otherwise the
                // filled part is trimmed into a new array.
                if (real_len == len)
                {
                    return buf;
                }

                {
                    int[] ret = new int[real_len];
                    Array.Copy(buf, 0, ret, 0, real_len);
                    return ret;
                }
            }
        }

        /// <summary>
        /// Uses the same backward purge-and-trim scheme as getErrors.
        /// </summary>
        public int[] getWarnings()
        {
            lock (sync_warnings)
            {
                long now = JSystem.currentTimeMillis();
                int len = warnings.Count;
                int real_len = 0;
                int[] buf = new int[len];
                for (int i = len - 1; i >= 0; i--)
                {
                    TimestampedWarning tw = warnings[i];
                    if (tw.isTimedout(now))
                    {
                        warnings.RemoveAt(i);
                    }
                    else
                    {
                        buf[real_len] = tw.code;
                        real_len++;
                    }
                }

                if (real_len == len)
                {
                    return buf;
                }

                {
                    int[] ret = new int[real_len];
                    Array.Copy(buf, 0, ret, 0, real_len);
                    return ret;
                }
            }
        }

        /// <summary>
        /// Uses the same backward purge-and-trim scheme as getErrors.
        /// </summary>
        public int[] getInfos()
        {
            lock (sync_infos)
            {
                long now = JSystem.currentTimeMillis();
                int len = infos.Count;
                int real_len = 0;
                int[] buf = new int[len];
                for (int i = len - 1; i >= 0; i--)
                {
                    TimestampedInfo ti = infos[i];
                    if (ti.isTimedout(now))
                    {
                        infos.RemoveAt(i);
                    }
                    else
                    {
                        buf[real_len] = ti.code;
                        real_len++;
                    }
                }

                if (real_len == len)
                {
                    return buf;
                }

                {
                    int[] ret = new int[real_len];
                    Array.Copy(buf, 0, ret, 0, real_len);
                    return ret;
                }
            }
        }

        /// <summary>
        /// The status becomes Unknown whatever the flags are. Only when clearErrorsAndWarnings is
        /// set are all three lists emptied, each under its own lock.
        /// </summary>
        public void setToUnconnectedState(Boolean clearErrorsAndWarnings, Boolean force_update)
        {
            this.status = WgaStatus.Unknown;
            if (clearErrorsAndWarnings)
            {
                lock (sync_errors)
                {
                    errors.Clear();
                }
                lock (sync_warnings)
                {
                    warnings.Clear();
                }
                lock (sync_infos)
                {
                    infos.Clear();
                }
            }
            sendChanges(force_update);
        }

        public void clearStatus()
        {
            this.status = WgaStatus.Unknown;
            sendChanges(true);
        }

        public void clearErrors()
        {
            lock (sync_errors)
            {
                errors.Clear();
                // sendChanges runs while sync_errors is held and calls getErrors, which locks it
                // again; Monitor locks are re-entrant, so this does not deadlock.
                sendChanges(true);
            }
        }

        public void clearWarnings()
        {
            lock (sync_warnings)
            {
                warnings.Clear();
                sendChanges(true);
            }
        }

        /// <summary>
        /// Infos are not sent to the hardware, so nothing is pushed after this.
        /// </summary>
        public void clearInfos()
        {
        lock (sync_infos)
        {
                infos.Clear();
            }
        }

        public void clearAllMessages()
        {
            lock (sync_errors)
            {
                errors.Clear();
            }
            lock (sync_warnings)
            {
                warnings.Clear();
            }
            lock (sync_infos)
            {
            infos.Clear();
            }
            sendChanges(true);
        }

        /// <summary>
        /// The hardware is notified only if the code was actually present.
        /// </summary>
        public void removeError(int error_code)
        {
            TimestampedError error = null;
            lock (sync_errors)
            {
                foreach (TimestampedError te in errors)
                {
                    if (te.code == error_code)
                    {
                        error = te;
                        break;
                    }
                }
                if (error != null)
                {
                    errors.Remove(error);
                }
            }
            if (error != null)
            {
                sendChanges(true);
            }
        }

        /**
		 * Lookup if there are other errors than those specified
		 *
		 * @param lookup error codes that should not be taken into account
		 * @return true if there are errors that are not in the list
		 */
        public Boolean otherErrorsExistThan(int[] lookup)
        {
            // When there are no current errors this returns false, whatever lookup contains.
            int[] currentErrors = this.getErrors();
            foreach (int error_code in currentErrors)
            {
                Boolean found = false;

                foreach (int err in lookup)
                {
                    if (err == error_code)
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    // we searched for the errors - now a negative answer
                    return true;
                }
            }
            return false;
        }

        /**
		 * Lookup if there are any errors at all
		 *
		 * @return true if there are errors
		 */
        public Boolean errorsExist()
        {
            int[] currentErrors = this.getErrors();
            return (currentErrors.Length > 0);
        }

        /**
		 * Lookup if there are errors that are in the specified list
		 *
		 * @param lookup error codes that are taken into account
		 * @return true if there are one or more errors matching errors in the list
		 */
        public Boolean errorsExist(int[] lookup)
        {
            int[] currentErrors = this.getErrors();
            foreach (int error_code in currentErrors)
            {
                foreach (int err in lookup)
                {
                    if (err == error_code)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /**
		 * Lookup if the error that is relevant to the leaktest
		 * is active
		 *
		 * @return true if an error relevant to leak test was found
		 */
        public Boolean errorLeaktestExists()
        {
            // Checking the error also refreshes its timestamp, which keeps it alive; both codes
            // checked here never expire anyway, so the refresh has no effect on them.
            lock (sync_errors)
            {
                TimestampedError error = this.getError(WGA3_ERROR_LecktestErforderlich);

                if (error != null && (!error.isTimedout(JSystem.currentTimeMillis())))
                {
                    error.timestamp = JSystem.currentTimeMillis();
                    return true;
                }

                error = this.getError(WGA3_ERROR_Lecktest_NOK);

                if (error != null && (!error.isTimedout(JSystem.currentTimeMillis())))
                {
                    error.timestamp = JSystem.currentTimeMillis();
                    return true;
                }
            }
                return false;
        }

        /**
		 * Lookup if the error relevant the zerocal is active
		 *
		 * @return true if an error relevant to zero calibration was found
		 */
        public Boolean errorNullgasExists()
        {
            // The info is checked first and the error second; each uses its own lock, and the two
            // locks are never held together.
            lock (sync_infos)
            {
                TimestampedInfo info = this.getInfo(WGA3_INFO_NullgasJustierungErforderlich);
                log.debug(LogLevel.Development, "errorNullgasExists", "info:" + info);
                if (info != null)
                {
                    log.debug(LogLevel.Development, "errorNullgasExists", "timestamp:" + info.timestamp+" timeout:"+info.timeout+" code:"+info.code);
                    if (!info.isTimedout(JSystem.currentTimeMillis()))
                    {
                        info.timestamp = JSystem.currentTimeMillis();
                        log.debug(LogLevel.Development, "errorNullgasExists", "timestamp:" + info.timestamp);
                        return true;
                    }
                }
            } 
            lock (sync_errors)
            {
                TimestampedError error = this.getError(WGA3_ERROR_NullgasJustierung_NOK);

                if (error != null && (!error.isTimedout(JSystem.currentTimeMillis())))
                {
                    error.timestamp = JSystem.currentTimeMillis();
                    return true;
                }
            }
                return false;
        }

        /**
		 * Lookup if there is an error indicating low flow
		 *
		 * @return true if an error relevant a flow-problem was found
		 */
        public Boolean errorLowFlowExists()
        {
            // Any one of the three flow codes is enough to return true.
            int[] currentErrors = this.getErrors();
            foreach (int error_code in currentErrors)
            {
                switch (error_code)
                {
                    case WGA3_ERR_MB_LOW_FLOW:
                    case WGA3_ERR_MB_OUT_FLOW:
                    case WGA3_ERR_MB_IN_FLOW:
                        return true;

                    default:
                        break;
                }
            }
            return false;
        }

        /**
		 * Lookup if in error there is an error indicating
		 * hydrocarbon residue
		 *
		 * @return true if hc residue was reported
		 */
        public Boolean errorHcResidueExists()
        {
            lock (sync_errors)
            {
                TimestampedError error = this.getError(WGA3_ERROR_HcLimitErreicht);

                if (error != null && (!error.isTimedout(JSystem.currentTimeMillis())))
                {
                    error.timestamp = JSystem.currentTimeMillis();
                    return true;
                }
            }
            return false;
        }

        /**
		 * Lookup if zero-calibration is needed at the moment
		 *
		 * @return true if zero calibration is needed at the moment
		 */
        public Boolean zerocalNeeded()
        {
            // True only when zero calibration is requested, by the info or the NOK error, and no
            // other error of any kind is active. For example, errors [542] gives true, errors
            // [542, 0x0a] gives false, and infos [521] with no errors gives true.
            bool icalneeded = false;
            bool nullgasgrenze = false;
            int[] infos = this.getInfos();
            foreach (int info_code in infos) // nullgascalnescessary
            {
                if (info_code == WGA3_INFO_NullgasJustierungErforderlich)
                {
                    icalneeded = true;
                    break;
                }
            }
            int[] errors = this.getErrors();
            foreach (int error_code in errors) // nullgascalnescessary
            {
                switch (error_code)
                {

                    case WGA3_ERROR_NullgasJustierung_NOK:
                        icalneeded = true;
                        break;
                    default:
                        nullgasgrenze = true;
                        break;
                }

            }
            return (icalneeded && !nullgasgrenze);
        }

        /**
		 * @param list the integer list that should be searched through
		 * @param value the searched value
		 * @return true if value is contained in list
		 */
        public static Boolean containsValue(int[] list, int value)
        {
            foreach (int tmp in list)
            {
                if (tmp == value)
                {
                    return true;
                }
            }
            return false;
        }

        /**
		 * Concatenates the items of the array by inserting a comma
		 * between them
		 *
		 * @param list the list to concat
		 * @return the string containing the comma separated items of
		 * the list
		 */
        public static String concatItems(int[] list)
        {
            StringBuilder sb = new StringBuilder();

            foreach (int code in list)
            {
                if (sb.Length > 0)
                {
                    sb.Append(',');
                }
                sb.Append(code);
            }
            return sb.ToString();
        }

        /// <summary>
        /// A timeout of zero marks a code that never expires.
        /// </summary>
        private class TimestampedError
        {
            public long timestamp;
            public int code;
            public int timeout;
            
        public TimestampedError(int code, long timestamp)
        {
            this.code = code;
            this.timestamp = timestamp;
            this.timeout = getTimeoutForError(code);
        }

            public int getTimeoutForError(int error_code)
            {
                switch (error_code)
            {
                // The first two codes are filtered out in updateStatus before they reach
                // updateError, so they only get here through a direct updateError call.
                case Wga3ErrorsAndWarnings.WGA3_ERR_MB_O2_DATA:
                case Wga3ErrorsAndWarnings.WGA3_ERR_MB_O2_SENSOR:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_LecktestErforderlich:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_PruefgasJustierungErforderlich:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_HcLimitErreicht:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_MessbankWartungErforderlich:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_EichfreigabeTreiberErforderlich:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_EichfreigabeSoftwareErforderlich:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_Lecktest_NOK:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_HcResidue_NOK:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_NullgasJustierung_NOK:
                case Wga3ErrorsAndWarnings.WGA3_ERROR_PumpeSteht:
                    return 0;
                default:
                    return Wga3ErrorsAndWarnings.ERROR_DEFAULT_TIMEOUT;
                }
            }

            public Boolean isTimedout(long time)
            {
                if (timeout == 0)
                {
                    /* timeout == 0 means this message cannot be timed out */
                    return false;
                }

                // Strictly greater than, so the entry is still valid at exactly timestamp +
                // timeout.
                if (time > timestamp + timeout)
                {
                    return true;
                }

                return false;
            }
        }

        private class TimestampedWarning
        {
            public long timestamp;
            public int code;
            public int timeout;
        public TimestampedWarning(int code, long timestamp)
        {
            this.code = code;
            this.timestamp = timestamp;
            this.timeout = getTimeoutForWarning(code);
        }

            public int getTimeoutForWarning(int warning_code)
            {
                switch (warning_code)
                {
                    case Wga3ErrorsAndWarnings.WGA3_WARNING_O2_SENSOR:
                    case Wga3ErrorsAndWarnings.WGA3_WARNING_PruefgasJustierungBaldErforderlich:
                    case Wga3ErrorsAndWarnings.WGA3_WARNING_MessbankWartungBaldErforderlich:
                        return 0;
                    default:
                        return WARNING_DEFAULT_TIMEOUT;
                }
            }

            public Boolean isTimedout(long time)
            {
                if (timeout == 0)
                {
                    /* timeout == 0 means this message cannot be timed out */
                    return false;
                }

                if (time > timestamp + timeout)
                {
                    return true;
                }

                return false;
            }
        }

        private class TimestampedInfo
        {
            public long timestamp;
            public int code;
            public int timeout;
        public TimestampedInfo(int code, long timestamp)
        {
            this.code = code;
            this.timestamp = timestamp;
            this.timeout = getTimeoutForInfo(code);
        }

            public int getTimeoutForInfo(int info_code)
            {
                switch (info_code)
                {
                    case Wga3ErrorsAndWarnings.WGA3_INFO_NullgasJustierungErforderlich:
                        return 0;
                    default:
                        return Wga3ErrorsAndWarnings.INFO_DEFAULT_TIMEOUT;
                }
            } 
            
            public Boolean isTimedout(long time)
            {
                if (timeout == 0)
                {
                    /* timeout == 0 means this message cannot be timed out */
                    return false;
                }

                if (time > timestamp + timeout)
                {
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Big-endian helpers: the byte at offset is the most significant.
    /// </summary>
    public class WgaBinaryTools_HiByteFirst
    {
        /**
		 * Creates a short (16 bit) from a byte array (8 bit * 2). The processed
		 * bytes start at the array index 'offset'. The first byte in the array
		 * will be shifted left 8 bits and logical ORed with the second byte.
		 */
        public static short byteArrayToShort(byte[] source, int offset)
        {
	      	// The bytes are widened without sign extension, so each lies in 0..255. Casting to
	      	// short lets values of 0x8000 and above turn negative, for example 0xFF,0xFE gives -2.
	      	int hi  = source[offset++];
            int lo  = source[offset];

            return (short)((hi << 8) + lo);
        }

        /// <summary>
        /// The same as byteArrayToShort but without the cast, so the result lies in 0..65535.
        /// </summary>
        public static int byteArrayToWord(byte[] source, int offset)
        {
            int hi = source[offset++];
            int lo = source[offset];

			return (hi << 8) + lo;
		}

        public static int byteArrayToInt(byte[] source, int offset)
        {
            int hi2 = source[offset++];
            int hi = source[offset++];
            int lo = source[offset++];
            int lo2 = source[offset];

			// If the first byte is 0x80 or higher, the shift sets the sign bit and the result is
			// negative.
			return (hi2 << 24) + (hi << 16) + (lo << 8) + lo2;
		}

        public static void shortToByteArray(byte[] target, int offset, short i)
        {
            target[offset++] = (byte)((i >> 8) & 0xff);
				target[offset] = (byte)(i & 0xff);
		}

        public static void wordToByteArray(byte[] target, int offset, int i)
        {
            // The cast to byte keeps only the low 8 bits, so bits above 16 are dropped.
            target[offset++] = (byte)(i >> 8);
				target[offset] = (byte)i;
		}

        public static void intToByteArray(byte[] target, int offset, int i)
        {
            target[offset++] = (byte)(i >> 24);
				target[offset++] = (byte)(i >> 16);
				target[offset++] = (byte)(i >> 8);
				target[offset] = (byte)i;
		}

        /**
		 * @return new byte array of desired length
		 */
        public static byte[] byteArrayToByteArray(byte[] data, int offset, int len)
        {
            byte[] ret = new byte[len];
            // Throws if offset + len goes past the end of data.
            JSystem.arraycopy(data, offset, ret, 0, len);
            return ret;
        }
    }

    /// <summary>
    /// Little-endian helpers: the byte at offset is the least significant.
    /// </summary>
    public class WgaBinaryTools_LowByteFirst
    {
        public static short byteArrayToShort(byte[] source, int offset)
        {
            int lo = source[offset++];
            int hi = source[offset];

			return (short)((hi << 8) + lo);
		}

        public static int byteArrayToWord(byte[] source, int offset)
        {
            int lo = source[offset++];
            int hi = source[offset];

			return (hi << 8) + lo;
		}

        public static int byteArrayToInt(byte[] source, int offset)
        {
            int lo2 = source[offset++];
            int lo = source[offset++];
            int hi = source[offset++];
            int hi2 = source[offset];

			return (hi2 << 24) + (hi << 16) + (lo << 8) + lo2;
		}

        /// <summary>
        /// Unsigned counterpart of byteArrayToInt, so 0xFF,0xFF,0xFF,0xFF gives 4294967295 rather
        /// than -1.
        /// </summary>
        public static UInt32 byteArrayToDWord(byte[] source, int offset)
        {
            UInt32 lo2 = source[offset++];
            UInt32 lo = source[offset++];
            UInt32 hi = source[offset++];
            UInt32 hi2 = source[offset];

			return (hi2 << 24) + (hi << 16) + (lo << 8) + lo2;
		}

        public static void shortToByteArray(byte[] target, int offset, short i)
        {
            target[offset++] = (byte)i;
			target[offset] = (byte)(i >> 8);
		}

        public static void wordToByteArray(byte[] target, int offset, int i)
        {
            target[offset++] = (byte)i;
			target[offset] = (byte)(i >> 8);
		}

        public static void intToByteArray(byte[] target, int offset, int i)
        {
            target[offset++] = (byte)i;
			target[offset++] = (byte)(i >> 8);
			target[offset++] = (byte)(i >> 16);
			target[offset] = (byte)(i >> 24);
		}

        public static void dwordToByteArray(byte[] target, int offset, UInt32 i)
        {
            target[offset++] = (byte)i;
			target[offset++] = (byte)(i >> 8);
			target[offset++] = (byte)(i >> 16);
			target[offset] = (byte)(i >> 24);
		}

        /**
		 * @return new byte array of desired length
		 */
        public static byte[] byteArrayToByteArray(byte[] data, int offset, int len)
        {
            byte[] ret = new byte[len];
            JSystem.arraycopy(data, offset, ret, 0, len);
            return ret;
        }
    }
}
