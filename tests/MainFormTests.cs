/*
 * Drives the real main window end to end through AppHost against a simulated Bluetooth box and
 * checks what the user sees. Each fact opens its own AppHost in a using block, acts through
 * control names, and polls with AppHost.waitFor, because replies arrive asynchronously. Control
 * access goes through onUi or Invoke so it runs on the thread that owns the form. Faults are
 * injected through SimulatedBluetoothRadio.box, whose lineFault rewrites frames and whose
 * zeroCalFails makes calibration fail. SimulatedBluetoothRadio.openConnections is checked to show
 * that each stop path releases the connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using stubs;
using WgaApp.dialogs;
using WgaApp.structs;
using WgaApp.ui;
using Xunit;

namespace WgaTests
{
    /// <summary>
    /// Jobs 1-10: the main window as the program's start creates it, against the simulated box.
    /// </summary>
    public class MainFormTests
    {
        [Fact]
        public void WindowOpensInGermanAndRescales()
        {
            // A null box code starts the window unconfigured, so start stays disabled until a code
            // is stored.
            using (AppHost app = new AppHost(null)) {
                Assert.Equal("WGA 3.2 Abgasmessgerät", app.text("label1"));
                Assert.Equal("Starten", app.text("button_start_stop"));
                Assert.Equal("Nullgaskalibrierung", app.text("button_nullcal"));
                Assert.Equal("vol ppm", app.text("unit_hc"));
                Assert.False(app.enabled("button_start_stop"));
                // The picture box's background image is read on the UI thread and is expected to
                // be exactly 1 by 1 pixels.
                Image logo = app.onUi(() => ((PictureBox)app.control("pictureBox1")).BackgroundImage);
                Assert.Equal(new Size(1, 1), logo.Size);

                float font = app.onUi(() => app.control("label1").Font.SizeInPoints);
                int width = app.onUi(() => app.control("button_exit").Width);
                // Doubling the client area must scale fonts and widths by about two: a button 80
                // px wide must end between 158 and 162 px, and a 10 pt font between 19 and 21 pt.
                app.onUi(() => { app.form.ClientSize = new Size(app.form.ClientSize.Width * 2, app.form.ClientSize.Height * 2); return 0; });
                Assert.InRange(app.onUi(() => app.control("label1").Font.SizeInPoints), font * 1.9f, font * 2.1f);
                Assert.InRange(app.onUi(() => app.control("button_exit").Width), width * 2 - 2, width * 2 + 2);
            }
        }

        /// <summary>
        /// Waits until the Bluetooth input dialog is visible, checks its title and its first
        /// control's caption, types the text into its private edit_value field, and presses
        /// Controls[2] to confirm or Controls[3] to cancel. The work runs inside Invoke because the
        /// dialog's controls belong to its UI thread.
        /// </summary>
        private static void answerInputDialog(string text, bool ok)
        {
            InputDialog dlg = null;
            AppHost.waitFor(() => (dlg = AppHost.findForm<InputDialog>()) != null && dlg.Visible);
            dlg.Invoke(new MethodInvoker(() => {
                Assert.Equal("WGA 3.2 Bluetooth Einstellungen", dlg.Text);
                Assert.Equal("Boxcode", dlg.Controls[0].Text);
                ((TextBox)AppHost.field(dlg, "edit_value")).Text = text;
                ((Button)dlg.Controls[ok ? 2 : 3]).PerformClick();
            }));
        }

        /// <summary>
        /// A blank code confirmed with OK and a valid-looking code cancelled must both leave no
        /// connection.miniaucfg and keep start disabled. A padded code confirmed with OK is stored
        /// trimmed and is picked up by a second AppHost that reuses the same directory.
        /// </summary>
        [Fact]
        public void BoxCodeIsStoredTrimmedAndLoadedAtNextStart()
        {
            string dir;
            using (AppHost app = new AppHost(null)) {
                dir = app.dir;
                app.click("button_bluetooth");
                answerInputDialog("  ", true);
                // The next click only works once the previous dialog has closed, so the test waits
                // for it to disappear first.
                AppHost.waitFor(() => AppHost.findForm<InputDialog>() == null);
                app.click("button_bluetooth");
                answerInputDialog("001122334455", false);
                AppHost.waitFor(() => AppHost.findForm<InputDialog>() == null);
                Assert.False(File.Exists(Path.Combine(dir, "connection.miniaucfg")));
                Assert.False(app.enabled("button_start_stop"));

                app.click("button_bluetooth");
                answerInputDialog(" 0012f3306a51 ", true);
                MessageDialog msg = null;
                // Storing a code pops a confirmation message, and start becomes enabled only after
                // its button is pressed.
                AppHost.waitFor(() => (msg = AppHost.findForm<MessageDialog>()) != null && msg.Visible);
                msg.Invoke(new MethodInvoker(() => {
                    Assert.Equal("Bluetooth Modus aktiviert", msg.Controls[0].Text);
                    ((Button)msg.Controls[1]).PerformClick();
                }));
                AppHost.waitFor(() => app.enabled("button_start_stop"));
                Assert.Equal("0012f3306a51", File.ReadAllText(Path.Combine(dir, "connection.miniaucfg")).Trim());
            }
            // The second argument reuses the first run's directory, so this start reads the file
            // written above.
            using (AppHost app = new AppHost(null, dir)) {
                Assert.True(app.enabled("button_start_stop"));
            }
        }

        [Fact]
        public void MeasureShowsValuesAndStopClearsThem()
        {
            // 0012f3306a51 is the code the simulated box answers to in every fact that measures
            // successfully. 001122334455 is used where the start has to fail.
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.click("button_start_stop");
                AppHost.waitFor(() => app.text("edit_status").Contains("Messbank Starte"));
                Assert.Equal("---", app.text("edit_co"));
                // Values stay at "---" until the first reading arrives, so this wait gets up to
                // 10000 ms.
                AppHost.waitFor(() => app.text("edit_co") != "---", 10000);
                string co = app.text("edit_co");
                // CO and lambda must be formatted as one digit and three decimals, such as 0.123.
                // Temperature has one decimal and HC is an integer.
                Assert.Matches(@"^\d\.\d{3}$", co);
                Assert.Matches(@"^\d\.\d{3}$", app.text("edit_lambda"));
                Assert.Matches(@"^\d+\.\d$", app.text("edit_temp"));
                Assert.Matches(@"^\d+$", app.text("edit_hc"));
                Assert.Contains("Messung", app.text("edit_status"));
                // A second, different CO value shows that polling goes on after the first reading.
                AppHost.waitFor(() => app.text("edit_co") != co);
                Assert.Equal("Stoppen", app.text("button_start_stop"));
                Assert.False(app.enabled("button_bluetooth"));

                app.click("button_start_stop");
                AppHost.waitFor(() => app.text("edit_status") == "Messung gestoppt.");
                Assert.Equal("---", app.text("edit_co"));
                Assert.Equal("Starten", app.text("button_start_stop"));
                Assert.True(app.enabled("button_bluetooth"));
                // Stopping must close the radio connection as well as resetting the display and
                // the buttons.
                Assert.Equal(0, SimulatedBluetoothRadio.openConnections);
            }
        }

        [Fact]
        public void StartWithAbsentBoxFailsAndStaysUsable()
        {
            // With no box behind this code the start fails, and the window must come back to its
            // idle state with nullcal still disabled.
            using (AppHost app = new AppHost("001122334455")) {
                app.click("button_start_stop");
                AppHost.waitFor(() => app.text("edit_status") == "Messung konnte nicht gestartet werden.");
                Assert.True(app.enabled("button_start_stop"));
                Assert.Equal("Starten", app.text("button_start_stop"));
                Assert.True(app.enabled("button_bluetooth"));
                Assert.False(app.enabled("button_nullcal"));
            }
            using (AppHost app = new AppHost("0012f3306a51")) {
                // The box answers here, but XOR with 0x55 damages the last byte of every frame, so
                // a garbled reply must fail the start the same way and leave no open connection.
                SimulatedBluetoothRadio.box.lineFault = frame => { frame[frame.Length - 1] ^= 0x55; return frame; };
                app.click("button_start_stop");
                AppHost.waitFor(() => app.text("edit_status") == "Messung konnte nicht gestartet werden.");
                Assert.Equal(0, SimulatedBluetoothRadio.openConnections);
            }
        }

        [Fact]
        public void BoxThatStopsAnsweringEndsTheMeasurement()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                // one lost answer while polling
                app.startMeasuring();
                // Replacing every frame with an empty array means no answer arrives, so the
                // running measurement must stop by itself.
                SimulatedBluetoothRadio.box.lineFault = frame => new byte[0];
                AppHost.waitFor(() => app.text("edit_status") == "Messung gestoppt.");
                Assert.Equal("Starten", app.text("button_start_stop"));
                Assert.Equal("---", app.text("edit_co"));
                Assert.Equal(0, SimulatedBluetoothRadio.openConnections);

                // the stop command itself is not answered
                app.startMeasuring();
                // Sets the private continiousMeassurment_invalidate field to true by reflection
                // and waits a second. The lineFault set afterwards then drops the answer to the
                // stop command, and the stop must still complete.
                typeof(WgaApp.MainForm).GetField("continiousMeassurment_invalidate", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(app.form, true);
                System.Threading.Thread.Sleep(1000);
                SimulatedBluetoothRadio.box.lineFault = frame => new byte[0];
                app.click("button_start_stop");
                AppHost.waitFor(() => app.text("edit_status") == "Messung gestoppt.");
                Assert.Equal(0, SimulatedBluetoothRadio.openConnections);
                // Starting again afterwards shows that the unanswered stop left the window able to
                // measure.
                app.startMeasuring();
            }
        }

        [Fact]
        public void FreezeHoldsValuesUntilContinued()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                // After freezing, CO must not change for 1.5 s even though values change
                // continuously while measuring. After continuing, it must change again.
                app.click("button_freeze_unfreeze");
                AppHost.waitFor(() => app.text("edit_status").Contains("Werte eingefroren"));
                Assert.Equal("Fortsetzen", app.text("button_freeze_unfreeze"));
                string co = app.text("edit_co");
                System.Threading.Thread.Sleep(1500);
                Assert.Equal(co, app.text("edit_co"));
                app.click("button_freeze_unfreeze");
                AppHost.waitFor(() => !app.text("edit_status").Contains("Werte eingefroren"));
                Assert.Equal("Einfrieren", app.text("button_freeze_unfreeze"));
                AppHost.waitFor(() => app.text("edit_co") != co);
            }
        }

        /// <summary>
        /// Depth-first search for the first button with the given caption, in control order. A
        /// Button is checked directly and not searched inside, and any other control is searched
        /// recursively; null means no match anywhere below parent.
        /// </summary>
        private static Button findButton(Control parent, string text)
        {
            foreach (Control c in parent.Controls) {
                Button b = (c as Button) ?? findButton(c, text);
                if (b != null && b.Text == text) {
                    return b;
                }
            }
            return null;
        }

        /// <summary>
        /// Prints to the CUPS PDF printer (README) and reads the page back with pdftotext.
        /// </summary>
        [Fact]
        public void PrintPutsTheScreenValuesOnThePage()
        {
            // The PDF folder is deleted first so that readPdf can only find the page printed by
            // this run.
            string pdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            if (Directory.Exists(pdfDir)) {
                Directory.Delete(pdfDir, true);
            }
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                app.click("button_freeze_unfreeze");
                AppHost.waitFor(() => app.text("edit_status").Contains("Werte eingefroren"));
                // The values are read while frozen, so they must match the printed page exactly.
                string[] values = { app.text("edit_hc"), app.text("edit_co"), app.text("edit_co_corr2"), app.text("edit_co_corr4"),
                    app.text("edit_co2"), app.text("edit_o2"), app.text("edit_lambda"), app.text("edit_temp"), app.text("edit_pef") };
                app.click("button_print");
                Form dialog = null;
                // The print dialog is found as the first open form that is not the main window,
                // and its OK button is pressed on the dialog's thread.
                AppHost.waitFor(() => (dialog = Array.Find(openForms(), f => !(f is WgaApp.MainForm))) != null && dialog.Visible);
                dialog.Invoke(new MethodInvoker(() => findButton(dialog, "OK").PerformClick()));
                string[] lines = null;
                // Printing and converting can be slow, so the wait gets up to 60000 ms.
                AppHost.waitFor(() => (lines = readPdf(pdfDir)) != null, 60000);
                Assert.StartsWith("WGA 3.2 Abgasmess", lines[0]);
                // The expected layout after the title is nine labels, then the nine screen values
                // in the same order, then seven unit strings.
                Assert.Equal(new[] { "HC", "CO", "COkorr 2Takt", "COkorr 4Takt", "CO2", "O2", "LAMBDA", "TEMP", "PEF" }, lines.Skip(1).Take(9));
                Assert.Equal(values, lines.Skip(10).Take(9));
                Assert.Equal(new[] { "vol ppm", "vol %", "vol %", "vol %", "vol %", "vol %", "°C" }, lines.Skip(19).Take(7));
            }
        }

        /// <summary>
        /// The lines of the printed page, null until the printer has written it whole.
        /// </summary>
        private static string[] readPdf(string pdfDir)
        {
            // Returns null while no PDF exists yet, so the caller keeps polling.
            if (!Directory.Exists(pdfDir) || Directory.GetFiles(pdfDir, "*.pdf").Length == 0) {
                return null;
            }
            // pdftotext runs with -raw and writes the text to standard output ("-"). Only the
            // first PDF found in the folder is read.
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo("pdftotext", "-raw \"" + Directory.GetFiles(pdfDir, "*.pdf")[0] + "\" -");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(start);
            // Standard output is read to its end before WaitForExit, so the process cannot block
            // on a full output pipe.
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // Empty output is treated as a page not yet fully written and returns null, which
            // makes the caller poll again.
            return text.Length > 0 ? text.Split('\n') : null;
        }

        private static Form[] openForms()
        {
            // Copies the open forms into an array, so the result does not change while the caller
            // searches it.
            return Application.OpenForms.Cast<Form>().ToArray();
        }

        [Fact]
        public void ZeroCalibrationEndsOk()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                app.click("button_nullcal");
                // While calibration runs, the status shows the remaining time and start is
                // disabled. Both buttons come back enabled after it succeeds.
                AppHost.waitFor(() => app.text("edit_status") == "Nullgaskalibrierung - verbleibende Zeit");
                Assert.False(app.enabled("button_start_stop"));
                AppHost.waitFor(() => app.text("edit_status") == "Nullgaskalibrierung - Ok");
                AppHost.waitFor(() => app.enabled("button_start_stop") && app.enabled("button_nullcal"));
                Assert.False(app.visible("button_cancel"));
            }
        }

        [Fact]
        public void FailedZeroCalibrationWaitsForNextAndStopsMeasuring()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                // With zeroCalFails set, the box reports a failed zero calibration. The window
                // then shows error 1 and waits for Next, hiding Cancel.
                SimulatedBluetoothRadio.box.zeroCalFails = true;
                app.click("button_nullcal");
                AppHost.waitFor(() => app.visible("button_next"));
                // Reading InvokeRequired on the UI thread and getting false shows that button_next
                // belongs to the UI thread.
                Assert.False(app.onUi(() => app.control("button_next").InvokeRequired));
                Assert.Equal("Nullgaskalibrierung - Nullabgleich Fehler 1", app.text("edit_status"));
                Assert.False(app.visible("button_cancel"));
                // Pressing Next after a failure must stop the measurement, and the final
                // startMeasuring proves the window can still measure again.
                app.click("button_next");
                AppHost.waitFor(() => app.text("edit_status") == "Messung gestoppt.");
                AppHost.waitFor(() => app.enabled("button_start_stop"));
                Assert.Equal("Starten", app.text("button_start_stop"));
                app.startMeasuring();
            }
        }

        [Fact]
        public void HcResidueTestEndsOk()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                app.click("button_hctest");
                // The HC residue test must end with Ok and re-enable both start and the test
                // button.
                AppHost.waitFor(() => app.text("edit_status") == "HC-Rückstandstest - Ok");
                AppHost.waitFor(() => app.enabled("button_start_stop") && app.enabled("button_hctest"));
            }
        }

        [Fact]
        public void LeakTestWaitsForSealedProbeAndEndsOk()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                app.click("button_leaktest");
                // The leak test pauses with Next visible until the user confirms the sealed probe,
                // then asks for the probe to be opened before reporting Ok.
                AppHost.waitFor(() => app.visible("button_next"));
                Assert.False(app.onUi(() => app.control("button_next").InvokeRequired));
                Assert.Equal("Lecktest - Abgassonde abdichten", app.text("edit_status"));
                app.click("button_next");
                AppHost.waitFor(() => app.text("edit_status") == "Lecktest - Abgassonde öffnen");
                AppHost.waitFor(() => app.text("edit_status") == "Lecktest - Ok");
                AppHost.waitFor(() => app.enabled("button_leaktest") && !app.text("edit_status").Contains("Lecktest"));
            }
        }

        [Fact]
        public void CancelEndsARunningTest()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                app.click("button_hctest");
                // Cancel is visible only while a test runs. Pressing it must end the HC test and
                // the leak test, the latter even while it waits on Next.
                AppHost.waitFor(() => app.visible("button_cancel"));
                Assert.Equal("Abbrechen", app.text("button_cancel"));
                app.click("button_cancel");
                AppHost.waitFor(() => app.text("edit_status") == "HC-Rückstandstest - Abbrechen");
                AppHost.waitFor(() => !app.visible("button_cancel") && app.enabled("button_hctest"));

                app.click("button_leaktest");
                AppHost.waitFor(() => app.visible("button_next"));
                app.click("button_cancel");
                AppHost.waitFor(() => app.text("edit_status") == "Lecktest - Abbrechen");
                AppHost.waitFor(() => !app.visible("button_next") && app.enabled("button_leaktest"));
            }
        }

        [Fact]
        public void MessagesListTheBoxCodes()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                // The messages button is enabled only after a start. For this box the dialog's
                // private messages list is expected to hold exactly 540.
                Assert.False(app.enabled("button_messages"));
                app.click("button_start_stop");
                AppHost.waitFor(() => app.enabled("button_messages"));
                app.click("button_messages");
                WGA3ApplicationMessages dlg = null;
                AppHost.waitFor(() => (dlg = AppHost.findForm<WGA3ApplicationMessages>()) != null);
                Assert.Equal(new List<int> { 540 }, AppHost.field(dlg, "messages"));
                dlg.Invoke(new MethodInvoker(() => dlg.Close()));
            }
            // A dialog built directly with four codes and Localisation(1) is rendered by calling
            // its private buildHtml method through reflection.
            WGA3ApplicationMessages messages = new WGA3ApplicationMessages(new List<int> { 540, 602, 195, 600 }, new Localisation(1));
            string html = (string)typeof(WGA3ApplicationMessages).GetMethod("buildHtml", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(messages, null);
            Assert.Contains("<B>540</B>", html);
            Assert.Contains("Lecktest nicht bestanden", html);
            Assert.Contains("Lecktest erforderlich.", html);
            Assert.Contains("Abgasschlauch und Abgassonde auf Dichtheit", html);
            // 540 must sit in a cell with a red background and 602 in a cell with a yellow one.
            Assert.Contains("<TD bgcolor=\"#ff0000\"><FONT face=\"Arial\" size=8><B>540", html);
            Assert.Contains("<TD bgcolor=\"#ffff00\"><FONT face=\"Arial\" size=8><B>602", html);
            Assert.Contains("Prüfgas-Justierung bald erforderlich", html);
            // The listed code 195 has no asserted text of its own here, so only the strings
            // ERR_MB_LECK_ABLAUF and Verbindungsfehler are checked in the HTML.
            Assert.Contains("ERR_MB_LECK_ABLAUF", html);
            Assert.Contains("Verbindungsfehler", html);
        }

        [Fact]
        public void ExitStopsMeasuringAndEndsTheProgram()
        {
            using (AppHost app = new AppHost("0012f3306a51")) {
                app.startMeasuring();
                // Exactly one connection is open while measuring. Exit must close the window and
                // bring the count back to zero.
                Assert.Equal(1, SimulatedBluetoothRadio.openConnections);
                app.click("button_exit");
                AppHost.waitFor(() => app.closed());
                Assert.Equal(0, SimulatedBluetoothRadio.openConnections);
            }
        }
    }
}
