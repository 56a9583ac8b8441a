/*
 * Maps numeric device error codes to three texts each: a short title, an explanation and a remedy.
 * The texts are held in three dictionaries that share the same keys. The constructor fills all
 * three once through init, and the public getters then look up a code using the language index
 * given at construction. Each entry is an array indexed by language. Slot 0 is empty in every
 * entry registered here, so lookups fall back to the first non-empty slot. Codes that were never
 * registered resolve to the entry stored under UNKNOWN_ERROR.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WgaApp.ui
{
    public class MessageLocaliser
    {
        /// <summary>
        /// Key of the fallback entry. getValOfKey reads it for any code missing from a dictionary,
        /// so init must register it or unknown codes throw KeyNotFoundException.
        /// </summary>
        private const int UNKNOWN_ERROR = -1;
        /// <summary>
        /// name, expl and reme are only filled through the two add overloads, and both add the same
        /// key to all three, so a code present in one dictionary is present in all.
        /// </summary>
        private Dictionary<int, string[]> name;
        private Dictionary<int, string[]> expl;
        private Dictionary<int, string[]> reme;
        /// <summary>
        /// Index into every text array, fixed for the life of the instance. Each array here has two
        /// slots, so only 0 and 1 are valid. A larger value makes getWord throw
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly int lang;

        /// <summary>
        /// Stores the language index and registers the texts.
        /// </summary>
        public MessageLocaliser(int lang)
        {
            this.lang = lang;
            name = new Dictionary<int, string[]>();
            expl = new Dictionary<int, string[]>();
            reme = new Dictionary<int, string[]>();
            // Must run after the three dictionaries are created, because add writes into them and
            // would hit null references otherwise.
            init();
        }

        /// <summary>
        /// Registers every known code. Dictionary.Add throws ArgumentException on a repeated key,
        /// so each code may appear only once. The clones for 150 to 157 must come after 158 is
        /// registered.
        /// </summary>
        private void init()
        {
            // Each block follows the same pattern: a code, then title, explanation and remedy
            // arrays with an empty slot 0 and the text in slot 1.
            const int KEY = 541;
            string[] NAME = { "", "Abgleichfehler HC", };
            // Texts are HTML fragments (<br>, &nbsp;) and are meant to be shown in an HTML-capable
            // view, not a plain label.
            string[] EXPL = { "", "Nullgas-Justierung nicht erfolgreich.<br>- Restgase oder HC-Rückstände befinden sich beim Nullabgleich bzw. HC-Rückstandstest in der Messkammer.<br>- Zuviel Kraftstoffdämpfe (Kohlenwasserstoffe) im Prüfraum.<br>- Wasser- bzw Gas-Schläuche sind nicht oder falsch angebracht.<br>&nbsp;&nbsp;Handbuch beachten!<br>- Verschmutzung oder Defekt der WGA&nbsp;3. " };
            string[] REME = { "", "- Mehrmals eine neue Messung starten.<br>&nbsp;&nbsp;(Die Messkammern ausreichend mit Frischluft beströmen)<br>&nbsp;&nbsp;Im Wartungs-Bereich einen HC-Rückstandstest machen.<br>- Werkstatt bzw. Räume gut belüften.<br>- Schläuche kontrollieren / reinigen. " };
            add(KEY, NAME, EXPL, REME);

            const int key2 = 540;
            string[] name2 = { "", "Lecktest nicht bestanden" };
            string[] expl2 = { "", "Lecktest erforderlich. " };
            string[] reme2 = { "", "- Dichtung wieder entfernen.<br>- Abgasschlauch und Abgassonde auf Dichtheit prüfen.<br>- Undichte Stelle abdichten.<br>- Schlauchlänge prüfen (ca. 8m).<br>- Ein Lecktest muss durchgeführt und erfolgreich bestanden werden.<br>&nbsp;&nbsp;Im Wartungsbereich Otto kann der Lecktest manuell durchgeführt werden. " };
            add(key2, name2, expl2, reme2);

            const int key3 = 530;
            string[] name3 = { "", "Kleine Wartung ist bald erforderlich" };
            string[] expl3 = { "", "Kleine Wartung ist bald erforderlich. " };
            string[] reme3 = { "", "Bitte führen Sie eine kleine Wartung durch. " };
            add(key3, name3, expl3, reme3);

            const int key4 = 542;
            string[] name4 = { "", "Nullgas-Justierung war nicht erfolgreich" };
            string[] expl4 = { "", "Erforderlich: Nullgasabgleich" };
            string[] remedie4 = { "", "Im Wartungs-Bereich einen HC-Rückstandstest machen. " };
            add(key4, name4, expl4, remedie4);

            const int key5 = 522;
            string[] name5 = { "", "Wartung erforderlich: Kalibrierung 3Gas" };
            string[] expl5 = { "", "- Frist abgelaufen.<br>- Routinemäßige Wartungs-Arbeiten müssen durchgeführt und bestätigt werden.<br>- Manipulation der Uhrzeit oder des Datums des Gerätes. " };
            string[] remedie5 = { "", "- Im Wartungs-Menü bei Wartungs-Info die Fälligkeits-Daten prüfen.<br>- Uhrzeit und Datum des PC prüfen.<br>- Routinemäßige Wartungsarbeiten müssen durchgeführt und bestätigt werden.<br>- Bei der jährlichen Wartung eine Kalibrierung der Messbank durchführen.<br>&nbsp;&nbsp;Handbuch beachten!<br>- Sollte die Wartung vor Ablauf der Fälligkeit angezeigt werden, müssen Uhrzeit und Datum der Messzelle geprüft werden. " };
            add(key5, name5, expl5, remedie5);

            const int key6 = 543;
            string[] name6 = { "", "Pumpe steht" };
            string[] expl6 = { "", "Pumpe steht. " };
            string[] remedie6 = { "", "Prüfen Sie, ob der Abluftausgang der WGA&nbsp;3 frei ist. Führen Sie einen Lecktest durch als Pumpentest. Starten Sie die Messung erneut. " };
            add(key6, name6, expl6, remedie6);

            const int key7 = 45;
            string[] name7 = { "", "ERR_BENZ_KALI" };
            string[] expl7 = { "", "Erforderlich: Kalibrierung erforderlich" };
            string[] reme7 = { "", "Führen Sie eine Kalibrierung durch. " };
            add(key7, name7, expl7, reme7);

            const int key8 = 110;
            string[] name8 = { "", "ERR_MB_NULLGAS_ZU_LANGE" };
            string[] expl8 = { "", "Nullgas hat zu lange gedauert" };
            string[] remedie8 = { "", "- Aktivkohlefilter in der Abgasmesszelle erneuern. (falls erforderlich)<br>- Werkstatt bzw. Räume gut belüften<br>- Im Wartungs-Bereich einen HC-Rückstandstest machen" };
            add(key8, name8, expl8, remedie8);

            const int key9 = 146;
            string[] name9 = { "", "ERR_MB_ZERO_CAL" };
            string[] expl9 = { "", "Incorrect zero calibration while perfoming command" };
            string[] remedie9 = { "", "- Tauschen Sie den O2-Sensor aus<br>- Führen Sie einen HC-Rückstandstest durch" };
            add(key9, name9, expl9, remedie9);

            const int key10 = 149;
            string[] name10 = { "", "ERR_MB_O2_DATA. Messbankfehler: O2 data fault. " };
            string[] expl10 = { "", "Fehler: O2-Sensor verschlissen" };
            string[] remedie10 = { "", "Führen Sie einen HC-Rückstandstest durch.<br><br>Tauschen Sie den O2-Sensor aus:<br>- Handbuch beachten !<br>- Die komplette Station herunterfahren und am Hauptschalter ausschalten.<br>- Die Schraube lösen.<br>- Das Kabel abziehen.<br>- Tauschen Sie den O2-Sensor aus.<br>- Das Kabel anstecken.<br>- Die Schraube festdrehen.<br>- Die komplette Station wieder anschalten / hochfahren.<br>- Ein Lecktest muss durchgeführt und erfolgreich bestanden werden.<br>&nbsp;&nbsp;Im Wartungsbereich Otto kann der Lecktest manuell durchgeführt werden.<br>- Der Sauerstoffsensor benötigt nach dem Auspacken bis zu 4 Stunden, um die benötigten Spannungswerte zu liefern. " };
            add(key10, name10, expl10, remedie10);

            const int key11 = 158;
            string[] name11 = { "", "ERR_MB_..." };
            string[] expl11 = { "", "Messbankfehler: HC, CO, CO2 oder NOx. Data-, Span- oder Zero- Fehler" };
            string[] remedie11 = { "", "Messbank defekt.<br>Führen Sie einen HC-Rückstandstest durch. " };
            add(key11, name11, expl11, remedie11);

            // Codes 150 to 157 reuse the arrays stored for 158. They share the same array
            // instances, so all nine codes return identical texts. These calls throw
            // KeyNotFoundException if they run before 158 is added.
            add(150, 158);
            add(151, 158);
            add(152, 158);
            add(153, 158);
            add(154, 158);
            add(155, 158);
            add(156, 158);
            add(157, 158);

            const int key12 = 161;
            string[] name12 = { "", "Lecktest nicht bestanden" };
            string[] expl12 = { "", "Der Lecktest (Dichtheitsprüfung) erkannte ein Leck.<br>- Die Entnahmesonde wurde nicht abgedichtet.<br>- Die Lecktestabdichtung ist undicht oder nicht dicht montiert.<br>- Undichtigkeit im Entnahmeschlauch.<br>- Der Schlauch bzw. Filter ist nicht auf die Abgas-Messzelle aufgesteckt.<br>- Defekt bzw. Undichtigkeit innerhalb der WGA&nbsp;3. " };
            string[] remedie12 = { "", "- Führen Sie den Lecktest durch:<br>&nbsp;&nbsp;Im Wartungsbereich kann der Lecktest manuell wiederholt werden.<br>- Filter dicht montieren oder evtl. austauschen.<br>- Lecktestabdichtung prüfen / erneuern.<br>- Leck suchen !Entnahmeschlauch Stück für Stück abdrücken.<br>- Bei Defekt innerhalb der WGA&nbsp;3 die Hotline anrufen.<br><br>Ein Lecktest muss durchgeführt und erfolgreich bestanden werden.<br>Im Wartungsbereich Otto kann der Lecktest manuell durchgeführt werden. " };
            add(key12, name12, expl12, remedie12);

            const int key13 = 162;
            string[] name13 = { "", "Fehler: Durchfluß Kalibrierung" };
            string[] expl13 = { "", "- Schlauch abgequetscht?<br>- Verschmutzter Eingangsfilter?<br>- Verschmutzte Filtereinheit (Grob- und Feinfilter) an der Rückwand der WGA&nbsp;3. " };
            string[] remedie13 = { "", "- Quetschungen des Schlauches entfernen (Fuß, Reifen).<br>- Schlauch auf Knicke prüfen.<br>- Eingangsfilter prüfen / reinigen.<br>- Filtereinheit prüfen / tauschen.<br>- Schlauch vom Messgerät entfernen und entgegen der Saugrichtung mit Druckluft ausblasen. " };
            add(key13, name13, expl13, remedie13);

            const int key14 = 164;
            string[] name14 = { "", "ERR_MB_OUT_FLOW. error in measuring bank: Out-flow fault" };
            string[] expl14 = { "", "Fehler: Durchfluss<br>Prüfen Sie, ob der Abluftausgang der WGA&nbsp;3 frei ist.<br>Führen Sie einen Lecktest durch als Pumpentest.<br>Starten Sie die Messung erneut. " };
            string[] remedie14 = { "", "Kondenswasserschlauch auf Durchgang prüfen. " };
            add(key14, name14, expl14, remedie14);

            const int key15 = 166;
            string[] name15 = { "", "ERR_MB_O2_SENSOR" };
            string[] expl15 = { "", "O2-Sensor verschlissen. " };
            string[] remedie15 = { "", "Tauschen Sie den O2-Sensor aus:<br>- Handbuch beachten !<br>- Die komplette Station herunterfahren und am Hauptschalter ausschalten.<br>- Die Schraube lösen.<br>- Das Kabel abziehen.<br>- Tauschen Sie den O2-Sensor aus.<br>- Das Kabel anstecken.<br>- Die Schraube festdrehen.<br>- Die komplette Station wieder anschalten / hochfahren.<br>- Ein Lecktest muss durchgeführt und erfolgreich bestanden werden.<br>&nbsp;&nbsp;Im Wartungsbereich Otto kann der Lecktest manuell durchgeführt werden.<br>- Der Sauerstoffsensor benötigt nach dem Auspacken bis zu 4 Stunden, um die benötigten Spannungswerte zu liefern. " };
            add(key15, name15, expl15, remedie15);

            const int key16 = 195;
            string[] name16 = { "", "ERR_MB_LECK_ABLAUF" };
            string[] expl16 = { "", "Lecktest : Fehler" };
            string[] remedie16 = { "", "Ein Lecktest muss durchgeführt und erfolgreich bestanden werden.<br>Im Wartungsbereich Otto kann der Lecktest manuell durchgeführt werden. " };
            add(key16, name16, expl16, remedie16);

            const int key17 = 600;
            string[] name17 = { "", "Verbindungsfehler" };
            string[] expl17 = { "", "Verbindung verloren. Kommunikation zur WGA&nbsp;3 ist abgebrochen. " };
            string[] remedie17 = { "", "- WGA&nbsp;3 nicht eingeschaltet oder keine Stromversorgung<br>- Gerät in Funkreichweite?<br>- Metallene Hindernisse zwischen Gerät und Tester?<br>- BT (Bluetooth) am Laptop ausgeschaltet?<br>- Stecker vom BT Adapter aus der PC-Buchse gerutscht?<br>- Kontroll-Lampe am Gerät leuchtet blau?<br>Durchgeführte Aktion wiederholen" };
            add(key17, name17, expl17, remedie17);

            // Code 168 carries the same texts as 162 but as separate arrays, so editing one entry
            // does not change the other.
            const int key18 = 168;
            string[] name18 = { "", "Fehler: Durchfluß Kalibrierung" };
            string[] expl18 = { "", "- Schlauch abgequetscht?<br>- Verschmutzter Eingangsfilter?<br>- Verschmutzte Filtereinheit (Grob- und Feinfilter) an der Rückwand der WGA&nbsp;3. " };
            string[] remedie18 = { "", "- Quetschungen des Schlauches entfernen (Fuß, Reifen).<br>- Schlauch auf Knicke prüfen.<br>- Eingangsfilter prüfen / reinigen.<br>- Filtereinheit prüfen / tauschen.<br>- Schlauch vom Messgerät entfernen und entgegen der Saugrichtung mit Druckluft ausblasen. " };
            add(key18, name18, expl18, remedie18);

            const int key19 = 35;
            string[] name19 = { "", "WARNING_O2_SENSOR" };
            string[] expl19 = { "", "O2-Sensor Verschleissgrenze bald erreicht.<br>Spannungsgrenze unterschritten: 7,5 mV: 7.5 mV<br>Rufen Sie ggf. die Hotline an:<br>Bestellen Sie einen neuen O2-Sensor. " };
            string[] remedie19 = { "", "Tauschen Sie den O2-Sensor aus:<br>O2-Sensor wechsel:<br>- Handbuch beachten!<br>- Die komplette Station herunterfahren und am Hauptschalter ausschalten<br>- Die Schraube lösen.<br>- Das Kabel abziehen.<br>- Tauschen Sie den O2-Sensor aus.<br>- Das Kabel anstecken.<br>- Die Schraube festdrehen.<br>- Die komplette Station wieder anschalten / hochfahren.<br>- Ein Lecktest muss durchgeführt und erfolgreich bestanden werden.<br>Im Wartungsbereich Otto kann der Lecktest manuell durchgeführt werden.<br>- Der Sauerstoffsensor benötigt nach dem Auspacken bis zu 4 Stunden, um die benötigten Spannungswerte zu liefern. " };
            add(key19, name19, expl19, remedie19);

            const int key20 = 601;
            string[] name20 = { "", "Kleine Wartung ist bald erforderlich" };
            string[] expl20 = { "", "Kleine Wartung ist bald erforderlich" };
            string[] remedie20 = { "", "Kleine Wartung" };
            add(key20, name20, expl20, remedie20);

            const int key21 = 602;
            string[] name21 = { "", "Prüfgas-Justierung bald erforderlich / Große Wartung" };
            string[] expl21 = { "", "Prüfgas-Justierung bald erforderlich / Große Wartung" };
            string[] remedie21 = { "", "Führen Sie eine Kalibrierung durch" };
            add(key21, name21, expl21, remedie21);

            // The fallback entry under -1. Every lookup of an unregistered code returns these
            // texts, so it has to stay registered.
            const int key22 = UNKNOWN_ERROR;
            string[] name22 = { "", "Fehler" };
            string[] expl22 = { "", "Zur Behebung dieses Fehlers müssen Teile ausgetauscht oder Abgleiche durchgeführt&nbsp;werden, die nur von qualifiziertem Service-Personal erbracht werden&nbsp;können. " };
            string[] remedie22 = { "", "Dieser&nbsp;Fehler kann nicht vom&nbsp;Bediener behoben&nbsp;werden.<br>Bitte starten Sie das komplette System&nbsp;neu. " };
            add(key22, name22, expl22, remedie22);
        }

        /// <summary>
        /// Adds one code to all three dictionaries. The key is the same across them, so a repeated
        /// key fails on the first Add, before any dictionary has changed.
        /// </summary>
        private void add(int key, string[] name, string[] expl, string[] reme)
        {
            this.name.Add(key, name);
            this.expl.Add(key, expl);
            this.reme.Add(key, reme);
        }

        /// <summary>
        /// Registers key as an alias of the already registered code clone by copying its array
        /// references into all three dictionaries. If clone is missing, the indexer throws before
        /// anything is added.
        /// </summary>
        private void add(int key, int clone)
        {
            name.Add(key, name[clone]);
            expl.Add(key, expl[clone]);
            reme.Add(key, reme[clone]);
        }

        /// <summary>
        /// Picks the text for lang if it is non-empty. Otherwise it scans the slots from index 0
        /// and returns the first non-empty one, or "" if all are empty. Example with words = {"",
        /// "Fehler"}: lang 1 returns "Fehler" directly; lang 0 finds slot 0 empty and the loop
        /// returns slot 1, also "Fehler". Throws IndexOutOfRangeException when lang is not below
        /// words.Length.
        /// </summary>
        private string getWord(int lang, string[] words)
        {
            if (words[lang].Length > 0)
            {
                return words[lang];
            }
            else
            {
                // Scans from slot 0, so the lowest-indexed non-empty text wins when the requested
                // language has none.
                for (int i = 0; i < words.Length; i++)
                {
                    if (words[i].Length > 0)
                    {
                        return words[i];
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Looks the key up in the given dictionary and falls back to the UNKNOWN_ERROR entry when
        /// it is absent, then resolves the language slot through getWord. Example: key 999 with
        /// lang 1 in the title dictionary gives "Fehler".
        /// </summary>
        private string getValOfKey(int key, Dictionary<int, string[]> dict)
        {
            if (dict.ContainsKey(key))
            {
                return getWord(lang, dict[key]);
            }
            else
            {
                return getWord(lang, dict[UNKNOWN_ERROR]);
            }
        }

        /// <summary>
        /// Returns the title for a code. Unknown codes give the fallback title rather than null or
        /// an exception.
        /// </summary>
        public string getName(int key)
        {
            return getValOfKey(key, name);
        }

        /// <summary>
        /// Returns the explanation text. The texts contain HTML fragments such as &lt;br&gt; and
        /// &amp;nbsp;, so the caller needs an HTML-capable view to display them as intended.
        /// </summary>
        public string getExplanation(int key)
        {
            return getValOfKey(key, expl);
        }

        /// <summary>
        /// Returns the remedy text, resolved the same way as the title and explanation, with the
        /// same HTML content.
        /// </summary>
        public string getRemedie(int key)
        {
            return getValOfKey(key, reme);
        }
    }
}
