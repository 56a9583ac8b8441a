/*
 * Translates UI text keys into English or German. The constructor fixes the language index and
 * fills a dictionary that maps each key to a two-entry array, English at index 0 and German at
 * index 1. getTranslation picks the entry for the chosen language and returns the key itself when
 * no entry exists, which lets callers pass any text through it. The message-box entries at the end
 * hold HTML fragments because MessageText inserts them into the dialog page.
 */
using System;
using System.Collections.Generic;

namespace WgaApp.ui
{
    public class Localisation
    {
        // --- Constants ---
        private const int LANGUAGE_EN = 0;
        /// <summary>
        /// These values are the indexes into every array in dict, so each entry must list English
        /// first and German second.
        /// </summary>
        private const int LANGUAGE_DE = 1;

        // --- Attributes ---
        private Dictionary<String, String[]> dict ;
        /// <summary>
        /// Set once by the constructor, which replaces the default. Any value other than 0 or 1
        /// would make the array lookup for a known key throw.
        /// </summary>
        public readonly int lang = LANGUAGE_EN;

        // --- Constructor ---
        public Localisation(int lang)
        {
            this.lang = lang;
            this.loadLang();
        }

        /// <summary>
        /// Replaces the dictionary with a fresh one on each call, so calling it again rebuilds the
        /// entries rather than duplicating them. Dictionary.Add throws on a repeated key, so every
        /// key below must be unique.
        /// </summary>
        public void loadLang()
        {
            dict = new Dictionary<String, String[]>();

                dict.Add("str_app", new string[] { "WGA 3.2 Application 2.0.0", "WGA 3.2 Anwendung 2.0.0" });
                dict.Add("str_settings_bt", new string[] { "WGA 3.2 Bluetooth Settings", "WGA 3.2 Bluetooth Einstellungen" });
                // Some entries repeat the same text in both languages; they still need two
                // elements so that index 1 exists.
                dict.Add("str_mac_adr", new string[] { "Boxcode", "Boxcode" });
                dict.Add("str_title", new string[] { "WGA 3.2 Gas Analyser", "WGA 3.2 Abgasmessgerät" });
                dict.Add("str_hc", new string[] { "HC", "HC" });
                dict.Add("str_co", new string[] { "CO", "CO" });
                // Labels for the corrected CO readings of two-stroke and four-stroke engines.
                dict.Add("str_co_corr2", new string[] { "CO corr 2-s", "COkorr 2Takt" });
                dict.Add("str_co_corr4", new string[] { "CO corr 4-s", "COkorr 4Takt" });
                dict.Add("str_co2", new string[] { "CO2", "CO2" });
                dict.Add("str_o2", new string[] { "O2", "O2" });
                dict.Add("str_lambda", new string[] { "LAMBDA", "LAMBDA" });
                dict.Add("str_rpm", new string[] { "RPM", "U/MIN" });
                dict.Add("str_temp", new string[] { "TEMP", "TEMP" });
                dict.Add("str_pef", new string[] { "PEF", "PEF" });
                dict.Add("str_volpercent", new string[] { "vol %", "vol %" });
                dict.Add("str_volppm", new string[] { "vol ppm", "vol ppm" });
                dict.Add("str_degreecelcius", new string[] { "°C", "°C" });
                dict.Add("str_oneperminute", new string[] { "1/min", "1/min" });

                // Keys like these serve as design-time control texts and are replaced when
                // translateUI runs, as WGA3ApplicationMessages does with str_close and
                // str_message.
                dict.Add("str_freeze", new string[] { "Freeze", "Einfrieren" });
                dict.Add("str_unfreeze", new string[] { "Unfreeze", "Fortsetzen" });
                dict.Add("str_start", new string[] { "Start", "Starten" });
                dict.Add("str_stop", new string[] { "Stop", "Stoppen" });
                dict.Add("str_print", new string[] { "Print", "Drucken" });
                dict.Add("str_exit", new string[] { "Exit", "Beenden" });
                dict.Add("str_next", new string[] { "Next", "Weiter" });

                // Names of the bench procedures: null calibration, HC residue test and leak test.
                dict.Add("str_nullcal", new string[] { "Null Calibration", "Nullgaskalibrierung" });
                dict.Add("str_hctest", new string[] { "HC-Test", "HC-Rückstandstest" });
                dict.Add("str_leaktest", new string[] { "Leaktest", "Lecktest" });

                dict.Add("str_bluetooth", new string[] { "Bluetooth", "Bluetooth" });
                dict.Add("str_usb", new string[] { "USB", "USB" });
                dict.Add("str_seconds", new string[] { "Sec", "sec" });
                dict.Add("str_bench", new string[] { "Bench", "Messbank" });
                dict.Add("str_service", new string[] { "Service", "Service" });

                // Status words shown during measurement and service, such as pump state and
                // remaining time.
                dict.Add("str_measurment", new string[] { "Measurement", "Messung" });
                dict.Add("str_starting", new string[] { "Starting", "Starte" });
                dict.Add("str_required", new string[] { "Required", "erforderlich" });
                dict.Add("str_requiredsoon", new string[] { "Required Soon", "bald erforderlich" });
                dict.Add("str_pumpon", new string[] { "Pump On", "Pumpe an" });
                dict.Add("str_pumpoff", new string[] { "Pump Off", "Pumpe aus" });
                dict.Add("str_gascal", new string[] { "Gas Calibration", "Gaskalibierierung" });
                dict.Add("str_o2sensor", new string[] { "O2-Sensor", "Sauerstoffsensor" });
                dict.Add("str_voltage", new string[] { "Voltage", "Spannung" });
                dict.Add("str_exchange", new string[] { "Exchange", "Austausch" });
                dict.Add("str_valuesfrozen", new string[] { "Values Frozen", "Werte eingefroren" });
                dict.Add("str_ok", new string[] { "Ok", "Ok" });
                dict.Add("str_notok", new string[] { "Not Ok", "nicht Ok" });
                dict.Add("str_cancel", new string[] { "Cancel", "Abbrechen" });
                dict.Add("str_hcerror", new string[] { "HC-Test Error", "Fehler bei HC-Rückstandstest" });
                dict.Add("str_nullerror1", new string[] { "Null Calibration Error 1", "Nullabgleich Fehler 1" });
                dict.Add("str_nullerror2", new string[] { "Null Calibration Error 2", "Nullabgleich Fehler 2" });
                dict.Add("str_remainingtime", new string[] { "Remaining Time", "verbleibende Zeit" });
                dict.Add("str_running", new string[] { "Running...", "in Bearbeitung..." });
                dict.Add("str_closepneumatic", new string[] { "Close Probe", "Abgassonde abdichten" });
                dict.Add("str_openpneumatic", new string[] { "Open Probe", "Abgassonde öffnen" });

                // Texts for the two leak test failures: pressure not built up and pressure not
                // held.
                dict.Add("str_leaktesterror1",new string[]{ "Unable to produce Pressure", "Unterdruck kann nicht aufgebaut werden" });
                dict.Add("str_leaktesterror2",new string[]{ "Unable to maintain Pressure", "Unterdruck kann nicht gehalten werden" });

                dict.Add("str_switch_usb",new string[]{"Switched to USB mode", "USB Modus aktiviert" });
                dict.Add("str_switch_bluetooth",new string[]{"Switched to Bluetooth mode", "Bluetooth Modus aktiviert" });

                dict.Add("str_messages",new string[]{"Messages", "Meldungen"});
                dict.Add("str_message",new string[]{"Message", "Meldung"});
                dict.Add("str_close",new string[]{"Close", "Schließen"});
                // Status texts for starting and stopping a measurement, with success outcomes; an
                // error text exists only for starting.
                dict.Add("msg_starting_measurement",new string[]{"Starting Measurement...","Messung wird gestartet..."});
                dict.Add("msg_starting_measurement_success",new string[]{"Measurement Started.","Messung gestartet."});
                dict.Add("msg_starting_measurement_error",new string[]{"Measurement Could Not Be Started.","Messung konnte nicht gestartet werden."});
                dict.Add("msg_stopping_measurement",new string[]{"Stopping Measurement...","Messung wird gestoppt..."});
                dict.Add("msg_stopping_measurement_success",new string[]{"Measurement Stopped.","Messung gestoppt."});

                /* text for error / warning message boxes */
                dict.Add("msgbox_explainationtitle",new string[]{ "explanation / possible&nbsp;causes","Erklärung / Mögliche&nbsp;Ursachen"});
                // Here &nbsp; and <br> are HTML, not plain text: MessageText.appendHtml places
                // these strings into the page unchanged after the explanation and remedy
                // paragraphs.
                dict.Add("msgbox_explainationappendix",new string[]{"The measuring accuracy of the exhaust-gas measurement cell is not&nbsp;guaranteed.<br>The fault must be&nbsp;rectified.", "Die Messgenauigkeit der&nbsp;Abgasmesszelle ist nicht gewährleistet.<br>Der&nbsp;Fehler muss behoben werden."});
                dict.Add("msgbox_remediestitle",new string[]{"possible remedies","Mögliche Abhilfen"});
                dict.Add("msgbox_remediesappendix",new string[]{"If the actions suggested do not prove successful, then the fault must be rectified by a qualified service employee.<br>Please call the Hotline in this event.", "Wenn die vorgeschlagenen Aktionen nicht zum Erfolg&nbsp;führen, muss der&nbsp;Fehler durch qualifiziertes Service-Personal behoben&nbsp;werden.<br>Rufen&nbsp;Sie in diesem Fall bitte die&nbsp;Hotline&nbsp;an. "});
        }

        /// <summary>
        /// Keys are case-sensitive. An unknown key, for example str_foo, is returned as str_foo, so
        /// an untranslated text shows its key rather than failing.
        /// </summary>
        public String getTranslation(String key)
        {
            if (dict.ContainsKey(key))
                return dict[key][lang];
            else
                return key;
        }
    }
}
