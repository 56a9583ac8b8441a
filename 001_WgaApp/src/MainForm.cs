/*
 * Drives a Windows Forms front end for a WGA3 device that reports gas values over a Bluetooth
 * serial link. Start opens the device and launches a worker thread that reads values about twice a
 * second and posts them to the UI thread for display, while Stop sets a flag, waits for that
 * thread and closes the link. Zero calibration, HC and leak tests each run on their own worker
 * thread; they set continiousMeassurment_invalidate so the poller stops reading, then talk to the
 * device through the shared wga3 field until they finish. Volatile flags carry stop, cancel and
 * confirmation signals between threads, and workers change controls only through Invoke or
 * MultiThreadedControlTools. At construction every control's geometry is recorded as fractions of
 * the client area and its key text is translated, so later resizes can rescale positions and
 * fonts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

using wga3;
using wga3.structs;
using wga3.structs.enums;
using wga3.structs.values;

using WgaApp.structs;
using WgaApp.dialogs;
using WgaApp.ui;

using win32tools.classes;

namespace WgaApp {
    /// <summary>
    /// All device state lives in this form, and the poller and test threads call wga3 without a
    /// lock, so the code relies on disabled buttons and the invalidate flag to keep device calls
    /// one at a time.
    /// </summary>
    public class MainForm : Form {

        /// <summary>
        /// Numeric formats for the value labels: F3 prints three decimals, so a CO reading of
        /// 0.12345 shows as 0.123, and F0 rounds HC to a whole number. The decimal separator
        /// follows the current culture.
        /// </summary>
        private const String format_x_xxx = "F3";
        private const String format_x_xx  = "F2";
        private const String format_x_x   = "F1";
        private const String format_x     = "F0";

        protected Localisation localiser;
        
        /// <summary>
        /// Device session: null before the first Start and after stopMeasurement, and assigned in
        /// startMeasurement.
        /// </summary>
        protected Wga3Hardware wga3;
        
        /// <summary>
        /// Codes from the last getMessageCodes call. Each displayed reading replaces it with a new
        /// list, and the messages window is handed the current one.
        /// </summary>
        protected List<int> messages;

        /// <summary>
        /// When freeze_value is set and freeze_data holds a snapshot, showMeasurementValues shows
        /// the snapshot instead of live readings, while the status line stays live.
        /// </summary>
        protected bool freeze_value;
        protected FreezedValues freeze_data;

        /// <summary>
        /// True between a successful startMeasurement and stopMeasurement; the Start/Stop button
        /// reads it to decide which of the two to run.
        /// </summary>
        protected bool start_value;

        /// <summary>
        /// Set by the polling thread while its loop runs and cleared when it exits; stopMeasurement
        /// spins on it.
        /// </summary>
        protected volatile bool continiousMeassurment_running;
        /// <summary>
        /// Set by stopMeasurement to end the polling loop. It stays set until the next loop starts,
        /// which makes late queued showMeasurementValues calls return early.
        /// </summary>
        protected volatile bool continiousMeassurment_stopped;

        /// <summary>
        /// Set by the test threads so the poller skips reading while they use the connection.
        /// </summary>
        protected volatile bool continiousMeassurment_invalidate;

        /// <summary>
        /// Set by the Cancel button. Test loops clear it after sending their stop command, and
        /// showing or hiding Cancel resets it too.
        /// </summary>
        protected bool cancel_detected;
        /// <summary>
        /// Set by the Next button handler; waitForUserConfirmation clears it before each wait.
        /// </summary>
        protected volatile bool userConfirmation;

        private readonly int language_id;

        /// <summary>
        /// Holds the Bluetooth address used to open the device; an empty address keeps Start
        /// disabled.
        /// </summary>
        protected WgaApp.structs.ConnectionProperties app_settings;

        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private PictureBox pictureBox1;
        private Label label1;
        private Button button_exit;
        private Button button_start_stop;
        private Button button_freeze_unfreeze;
        private Button button_print;
        private Button button_nullcal;
        private Button button_hctest;
        private Button button_leaktest;
        private Button button_bluetooth;
        private Button button_messages;
        private Label label_hc;
        private Label label_co;
        private Label label_co_corr2;
        private Label label_co_corr4;
        private Label label_co2;
        private Label label_o2;
        private Label label_lambda;
        private Label label_temp;
        private Label label_pef;
        private Panel panel3;
        private Panel panel4;
        private Panel panel5;
        private Panel panel6;
        private Panel panel7;
        private Panel panel8;
        private Panel panel9;
        private Panel panel10;
        private Panel panel11;
        private Label edit_hc;
        private Label unit_hc;
        private Label edit_co;
        private Label unit_co;
        private Label edit_co_corr2;
        private Label unit_co_corr2;
        private Label edit_co_corr4;
        private Label unit_co_corr4;
        private Label edit_co2;
        private Label unit_co2;
        private Label edit_o2;
        private Label unit_o2;
        private Label edit_lambda;
        private Label unit_lambda;
        private Label edit_temp;
        private Label unit_temp;
        private Label edit_pef;
        private Label unit_pef;
        private Panel statusPanel;
        private Button button_cancel;
        private Button button_next;
        private Label edit_status;
        private ToolTip toolTip1;

        /// <summary>
        /// Order matters here. InitializeComponent creates the controls and sets the 904x675 client
        /// size, tagControls then stores each control's geometry relative to that size, and
        /// translateUI replaces the key texts with translations. The Start button begins disabled
        /// until an address is configured.
        /// </summary>
        public MainForm(int langID) {
            language_id = langID;
            localiser = new Localisation(langID);
            messages = new List<int>();

            app_settings = new ConnectionProperties();
            
            freeze_value = false;
            freeze_data = null;
            start_value = false;
            cancel_detected = false;
            userConfirmation = false;

            InitializeComponent();

            tagControls(this);

            translateUI(this);
            
            // Attached only after tagging, because rescaleUI reads each control's Tag without
            // checking it.
            Resize += (object sender, EventArgs e) => {
                rescaleUI();
            };

            button_start_stop.Enabled = startConfigIsValid();
        }

        /// <summary>
        /// Depth-first: children are translated before the control itself. Each Text is treated as
        /// a localisation key, for example str_start on the Start button. A second call would pass
        /// already translated text back in as keys.
        /// </summary>
        public void translateUI(Control parent) {
            if(parent.HasChildren) {
                for(int i=0; i<parent.Controls.Count; i++) {
                    translateUI(parent.Controls[i]);
                }
            }

            if(null!=parent.Text) {
                parent.Text = localiser.getTranslation(parent.Text);
            }
        }

        /// <summary>
        /// Stores the position, size and font size of the control and all its descendants as
        /// fractions of the form's client area. Children keep coordinates relative to their own
        /// parent, but the divisor is always the form's size. Example: button_start_stop at x 580
        /// in a 904-wide client gets x = 0.6416, and label1's 30 pt font over height 675 gives
        /// 0.0444.
        /// </summary>
        public void tagControls(Control parent) {
            if(parent.HasChildren) {
                for(int i=0; i<parent.Controls.Count; i++) {
                    tagControls(parent.Controls[i]);
                }
            }

            OriginalSizeInfo info = new OriginalSizeInfo();
            info.x = ((double) parent.Location.X) / ClientSize.Width;
            info.y = ((double) parent.Location.Y) / ClientSize.Height;
            info.width = ((double) parent.Width) / ClientSize.Width;
            info.height = ((double) parent.Height) / ClientSize.Height;
            if(null!=parent.Font) {
                info.font = ((double) parent.Font.SizeInPoints) / ClientSize.Height;
                info.fontFamily = parent.Font.FontFamily;
            }
            parent.Tag = info;
        }

        /// <summary>
        /// Resize entry point: it rescales only the form's children, so the tag stored for the form
        /// itself is never applied.
        /// </summary>
        public void rescaleUI() {
            if(HasChildren) {
                for(int i=0; i<Controls.Count; i++) {
                    rescaleUI(Controls[i]);
                }
            }
        }

        /// <summary>
        /// Every control reached must carry an OriginalSizeInfo tag from tagControls, because the
        /// cast and its fields are used unchecked. Bounds are multiplied back against the current
        /// client size and truncated by the int cast; for example, x 0.6416 at width 1808 becomes
        /// 1160. Children are rescaled after their parent's bounds are set.
        /// </summary>
        public void rescaleUI(Control parent) {
            OriginalSizeInfo orig = (OriginalSizeInfo) parent.Tag;
            parent.SetBounds(
                (int) (orig.x * ClientSize.Width), (int) (orig.y * ClientSize.Height),
                (int) (orig.width * ClientSize.Width), (int) (orig.height * ClientSize.Height)
            );
            if(null!=parent.Font && ClientSize.Height>0) {
                // The font scales with client height only, so widening the window alone leaves
                // text size unchanged. Example: 20 pt at height 675 is stored as 0.0296 and
                // becomes 40 pt at height 1350. A minimized window has height 0 and keeps its fonts.
                parent.Font = new Font(orig.fontFamily, (float) (orig.font*ClientSize.Height));
            }
            if(parent.HasChildren) {
                for(int i=0; i<parent.Controls.Count; i++) {
                    rescaleUI(parent.Controls[i]);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. Any stale freeze is dropped first, and the Bluetooth button is
        /// locked so the address cannot change while connected. The link opens through a Bluetooth
        /// serial port to app_settings.mac_adr, and then the device is told to start measuring. An
        /// exception from opening or starting rolls everything back: the half-opened device is
        /// force-closed, the buttons return to the stopped state, and false tells
        /// Button_start_stopClick not to start the poller.
        /// </summary>
        protected bool startMeasurement() {
            freeze_value = false;
            updateFreezeButtonText();
            button_bluetooth.Enabled = false;
            try {
                wga3 = new Wga3Hardware(null);
                BluetoothSerialPortProvider spp = new BluetoothSerialPortProvider(app_settings.mac_adr, "WGA3");
                wga3.openWga3_Serial(spp);
                wga3.gasMeassurementControl(GasMeassurementCtrlValues.GAS_MEASSUREMENT_CTRL_START);
                button_start_stop.Text = localiser.getTranslation("str_stop");
                enableFunctionButtons();
                edit_status.Text = localiser.getTranslation("msg_starting_measurement_success");
                start_value = true;
                return true;
            } catch(Exception e) {
                Console.WriteLine(e);
                if(null!=wga3) {
                    wga3.forceCloseWga3(false);
                }
                button_start_stop.Text = localiser.getTranslation("str_start");
                button_bluetooth.Enabled = true;
                disableFunctionButtons();
                edit_status.Text = localiser.getTranslation("msg_starting_measurement_error");
                start_value = false;
                return false;
            }
        }
        
        /// <summary>
        /// Starts the poller on a new thread, which by default is a foreground thread and keeps the
        /// process alive. It ends only when continiousMeassurment_stopped is set or a read fails,
        /// so stopMeasurement has to run before exit.
        /// </summary>
        protected void startContinuousMeasurement() {
            Thread t = new Thread(new ThreadStart(startContinousMeasurement_inner));
            t.Start();
        }

        /// <summary>
        /// Runs on its own thread and polls the device about twice a second until
        /// continiousMeassurment_stopped is set. While continiousMeassurment_invalidate is set, the
        /// loop keeps sleeping but reads nothing, so the zero-cal, HC and leak tests own the device
        /// connection. Any exception ends the loop and hands stopMeasurement to the UI thread, and
        /// continiousMeassurment_running is cleared either way, so stopMeasurement's wait can finish.
        /// </summary>
        protected void startContinousMeasurement_inner() {
            // The flags are reset here on the worker, so an invalidate flag left by a test that
            // stopped the previous session does not block this one.
            continiousMeassurment_invalidate = false;
            continiousMeassurment_running = true;
            continiousMeassurment_stopped = false;
            while(!continiousMeassurment_stopped) {
                try {
                    if(!continiousMeassurment_invalidate) {
                        // One blocking read. The same values update the device error store, which
                        // getMessageCodes reads on the UI thread.
                        MeassuringValuesGas messwerte = wga3.getGasValues();
                        wga3.err.updateStatus(
                            messwerte.globalStatus,
                            messwerte.messStatus,
                            messwerte.errCodes);
                        
                        //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
                        // BeginInvoke: stopMeasurement may be waiting on the UI thread for this loop to end.
                        BeginInvoke(new MethodInvoker(() => showMeasurementValues(messwerte)));
                    }
                    //AND PAUSE SO THE MAIN-THREAD CAN DO STUFF....
                    Thread.Sleep(500);
                } catch(Exception e) {
                    // A failed read ends polling for good. stopMeasurement is queued rather than
                    // called because it must run on the UI thread and waits for this loop, which
                    // ends at the break below.
                    Console.WriteLine(e);
                    BeginInvoke(new MethodInvoker(() => stopMeasurement()));
                    break;
                }
            }
            continiousMeassurment_running = false;
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke and does nothing once the measurement has been
        /// stopped. Frozen data takes priority over live readings.
        /// Live readings are shown only when the device flags them valid; otherwise every value
        /// shows "---" except the engine temperature, which is still shown when it is in range.
        /// </summary>
        protected void showMeasurementValues(MeassuringValuesGas messwerte) {
            // Calls queued by BeginInvoke can run after stopMeasurement has cleared the labels;
            // this check keeps them from writing stale readings back.
            if(continiousMeassurment_stopped) {
                return;
            }
            GlobalStatusDetails global_status_word = new GlobalStatusDetails(messwerte.globalStatus);

            MeassuringStatusDetails meass_status_word = new MeassuringStatusDetails(messwerte.messStatus);

            // A freeze without a snapshot (freeze_data null) falls through to the live branches.
            if(freeze_value && null!=freeze_data) {
                edit_o2.Text = freeze_data.getO2().ToString(format_x_xx);
                edit_co2.Text = freeze_data.getCo2().ToString(format_x_xx);
                edit_co.Text = freeze_data.getCo().ToString(format_x_xxx);
                edit_co_corr2.Text = freeze_data.getCo_Corr2().ToString(format_x_xxx);
                edit_co_corr4.Text = freeze_data.getCo_Corr4().ToString(format_x_xxx);
                edit_hc.Text = freeze_data.getHc().ToString(format_x);
                double lambda = freeze_data.getLambda();
                // Lambda is shown only between 0.5 and 5.0 inclusive; for example, 1.0234 prints
                // 1.023 and 0.42 prints ---.
                if(lambda>=0.5 && lambda<=5.0) {
                    edit_lambda.Text = lambda.ToString(format_x_xxx);
                } else {
                    edit_lambda.Text = "---";
                }
                double temp = freeze_data.getMotTemp();
                // Engine temperature is shown with one decimal between -50 and 200 inclusive, so
                // 85.26 prints 85.3; any other value prints ---.
                if(temp>=-50.0 && temp<=200.0) {
                    edit_temp.Text = temp.ToString(format_x_x);
                } else {
                    edit_temp.Text = "---";
                }
                edit_pef.Text = freeze_data.getPEF().ToString(format_x_xxx);
            } else if(meass_status_word.MESS_STATUS_VALUES_VALID) {
                edit_o2.Text = messwerte.getO2().ToString(format_x_xx);
                edit_co2.Text = messwerte.getCo2().ToString(format_x_xx);
                edit_co.Text = messwerte.getCo().ToString(format_x_xxx);
                edit_co_corr2.Text = messwerte.getCo_Corr2().ToString(format_x_xxx);
                edit_co_corr4.Text = messwerte.getCo_Corr4().ToString(format_x_xxx);
                edit_hc.Text = messwerte.getHc().ToString(format_x);
                double lambda = messwerte.getLambda();
                if(lambda>=0.5 && lambda<=5.0) {
                    edit_lambda.Text = lambda.ToString(format_x_xxx);
                } else {
                    edit_lambda.Text = "---";
                }
                double temp = messwerte.getMotTemp();
                if(temp>=-50.0 && temp<=200.0) {
                    edit_temp.Text = temp.ToString(format_x_x);
                } else {
                    edit_temp.Text = "---";
                }
                edit_pef.Text = messwerte.getPEF().ToString(format_x_xxx);
            } else {
                edit_o2.Text = "---";
                edit_co2.Text = "---";
                edit_co.Text = "---";
                edit_co_corr2.Text = "---";
                edit_co_corr4.Text = "---";
                edit_hc.Text = "---";
                edit_lambda.Text = "---";
                double temp = messwerte.getMotTemp();
                if(temp>=-50.0 && temp<=200.0) {
                    edit_temp.Text = temp.ToString(format_x_x);
                } else {
                    edit_temp.Text = "---";
                }
                edit_pef.Text = "---";
            }

            // Each active flag appends a comma and its translated text. With rinse and warm-up
            // both running, this gives ", str_pumpon, str_bench str_starting" in translated form
            // before the first separator is cut.
            string temp_status = "";
            if(meass_status_word.MESS_STATUS_RINSE_RUNNING) {
                temp_status += ", " + localiser.getTranslation("str_pumpon");
            }
            if(meass_status_word.MESS_STATUS_HC_REST_RUNNING) {
                temp_status += ", " + localiser.getTranslation("str_hctest") + " " + localiser.getTranslation("str_running");
            }
            if(meass_status_word.MESS_STATUS_HC_REST_NOK) {
                temp_status += ", " + localiser.getTranslation("str_hctest") + " " + localiser.getTranslation("str_notok");
            }
            if(meass_status_word.MESS_STATUS_LEAKTEST_REQ) {
                temp_status += ", " + localiser.getTranslation("str_leaktest") + " " + localiser.getTranslation("str_required");
            }
            if(meass_status_word.MESS_STATUS_LEAKTEST_RUNNING) {
                temp_status += ", " + localiser.getTranslation("str_leaktest") + " " + localiser.getTranslation("str_running");
            }
            if(meass_status_word.MESS_STATUS_LEAKTEST_NOK) {
                temp_status += ", " + localiser.getTranslation("str_leaktest") + " " + localiser.getTranslation("str_notok");
            }
            if(meass_status_word.MESS_STATUS_WARMUP) {
                temp_status += ", " + localiser.getTranslation("str_bench") + " " + localiser.getTranslation("str_starting");
            }
            if(meass_status_word.MESS_STATUS_STARTED) {
                temp_status += ", " + localiser.getTranslation("str_measurment");
            }
            if(meass_status_word.MESS_STATUS_ZEROCAL_REQ) {
                temp_status += ", " + localiser.getTranslation("str_nullcal") + " " + localiser.getTranslation("str_required");
            }
            if(meass_status_word.MESS_STATUS_ZEROCAL_RUNNING) {
                temp_status += ", " + localiser.getTranslation("str_nullcal") + " " + localiser.getTranslation("str_running");
            }
            if(meass_status_word.MESS_STATUS_ZEROCAL_NOK) {
                temp_status += ", " + localiser.getTranslation("str_nullcal") + " " + localiser.getTranslation("str_notok");
            }
            if(meass_status_word.MESS_STATUS_O2_CHANGE_REQ) {
                temp_status += ", " + localiser.getTranslation("str_o2sensor") + " " + localiser.getTranslation("str_exchange") + " " + localiser.getTranslation("str_required");
            }
            if(meass_status_word.MESS_STATUS_PUMP_OFF) {
                temp_status += ", " + localiser.getTranslation("str_pumpoff");
            }
            // The frozen note depends on freeze_value alone.
            if(freeze_value) {
                temp_status += ", " + localiser.getTranslation("str_valuesfrozen");
            }
            // The list is rebuilt from the device error store on every displayed reading. The
            // Messages button follows it, which overrides the disable done in
            // enableFunctionButtonsI.
            messages = getMessageCodes();
            if(messages.Count>0) {
                button_messages.Enabled = true;
            } else {
                button_messages.Enabled = false;
            }
            // Substring(1) removes only the leading comma; the tooltip gets the untrimmed string.
            edit_status.Text = temp_status.Length>0 ? temp_status.Substring(1) : "";
            toolTip1.SetToolTip(edit_status, temp_status);
        }

        /// <summary>
        /// Runs on the UI thread: it is called from the Stop button and from form closing, and
        /// worker threads queue or invoke it after a failure. The steps run in order: the buttons
        /// are reset, any device freeze is released, the poller is told to stop and is waited for,
        /// and then measurement is stopped and the link closed. Waiting before the device calls
        /// keeps the poller from reading a connection that is being closed. Before any start, the
        /// wait ends at once and the device steps are skipped because wga3 is null.
        /// </summary>
        protected void stopMeasurement() {
            try {
                button_start_stop.Text = localiser.getTranslation("str_start");
                button_start_stop.Enabled = startConfigIsValid();
                button_bluetooth.Enabled = true;
                disableFunctionButtons();
                edit_status.Text = localiser.getTranslation("msg_stopping_measurement");

                if (freeze_value) {
                    if (null!=wga3) {
                        try {
                            wga3.freezeControl(FreezeCtrlValues.FREEZE_CTRL_STOP);
                        } catch(Exception e) {
                            Console.WriteLine(e);
                        }
                    }
                    freeze_value = false;
                }

                continiousMeassurment_stopped = true;
                // The UI thread blocks here. This cannot deadlock, because the poller posts with
                // BeginInvoke and never waits for the UI. The wait lasts up to one 500 ms sleep
                // plus any read in progress.
                while(continiousMeassurment_running) {
                    Thread.Sleep(250);
                }

                if(null!=wga3) {
                    // A box that no longer answers must not keep the connection open.
                    try {
                        wga3.gasMeassurementControl(GasMeassurementCtrlValues.GAS_MEASSUREMENT_CTRL_STOP);
                    } catch(Exception e) {
                        Console.WriteLine(e);
                    }
                    wga3.closeWga3();
                    // Cleared so the next start builds a new device object.
                    wga3 = null;
                }
                
                start_value = false;

                // Invoke runs the reset inline here, because this is already the UI thread.
                clearAllValues();
            
                edit_status.Text = localiser.getTranslation("msg_stopping_measurement_success");
            } catch(Exception e) {
                Console.WriteLine(e);
            }
        }

        /// <summary>
        /// The handler is attached only after the dialog returns OK, so cancelling prints nothing.
        /// The document is disposed on both paths.
        /// </summary>
        protected void printValues() {
            PrintDocument pd = new PrintDocument();
            PrintDialog printdlg = new PrintDialog();
            printdlg.AllowSomePages = false;
            printdlg.Document = pd;
            if(DialogResult.OK==printdlg.ShowDialog()) {
                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                pd.Print();
            }
            pd.Dispose();
        }

        /// <summary>
        /// Draws in millimetres: the title at 10 mm, then nine rows 10 mm apart. y is incremented
        /// before each row, so the first row lands at 55 mm and the last at 135 mm. Each row has
        /// its label at 10 mm, its value right-aligned at 145 mm (x1 - x2) and its unit starting at
        /// 150 mm. Values and units are copied from the on-screen labels, so the printout shows
        /// exactly what is displayed, including ---.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev) {
            float x0 =  10f;
            float x1 = 150f;
            float x2 =   5f;
            float delta = 10f;
            
            float y0 = 45f;
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;
            float y;
            
            // Sizes are given in millimetres and converted, because Font takes points; all three
            // fonts are disposed at the end of the page.
            Font boldFont = new Font("Arial", PrinterTool.mmToPoint(10), FontStyle.Bold);
            Font regularFont = new Font("Arial", PrinterTool.mmToPoint(10), FontStyle.Regular);
            Font titleFont = new Font("Arial", PrinterTool.mmToPoint(15), FontStyle.Bold);
            PrinterTool pt = new PrinterTool(ev.Graphics);
            pt.setFont(titleFont);
            pt.setBrush(Brushes.Black);
            // The label column passes keys together with localiser, while the value and unit
            // columns pass the on-screen text as it is.
            pt.drawString("str_title", localiser, x0, 10);
            y = y0;
            pt.setFont(boldFont);
            pt.drawString("str_hc", localiser, x0, y+=delta);
            pt.drawString("str_co", localiser, x0, y+=delta);
            pt.drawString("str_co_corr2", localiser, x0, y+=delta);
            pt.drawString("str_co_corr4", localiser, x0, y+=delta);
            pt.drawString("str_co2", localiser, x0, y+=delta);
            pt.drawString("str_o2", localiser, x0, y+=delta);
            pt.drawString("str_lambda", localiser, x0, y+=delta);
            pt.drawString("str_temp", localiser, x0, y+=delta);
            pt.drawString("str_pef", localiser, x0, y+=delta);

            y = y0;
            pt.setFont(regularFont);
            pt.drawStringRight(edit_hc.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_co.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_co_corr2.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_co_corr4.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_co2.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_o2.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_lambda.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_temp.Text, x1-x2, y+=delta);
            pt.drawStringRight(edit_pef.Text, x1-x2, y+=delta);
            
            y = y0;
            //write values with unit
            pt.drawString(unit_hc.Text, x1, y+=delta);
            pt.drawString(unit_co.Text, x1, y+=delta);
            pt.drawString(unit_co_corr2.Text, x1, y+=delta);
            pt.drawString(unit_co_corr4.Text, x1, y+=delta);
            pt.drawString(unit_co2.Text, x1, y+=delta);
            pt.drawString(unit_o2.Text, x1, y+=delta);
            pt.drawString(unit_lambda.Text, x1, y+=delta);
            pt.drawString(unit_temp.Text, x1, y+=delta);
            pt.drawString(unit_pef.Text, x1, y+=delta);
            boldFont.Dispose();
            regularFont.Dispose();
            titleFont.Dispose();
            
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Marshals the reset onto the UI thread with a blocking Invoke. Both workers and the UI
        /// thread can call it, and the labels are cleared before it returns.
        /// </summary>
        protected void clearAllValues() {
            Invoke(new MethodInvoker(() => clearAllValuesI()));
        }

        protected void clearAllValuesI() {
            edit_o2.Text = "---";
            edit_co2.Text = "---";
            edit_co.Text = "---";
            edit_co_corr2.Text = "---";
            edit_co_corr4.Text = "---";
            edit_hc.Text = "---";
            edit_lambda.Text = "---";
            
            edit_temp.Text = "---";
            edit_pef.Text = "---";
        }

        /// <summary>
        /// Runs on a test worker thread. It starts the calibration, shows Cancel, then polls the
        /// status about three times a second (1000/3 truncates to 333 ms). A pending cancel sends
        /// ZEROCAL_CTRL_STOP, and the device's next status reports the outcome. Flags are tested in
        /// the order OK, CANCELED, NOK, STARTED, so the first one set wins, and a status with none
        /// set just polls again. The method returns true after OK or cancel; on NOK it stops the
        /// device, waits for Next, stops the whole measurement and returns false.
        /// </summary>
        protected bool performNullCal() {
            ZeroCalStatus zcs = wga3.zeroCalControl(ZeroCalCtrlValues.ZEROCAL_CTRL_START);
            enableCancelButton();
            while(true) {
                Thread.Sleep((int)(1000.0/3.0));
                if(cancel_detected) {
                    cancel_detected = false;
                    wga3.zeroCalControl(ZeroCalCtrlValues.ZEROCAL_CTRL_STOP);
                }
                zcs = wga3.zeroCalControl(ZeroCalCtrlValues.ZEROCAL_CTRL_GET_STATUS);
                ZeroCalStatusDetails det = new ZeroCalStatusDetails(zcs.zerocalStatus);
                if(det.ZEROCAL_STATUS_OK) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_nullcal") + " - " + localiser.getTranslation("str_ok"));
                    // Keeps the result on screen for a second before the caller re-enables the
                    // buttons.
                    Thread.Sleep(1000);
                    break;
                } else if(det.ZEROCAL_STATUS_CANCELED) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_nullcal") + " - " + localiser.getTranslation("str_cancel"));
                    Thread.Sleep(1000);
                    break;
                } else if(det.ZEROCAL_STATUS_NOK) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_nullcal") + " - " + localiser.getTranslation("str_nullerror1"));
                    wga3.zeroCalControl(ZeroCalCtrlValues.ZEROCAL_CTRL_STOP);
                    // Cancel is hidden and its flag cleared first, so only Next can end the wait
                    // below.
                    DisableCancelButton();
                    //wait for user to confirm
                    waitForUserConfirmation();
                    // Invoke blocks until stopMeasurement has finished on the UI thread. The
                    // poller still checks its stop flag while invalidated, so the wait inside
                    // stopMeasurement ends. Returning false tells nullcalClick_inner not to
                    // re-enable buttons that stopMeasurement has just reset.
                    Invoke(new MethodInvoker(() => stopMeasurement()));
                    return false;
                } else if(det.ZEROCAL_STATUS_STARTED) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_nullcal") + " - " + localiser.getTranslation("str_remainingtime"));
                }
            }
            return true;
        }

        /// <summary>
        /// Uses the same polling scheme as performNullCal, for the HC test. OK or cancel returns
        /// true after a one-second message, and NOK stops the test, waits for Next, stops the
        /// measurement and returns false.
        /// </summary>
        protected bool performHCCal() {
            HcRestStatus zcs = wga3.hcRestControl(HcRestCtrlValues.HCREST_CTRL_START);
            enableCancelButton();
            while(true) {
                Thread.Sleep((int)(1000.0/3.0));
                if(cancel_detected) {
                    cancel_detected = false;
                    wga3.hcRestControl(HcRestCtrlValues.HCREST_CTRL_STOP);
                }
                zcs = wga3.hcRestControl(HcRestCtrlValues.HCREST_CTRL_GET_STATUS);
                HcRestStatusDetails det = new HcRestStatusDetails(zcs.hcrestStatus);
                if(det.HCREST_STATUS_OK) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_hctest") + " - " + localiser.getTranslation("str_ok"));
                    Thread.Sleep(1000);
                    break;
                } else if(det.HCREST_STATUS_CANCELED) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_hctest") + " - " + localiser.getTranslation("str_cancel"));
                    Thread.Sleep(1000);
                    break;
                } else if(det.HCREST_STATUS_NOK) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_hctest") + " - " + localiser.getTranslation("str_hcerror"));
                    wga3.hcRestControl(HcRestCtrlValues.HCREST_CTRL_STOP);
                    DisableCancelButton();
                    //wait for user to confirm
                    waitForUserConfirmation();
                    Invoke(new MethodInvoker(() => stopMeasurement()));
                    return false;
                } else if(det.HCREST_STATUS_STARTED) {
                    MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_hctest"));
                }
            }
            return true;
        }

        /// <summary>
        /// Start is allowed unless the stored address is exactly the empty string; the address is
        /// not checked further.
        /// </summary>
        protected bool startConfigIsValid() {
            if("".Equals(app_settings.mac_adr)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Close raises FormClosing, so onFormClose stops any measurement before Application.Exit
        /// ends the message loop.
        /// </summary>
        protected void shutdown() {
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Touches the button directly, so it must run on the UI thread.
        /// </summary>
        protected void updateFreezeButtonText() {
            if(freeze_value) {
                button_freeze_unfreeze.Text = localiser.getTranslation("str_unfreeze");
            } else {
                button_freeze_unfreeze.Text = localiser.getTranslation("str_freeze");
            }
        }
        protected void updateFreezeButtonText_unsafe() {
            if(freeze_value) {
                button_freeze_unfreeze.Text = localiser.getTranslation("str_unfreeze");
            } else {
                button_freeze_unfreeze.Text = localiser.getTranslation("str_freeze");
            }
        }

        protected void disableFunctionButtons() {
            Invoke(new MethodInvoker(() => disableFunctionButtonsI()));
        }

        protected void disableFunctionButtonsI() {
            button_freeze_unfreeze.Enabled = false;
            button_hctest.Enabled = false;
            button_nullcal.Enabled = false;
            button_leaktest.Enabled = false;
            button_print.Enabled = false;
            button_messages.Enabled = false;
        }

        protected void enableFunctionButtons() {
            Invoke(new MethodInvoker(() => enableFunctionButtonsI()));
        }

        /// <summary>
        /// Messages stays disabled here; showMeasurementValues enables it once the device reports
        /// codes.
        /// </summary>
        protected void enableFunctionButtonsI() {
            button_freeze_unfreeze.Enabled = true;
            button_hctest.Enabled = true;
            button_nullcal.Enabled = true;
            button_leaktest.Enabled = true;
            button_print.Enabled = true;
            button_messages.Enabled = false;
        }

        protected void enableCancelButton() {
            Invoke(new MethodInvoker(() => enableCancelButtonI()));
        }

        protected void DisableCancelButton() {
            Invoke(new MethodInvoker(() => DisableCancelButtonI()));
        }

        /// <summary>
        /// Showing or hiding Cancel also clears cancel_detected, so a click left over from an
        /// earlier test is not acted on.
        /// </summary>
        protected void enableCancelButtonI() {
            button_cancel.Visible = true;
            cancel_detected = false;
        }

        protected void DisableCancelButtonI() {
            button_cancel.Visible = false;
            cancel_detected = false;
        }

        /// <summary>
        /// Attached to button_next only for the duration of one wait.
        /// </summary>
        protected void waitForUserConfirmation_inner(object sender, EventArgs args) {
            userConfirmation = true;
        }
        
        /// <summary>
        /// Blocks the calling thread, checking every 5 ms, until button_next (or, while a test runs,
        /// button_cancel) is clicked. It must
        /// run on a worker thread; on the UI thread the click could never be processed. The handler
        /// is removed afterwards so repeated waits do not stack handlers.
        /// </summary>
        protected void waitForUserConfirmation() {
            // The flag is cleared before the handler is attached, so only a click during this wait
            // counts.
            userConfirmation = false;
            button_next.Click += waitForUserConfirmation_inner;
            Invoke(new MethodInvoker(() => button_next.Visible = true));
            // A visible Cancel, as during the leak test's plug step, also ends the wait, and
            // cancel_detected is left set for the caller.
            while(!userConfirmation && !cancel_detected) {
                Thread.Sleep(5);
            }
            Invoke(new MethodInvoker(() => button_next.Visible = false));
            button_next.Click -= waitForUserConfirmation_inner;
        }

        private static List<int> getAllMessages() {
            List<int> ret = new List<int>();
            foreach(int i in new int[]{0,541,540,530,542,522,543,45,110,146,149,150,151,152,153,154,155,156,157,158,161,162,164,166,195,600,168,35,601,602}) {
                ret.Add(i);
            }
            return ret;
        }

        /// <summary>
        /// Collects the codes listed in the messages window. From the errors, every code except 520
        /// and 524 is kept, since the listed cases and the default branch all add. From the
        /// warnings, only 35, 601 and 602 are kept. Errors come first, then warnings, each in store
        /// order. Example: errors {520, 45, 999} with warnings {35, 7} give [45, 999, 35]. It reads
        /// wga3, so it may only run while connected.
        /// </summary>
        protected List<int> getMessageCodes() {
            List<int> ret = new List<int>();
            foreach(int error_code in wga3.err.getErrors()) {
                switch(error_code) {
                    case 520:
                    case 524:
                        break;
                    case 522:
                    case 530:
                    case 540:
                    case 541:
                    case 542:
                    case 543:
                        ret.Add(error_code);
                        break;
                    case 45:
                    case 110:
                    case 146:
                    case 149:
                    case 150:
                    case 151:
                    case 152:
                    case 153:
                    case 154:
                    case 155:
                    case 156:
                    case 157:
                    case 158:
                    case 161:
                    case 162:
                    case 164:
                    case 166:
                    case 195:
                    case 600:
                    case 168:
                        ret.Add(error_code);
                        break;
                    default:
                        ret.Add(error_code);
                        break;
                }
            }
            foreach(int error_code in wga3.err.getWarnings()) {
                switch(error_code) {
                    case 35:
                    case 601:
                    case 602:
                        ret.Add(error_code);
                        break;
                }
            }
            return ret;
        }
        
        /// <summary>
        /// start_value picks the action, and the poller starts only when startMeasurement reports
        /// success.
        /// </summary>
        private void Button_start_stopClick(object sender, EventArgs e) {
            if(!button_start_stop.Enabled) {
                return;
            }
            if(!start_value) {
                edit_status.Text = localiser.getTranslation("msg_starting_measurement");
                if(startMeasurement()) {
                    startContinuousMeasurement();
                }
            } else {
                stopMeasurement();
            }
        }

        /// <summary>
        /// Freezing takes one snapshot from the device right after FREEZE_CTRL_START.
        /// showMeasurementValues redraws that snapshot on each reading while the status stays live.
        /// Unfreezing drops the snapshot, so live values return with the next reading.
        /// </summary>
        private void Button_freeze_unfreezeClick(object sender, EventArgs e) {
            if(!button_freeze_unfreeze.Enabled) {
                return;
            }
            freeze_value = !freeze_value;
            try {
                if(freeze_value) {
                    wga3.freezeControl(FreezeCtrlValues.FREEZE_CTRL_START);
                    freeze_data = wga3.getFreezedValues();
                } else {
                    wga3.freezeControl(FreezeCtrlValues.FREEZE_CTRL_STOP);
                    freeze_data = null;
                }
                updateFreezeButtonText();
            } catch(Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        private void Button_printClick(object sender, EventArgs e) {
            if(!button_print.Enabled) {
                return;
            }
            printValues();
        }

        /// <summary>
        /// The test runs on its own thread because it blocks for seconds and waits for button
        /// clicks that the UI thread must process.
        /// </summary>
        private void Button_nullcalClick(object sender, EventArgs e) {
            if(!button_nullcal.Enabled) {
                return;
            }
            Thread t = new Thread(new ThreadStart(nullcalClick_inner));
            t.Start();
        }
        
        /// <summary>
        /// Buttons are locked and the poller paused before the device is touched. The one-second
        /// sleep spans a full 500 ms polling cycle, so a read already under way finishes before the
        /// calibration uses the link. On success or an exception the poller resumes and the buttons
        /// return. When performNullCal returns false, the early return keeps the state
        /// stopMeasurement has set, and the next poller start clears the invalidate flag.
        /// </summary>
        private void nullcalClick_inner() {
            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
            disableFunctionButtons();
            MultiThreadedControlTools.setEnabled(button_start_stop, false);
            continiousMeassurment_invalidate = true;
            try {
                Thread.Sleep(1000);
                clearAllValues();
                if(! performNullCal()) {
                    return;
                }
            } catch(Exception e) {
                Console.WriteLine(e);
            }
            DisableCancelButton();
            continiousMeassurment_invalidate = false;
            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
            MultiThreadedControlTools.setEnabled(button_start_stop, true);
            enableFunctionButtons();
        }

        private void Button_hctestClick(object sender, EventArgs e) {
            if(!button_hctest.Enabled) {
                return;
            }
            Thread t = new Thread(new ThreadStart(hctestClick_inner));
            t.Start();
        }
        
        /// <summary>
        /// Follows the same sequence and rules as nullcalClick_inner, running performHCCal.
        /// </summary>
        private void hctestClick_inner() {
            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
            disableFunctionButtons();
            MultiThreadedControlTools.setEnabled(button_start_stop, false);
            continiousMeassurment_invalidate = true;
            try {
                Thread.Sleep(1000);
                clearAllValues();
                if(! performHCCal()) {
                    return;
                }
            } catch(Exception e) {
                Console.WriteLine(e);
            }
            DisableCancelButton();
            continiousMeassurment_invalidate = false;
            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
            MultiThreadedControlTools.setEnabled(button_start_stop, true);
            enableFunctionButtons();
        }

        private void Button_leaktestClick(object sender, EventArgs e) {
            if(!button_leaktest.Enabled) {
                return;
            }
            Thread t = new Thread(new ThreadStart(leaktestClick_inner));
            t.Start();
        }
        
        /// <summary>
        /// Runs the leak test inline, with the same pause, cancel handling and 333 ms polling as
        /// the other tests. Unlike them, a failed test only shows its message and leaves the
        /// measurement running. The test may also stop midway for the user to close the plug and
        /// press Next before the device is told to continue.
        /// </summary>
        private void leaktestClick_inner() {
            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
            disableFunctionButtons();
            MultiThreadedControlTools.setEnabled(button_start_stop, false);
            continiousMeassurment_invalidate = true;
            try {
                Thread.Sleep(1000);
                clearAllValues();
                LeaktestStatus ls = wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_START);
                enableCancelButton();
                while(true) {
                    Thread.Sleep((int)(1000.0/3.0));
                    if(cancel_detected) {
                        cancel_detected = false;
                        wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_STOP);
                    }
                    ls = wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_GET_STATUS);
                    LeaktestStatusDetails det = new LeaktestStatusDetails(ls.leaktestStatus);
                    // Once ENDED is set the loop always exits. CANCELED and OK pause for one
                    // second first, while NOK breaks at once, so its message stays until the next
                    // displayed reading overwrites it.
                    if(det.LEAKTEST_STATUS_ENDED) {
                        if(det.LEAKTEST_STATUS_CANCELED) {
                            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
                            MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_leaktest") + " - " + localiser.getTranslation("str_cancel"));
                            Thread.Sleep(1000);
                            break;
                        } else if(det.LEAKTEST_STATUS_NOK) {
                            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
                            MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_leaktest") + " - " + localiser.getTranslation("str_leaktesterror1"));
                        }
                        if(det.LEAKTEST_STATUS_OK) {
                            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
                            MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_leaktest") + " - " + localiser.getTranslation("str_ok"));
                            Thread.Sleep(1000);
                            break;
                        }
                        break;
                    }
                    if(det.LEAKTEST_STATUS_STARTED) {
                        // The worker blocks until Next or Cancel is clicked, then CONTINUE lets
                        // the device go on. If Cancel ended the wait, cancel_detected is still
                        // set, so the next pass sends LEAKTEST_CTRL_STOP.
                        if(det.LEAKTEST_STATUS_CLOSE_PLUG) {
                            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
                            MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_leaktest") + " - " + localiser.getTranslation("str_closepneumatic"));
                            //wait for user to confirm
                            waitForUserConfirmation();
                            wga3.leaktestControl(LeaktestCtrlValues.LEAKTEST_CTRL_CONTINUE);
                        } else if(det.LEAKTEST_STATUS_OPEN_PLUG) {
                            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
                            MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_leaktest") + " - " + localiser.getTranslation("str_openpneumatic"));
                        } else {
                            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
                            MultiThreadedControlTools.setText(edit_status, localiser.getTranslation("str_leaktest") + " - " + localiser.getTranslation("str_running"));
                        }
                    }
                }
            } catch(Exception e) {
                Console.WriteLine(e);
            }
            // There is no return inside the try, so this cleanup runs on every path, including
            // exceptions, and the poller always resumes after a leak test.
            DisableCancelButton();
            continiousMeassurment_invalidate = false;
            //switch from main thread to subthread and unsafe/non-sync calls to safe/sync-calls
            enableFunctionButtons();
            MultiThreadedControlTools.setEnabled(button_start_stop, true);
        }

        /// <summary>
        /// A dialog failure is swallowed and leaves val null, so the address stays unchanged, and a
        /// blank or whitespace-only entry is ignored as well. A new address stays in memory even if
        /// writing it fails, so it is used for this session. Start is then re-enabled according to
        /// the result.
        /// </summary>
        private void Button_bluetoothClick(object sender, EventArgs e) {
            if(!button_bluetooth.Enabled) {
                return;
            }
            bool restart = false;

            string val = null;
            try {
                val = InputDialog.create(localiser.getTranslation("str_settings_bt"), localiser.getTranslation("str_mac_adr"), app_settings.mac_adr, localiser);
            } catch(Exception) {
            }
            if(null!=val) {
                val = val.Trim();
                if(val.Length>0) {
                    app_settings.mac_adr = val;
                    restart = true;
                }
            }

            if(restart) {
                MessageDialog.create("str_switch_bluetooth", localiser);
                try {
                    app_settings.write();
                } catch(Exception ext) {
                    Console.WriteLine(ext);
                }
            }
            button_start_stop.Enabled = startConfigIsValid();
        }
        
        /// <summary>
        /// Opens a non-modal window with the list from the last reading. Later readings assign a
        /// new list to messages instead of changing this one.
        /// </summary>
        private void Button_messagesClick(object sender, EventArgs e) {
            if(!button_messages.Enabled) {
                return;
            }
            WGA3ApplicationMessages waa = new WGA3ApplicationMessages(messages, localiser);
            waa.Show();
        }

        /// <summary>
        /// Only raises the flag; the test loop or waitForUserConfirmation polling it does the
        /// stopping.
        /// </summary>
        private void Button_cancelClick(object sender, EventArgs e) {
            cancel_detected = true;
        }

        private void Button_exitClick(object sender, EventArgs e) {
            shutdown();
        }

        /// <summary>
        /// Every close path, including Exit, stops the measurement first, so the poller thread ends
        /// and any open device link is closed.
        /// </summary>
        private void onFormClose(object sender, FormClosingEventArgs e) {
            stopMeasurement();
        }

        /// <summary>
        /// Disposes only the designer components; the device link is handled by onFormClose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout at a 904x675 client size, which is the reference size
        /// tagControls measures against. Texts are localisation keys that translateUI replaces;
        /// unit_lambda, unit_pef and edit_status start empty. AutoScaleMode.None leaves all scaling
        /// to rescaleUI. button_next gets no handler here, since waitForUserConfirmation attaches
        /// one per wait, and the function buttons start disabled until a measurement runs.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.panel2 = new Panel();
            this.button_exit = new Button();
            this.button_start_stop = new Button();
            this.button_freeze_unfreeze = new Button();
            this.button_print = new Button();
            this.button_nullcal = new Button();
            this.button_hctest = new Button();
            this.button_leaktest = new Button();
            this.button_bluetooth = new Button();
            this.button_messages = new Button();
            this.label_hc = new Label();
            this.label_co = new Label();
            this.label_co_corr2 = new Label();
            this.label_co_corr4 = new Label();
            this.label_co2 = new Label();
            this.label_o2 = new Label();
            this.label_lambda = new Label();
            this.label_temp = new Label();
            this.label_pef = new Label();
            this.panel3 = new Panel();
            this.edit_hc = new Label();
            this.unit_hc = new Label();
            this.panel4 = new Panel();
            this.edit_co = new Label();
            this.unit_co = new Label();
            this.panel5 = new Panel();
            this.edit_co_corr2 = new Label();
            this.unit_co_corr2 = new Label();
            this.panel6 = new Panel();
            this.edit_co_corr4 = new Label();
            this.unit_co_corr4 = new Label();
            this.panel7 = new Panel();
            this.edit_co2 = new Label();
            this.unit_co2 = new Label();
            this.panel8 = new Panel();
            this.edit_o2 = new Label();
            this.unit_o2 = new Label();
            this.panel9 = new Panel();
            this.edit_lambda = new Label();
            this.unit_lambda = new Label();
            this.panel10 = new Panel();
            this.edit_temp = new Label();
            this.unit_temp = new Label();
            this.panel11 = new Panel();
            this.edit_pef = new Label();
            this.unit_pef = new Label();
            this.statusPanel = new Panel();
            this.button_cancel = new Button();
            this.button_next = new Button();
            this.edit_status = new Label();
            this.toolTip1 = new ToolTip(this.components);
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.statusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.FromArgb(100, 100, 100);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(935, 105);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.BackColor = Color.Transparent;
            this.pictureBox1.BackgroundImage = ((Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.InitialImage = ((Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new Point(766, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(126, 86);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Font = new Font("Arial", 30F, FontStyle.Bold);
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(534, 71);
            this.label1.TabIndex = 0;
            this.label1.Text = "str_title";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel2
            // 
            this.panel2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel2.BackColor = Color.FromArgb(100, 100, 100);
            this.panel2.Controls.Add(this.button_exit);
            this.panel2.Location = new Point(0, 629);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(906, 49);
            this.panel2.TabIndex = 1;
            // 
            // button_exit
            // 
            this.button_exit.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button_exit.Font = new Font("Arial", 20F);
            this.button_exit.Location = new Point(580, 3);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new Size(316, 40);
            this.button_exit.TabIndex = 10;
            this.button_exit.Text = "str_exit";
            this.button_exit.UseVisualStyleBackColor = true;
            this.button_exit.Click += new EventHandler(this.Button_exitClick);
            // 
            // button_start_stop
            // 
            this.button_start_stop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_start_stop.Font = new Font("Arial", 20F);
            this.button_start_stop.Location = new Point(580, 111);
            this.button_start_stop.Name = "button_start_stop";
            this.button_start_stop.Size = new Size(316, 40);
            this.button_start_stop.TabIndex = 2;
            this.button_start_stop.Text = "str_start";
            this.button_start_stop.TextAlign = ContentAlignment.MiddleLeft;
            this.button_start_stop.UseVisualStyleBackColor = true;
            this.button_start_stop.Click += new EventHandler(this.Button_start_stopClick);
            // 
            // button_freeze_unfreeze
            // 
            this.button_freeze_unfreeze.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_freeze_unfreeze.Enabled = false;
            this.button_freeze_unfreeze.Font = new Font("Arial", 20F);
            this.button_freeze_unfreeze.Location = new Point(580, 157);
            this.button_freeze_unfreeze.Name = "button_freeze_unfreeze";
            this.button_freeze_unfreeze.Size = new Size(316, 40);
            this.button_freeze_unfreeze.TabIndex = 3;
            this.button_freeze_unfreeze.Text = "str_freeze";
            this.button_freeze_unfreeze.TextAlign = ContentAlignment.MiddleLeft;
            this.button_freeze_unfreeze.UseVisualStyleBackColor = true;
            this.button_freeze_unfreeze.Click += new EventHandler(this.Button_freeze_unfreezeClick);
            // 
            // button_print
            // 
            this.button_print.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_print.Enabled = false;
            this.button_print.Font = new Font("Arial", 20F);
            this.button_print.Location = new Point(580, 203);
            this.button_print.Name = "button_print";
            this.button_print.Size = new Size(316, 40);
            this.button_print.TabIndex = 4;
            this.button_print.Text = "str_print";
            this.button_print.TextAlign = ContentAlignment.MiddleLeft;
            this.button_print.UseVisualStyleBackColor = true;
            this.button_print.Click += new EventHandler(this.Button_printClick);
            // 
            // button_nullcal
            // 
            this.button_nullcal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_nullcal.Enabled = false;
            this.button_nullcal.Font = new Font("Arial", 20F);
            this.button_nullcal.Location = new Point(580, 249);
            this.button_nullcal.Name = "button_nullcal";
            this.button_nullcal.Size = new Size(316, 40);
            this.button_nullcal.TabIndex = 5;
            this.button_nullcal.Text = "str_nullcal";
            this.button_nullcal.TextAlign = ContentAlignment.MiddleLeft;
            this.button_nullcal.UseVisualStyleBackColor = true;
            this.button_nullcal.Click += new EventHandler(this.Button_nullcalClick);
            // 
            // button_hctest
            // 
            this.button_hctest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_hctest.Enabled = false;
            this.button_hctest.Font = new Font("Arial", 20F);
            this.button_hctest.Location = new Point(580, 295);
            this.button_hctest.Name = "button_hctest";
            this.button_hctest.Size = new Size(316, 40);
            this.button_hctest.TabIndex = 6;
            this.button_hctest.Text = "str_hctest";
            this.button_hctest.TextAlign = ContentAlignment.MiddleLeft;
            this.button_hctest.UseVisualStyleBackColor = true;
            this.button_hctest.Click += new EventHandler(this.Button_hctestClick);
            // 
            // button_leaktest
            // 
            this.button_leaktest.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_leaktest.Enabled = false;
            this.button_leaktest.Font = new Font("Arial", 20F);
            this.button_leaktest.Location = new Point(580, 341);
            this.button_leaktest.Name = "button_leaktest";
            this.button_leaktest.Size = new Size(316, 40);
            this.button_leaktest.TabIndex = 7;
            this.button_leaktest.Text = "str_leaktest";
            this.button_leaktest.TextAlign = ContentAlignment.MiddleLeft;
            this.button_leaktest.UseVisualStyleBackColor = true;
            this.button_leaktest.Click += new EventHandler(this.Button_leaktestClick);
            // 
            // button_bluetooth
            // 
            this.button_bluetooth.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_bluetooth.Font = new Font("Arial", 20F);
            this.button_bluetooth.Location = new Point(580, 387);
            this.button_bluetooth.Name = "button_bluetooth";
            this.button_bluetooth.Size = new Size(316, 40);
            this.button_bluetooth.TabIndex = 8;
            this.button_bluetooth.Text = "str_bluetooth";
            this.button_bluetooth.TextAlign = ContentAlignment.MiddleLeft;
            this.button_bluetooth.UseVisualStyleBackColor = true;
            this.button_bluetooth.Click += new EventHandler(this.Button_bluetoothClick);
            // 
            // button_messages
            // 
            this.button_messages.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button_messages.Enabled = false;
            this.button_messages.Font = new Font("Arial", 20F);
            this.button_messages.Location = new Point(580, 433);
            this.button_messages.Name = "button_messages";
            this.button_messages.Size = new Size(316, 40);
            this.button_messages.TabIndex = 9;
            this.button_messages.Text = "str_messages";
            this.button_messages.TextAlign = ContentAlignment.MiddleLeft;
            this.button_messages.UseVisualStyleBackColor = true;
            this.button_messages.Click += new EventHandler(this.Button_messagesClick);
            // 
            // label_hc
            // 
            this.label_hc.Font = new Font("Arial", 20F);
            this.label_hc.Location = new Point(12, 111);
            this.label_hc.Name = "label_hc";
            this.label_hc.Size = new Size(209, 40);
            this.label_hc.TabIndex = 10;
            this.label_hc.Text = "str_hc";
            this.label_hc.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_co
            // 
            this.label_co.Font = new Font("Arial", 20F);
            this.label_co.Location = new Point(12, 157);
            this.label_co.Name = "label_co";
            this.label_co.Size = new Size(209, 40);
            this.label_co.TabIndex = 11;
            this.label_co.Text = "str_co";
            this.label_co.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_co_corr2
            // 
            this.label_co_corr2.Font = new Font("Arial", 20F);
            this.label_co_corr2.Location = new Point(12, 203);
            this.label_co_corr2.Name = "label_co_corr2";
            this.label_co_corr2.Size = new Size(209, 40);
            this.label_co_corr2.TabIndex = 12;
            this.label_co_corr2.Text = "str_co_corr2";
            this.label_co_corr2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_co_corr4
            // 
            this.label_co_corr4.Font = new Font("Arial", 20F);
            this.label_co_corr4.Location = new Point(12, 249);
            this.label_co_corr4.Name = "label_co_corr4";
            this.label_co_corr4.Size = new Size(209, 40);
            this.label_co_corr4.TabIndex = 13;
            this.label_co_corr4.Text = "str_co_corr4";
            this.label_co_corr4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_co2
            // 
            this.label_co2.Font = new Font("Arial", 20F);
            this.label_co2.Location = new Point(12, 295);
            this.label_co2.Name = "label_co2";
            this.label_co2.Size = new Size(209, 40);
            this.label_co2.TabIndex = 14;
            this.label_co2.Text = "str_co2";
            this.label_co2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_o2
            // 
            this.label_o2.Font = new Font("Arial", 20F);
            this.label_o2.Location = new Point(12, 341);
            this.label_o2.Name = "label_o2";
            this.label_o2.Size = new Size(209, 40);
            this.label_o2.TabIndex = 15;
            this.label_o2.Text = "str_o2";
            this.label_o2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_lambda
            // 
            this.label_lambda.Font = new Font("Arial", 20F);
            this.label_lambda.Location = new Point(12, 387);
            this.label_lambda.Name = "label_lambda";
            this.label_lambda.Size = new Size(209, 40);
            this.label_lambda.TabIndex = 16;
            this.label_lambda.Text = "str_lambda";
            this.label_lambda.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_temp
            // 
            this.label_temp.Font = new Font("Arial", 20F);
            this.label_temp.Location = new Point(12, 433);
            this.label_temp.Name = "label_temp";
            this.label_temp.Size = new Size(209, 40);
            this.label_temp.TabIndex = 17;
            this.label_temp.Text = "str_temp";
            this.label_temp.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label_pef
            // 
            this.label_pef.Font = new Font("Arial", 20F);
            this.label_pef.Location = new Point(12, 478);
            this.label_pef.Name = "label_pef";
            this.label_pef.Size = new Size(209, 40);
            this.label_pef.TabIndex = 18;
            this.label_pef.Text = "str_pef";
            this.label_pef.TextAlign = ContentAlignment.MiddleRight;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.edit_hc);
            this.panel3.Controls.Add(this.unit_hc);
            this.panel3.Location = new Point(227, 111);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(344, 40);
            this.panel3.TabIndex = 19;
            // 
            // edit_hc
            // 
            this.edit_hc.Font = new Font("Arial", 20F);
            this.edit_hc.Location = new Point(3, 2);
            this.edit_hc.Name = "edit_hc";
            this.edit_hc.Size = new Size(160, 36);
            this.edit_hc.TabIndex = 1;
            this.edit_hc.Text = "---";
            this.edit_hc.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_hc
            // 
            this.unit_hc.Font = new Font("Arial", 20F);
            this.unit_hc.Location = new Point(169, 2);
            this.unit_hc.Name = "unit_hc";
            this.unit_hc.Size = new Size(160, 36);
            this.unit_hc.TabIndex = 0;
            this.unit_hc.Text = "str_volppm";
            this.unit_hc.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.White;
            this.panel4.Controls.Add(this.edit_co);
            this.panel4.Controls.Add(this.unit_co);
            this.panel4.Location = new Point(227, 157);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(344, 40);
            this.panel4.TabIndex = 20;
            // 
            // edit_co
            // 
            this.edit_co.Font = new Font("Arial", 20F);
            this.edit_co.Location = new Point(3, 2);
            this.edit_co.Name = "edit_co";
            this.edit_co.Size = new Size(160, 36);
            this.edit_co.TabIndex = 1;
            this.edit_co.Text = "---";
            this.edit_co.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_co
            // 
            this.unit_co.Font = new Font("Arial", 20F);
            this.unit_co.Location = new Point(169, 2);
            this.unit_co.Name = "unit_co";
            this.unit_co.Size = new Size(160, 36);
            this.unit_co.TabIndex = 0;
            this.unit_co.Text = "str_volpercent";
            this.unit_co.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.White;
            this.panel5.Controls.Add(this.edit_co_corr2);
            this.panel5.Controls.Add(this.unit_co_corr2);
            this.panel5.Location = new Point(227, 203);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(344, 40);
            this.panel5.TabIndex = 20;
            // 
            // edit_co_corr2
            // 
            this.edit_co_corr2.Font = new Font("Arial", 20F);
            this.edit_co_corr2.Location = new Point(3, 2);
            this.edit_co_corr2.Name = "edit_co_corr2";
            this.edit_co_corr2.Size = new Size(160, 36);
            this.edit_co_corr2.TabIndex = 1;
            this.edit_co_corr2.Text = "---";
            this.edit_co_corr2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_co_corr2
            // 
            this.unit_co_corr2.Font = new Font("Arial", 20F);
            this.unit_co_corr2.Location = new Point(169, 2);
            this.unit_co_corr2.Name = "unit_co_corr2";
            this.unit_co_corr2.Size = new Size(160, 36);
            this.unit_co_corr2.TabIndex = 0;
            this.unit_co_corr2.Text = "str_volpercent";
            this.unit_co_corr2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel6
            // 
            this.panel6.BackColor = Color.White;
            this.panel6.Controls.Add(this.edit_co_corr4);
            this.panel6.Controls.Add(this.unit_co_corr4);
            this.panel6.Location = new Point(227, 249);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(344, 40);
            this.panel6.TabIndex = 20;
            // 
            // edit_co_corr4
            // 
            this.edit_co_corr4.Font = new Font("Arial", 20F);
            this.edit_co_corr4.Location = new Point(3, 2);
            this.edit_co_corr4.Name = "edit_co_corr4";
            this.edit_co_corr4.Size = new Size(160, 36);
            this.edit_co_corr4.TabIndex = 1;
            this.edit_co_corr4.Text = "---";
            this.edit_co_corr4.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_co_corr4
            // 
            this.unit_co_corr4.Font = new Font("Arial", 20F);
            this.unit_co_corr4.Location = new Point(169, 2);
            this.unit_co_corr4.Name = "unit_co_corr4";
            this.unit_co_corr4.Size = new Size(160, 36);
            this.unit_co_corr4.TabIndex = 0;
            this.unit_co_corr4.Text = "str_volpercent";
            this.unit_co_corr4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel7
            // 
            this.panel7.BackColor = Color.White;
            this.panel7.Controls.Add(this.edit_co2);
            this.panel7.Controls.Add(this.unit_co2);
            this.panel7.Location = new Point(227, 295);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(344, 40);
            this.panel7.TabIndex = 21;
            // 
            // edit_co2
            // 
            this.edit_co2.Font = new Font("Arial", 20F);
            this.edit_co2.Location = new Point(3, 2);
            this.edit_co2.Name = "edit_co2";
            this.edit_co2.Size = new Size(160, 36);
            this.edit_co2.TabIndex = 1;
            this.edit_co2.Text = "---";
            this.edit_co2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_co2
            // 
            this.unit_co2.Font = new Font("Arial", 20F);
            this.unit_co2.Location = new Point(169, 2);
            this.unit_co2.Name = "unit_co2";
            this.unit_co2.Size = new Size(160, 36);
            this.unit_co2.TabIndex = 0;
            this.unit_co2.Text = "str_volpercent";
            this.unit_co2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel8
            // 
            this.panel8.BackColor = Color.White;
            this.panel8.Controls.Add(this.edit_o2);
            this.panel8.Controls.Add(this.unit_o2);
            this.panel8.Location = new Point(227, 341);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(344, 40);
            this.panel8.TabIndex = 22;
            // 
            // edit_o2
            // 
            this.edit_o2.Font = new Font("Arial", 20F);
            this.edit_o2.Location = new Point(3, 2);
            this.edit_o2.Name = "edit_o2";
            this.edit_o2.Size = new Size(160, 36);
            this.edit_o2.TabIndex = 1;
            this.edit_o2.Text = "---";
            this.edit_o2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_o2
            // 
            this.unit_o2.Font = new Font("Arial", 20F);
            this.unit_o2.Location = new Point(169, 2);
            this.unit_o2.Name = "unit_o2";
            this.unit_o2.Size = new Size(160, 36);
            this.unit_o2.TabIndex = 0;
            this.unit_o2.Text = "str_volpercent";
            this.unit_o2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel9
            // 
            this.panel9.BackColor = Color.White;
            this.panel9.Controls.Add(this.edit_lambda);
            this.panel9.Controls.Add(this.unit_lambda);
            this.panel9.Location = new Point(227, 387);
            this.panel9.Name = "panel9";
            this.panel9.Size = new Size(344, 40);
            this.panel9.TabIndex = 23;
            // 
            // edit_lambda
            // 
            this.edit_lambda.Font = new Font("Arial", 20F);
            this.edit_lambda.Location = new Point(3, 2);
            this.edit_lambda.Name = "edit_lambda";
            this.edit_lambda.Size = new Size(160, 36);
            this.edit_lambda.TabIndex = 1;
            this.edit_lambda.Text = "---";
            this.edit_lambda.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_lambda
            // 
            this.unit_lambda.Font = new Font("Arial", 20F);
            this.unit_lambda.Location = new Point(169, 2);
            this.unit_lambda.Name = "unit_lambda";
            this.unit_lambda.Size = new Size(160, 36);
            this.unit_lambda.TabIndex = 0;
            this.unit_lambda.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel10
            // 
            this.panel10.BackColor = Color.White;
            this.panel10.Controls.Add(this.edit_temp);
            this.panel10.Controls.Add(this.unit_temp);
            this.panel10.Location = new Point(227, 433);
            this.panel10.Name = "panel10";
            this.panel10.Size = new Size(344, 40);
            this.panel10.TabIndex = 24;
            // 
            // edit_temp
            // 
            this.edit_temp.Font = new Font("Arial", 20F);
            this.edit_temp.Location = new Point(3, 2);
            this.edit_temp.Name = "edit_temp";
            this.edit_temp.Size = new Size(160, 36);
            this.edit_temp.TabIndex = 1;
            this.edit_temp.Text = "---";
            this.edit_temp.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_temp
            // 
            this.unit_temp.Font = new Font("Arial", 20F);
            this.unit_temp.Location = new Point(169, 2);
            this.unit_temp.Name = "unit_temp";
            this.unit_temp.Size = new Size(160, 36);
            this.unit_temp.TabIndex = 0;
            this.unit_temp.Text = "str_degreecelcius";
            this.unit_temp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // panel11
            // 
            this.panel11.BackColor = Color.White;
            this.panel11.Controls.Add(this.edit_pef);
            this.panel11.Controls.Add(this.unit_pef);
            this.panel11.Location = new Point(227, 478);
            this.panel11.Name = "panel11";
            this.panel11.Size = new Size(344, 40);
            this.panel11.TabIndex = 25;
            // 
            // edit_pef
            // 
            this.edit_pef.Font = new Font("Arial", 20F);
            this.edit_pef.Location = new Point(3, 2);
            this.edit_pef.Name = "edit_pef";
            this.edit_pef.Size = new Size(160, 36);
            this.edit_pef.TabIndex = 1;
            this.edit_pef.Text = "---";
            this.edit_pef.TextAlign = ContentAlignment.MiddleRight;
            // 
            // unit_pef
            // 
            this.unit_pef.Font = new Font("Arial", 20F);
            this.unit_pef.Location = new Point(169, 2);
            this.unit_pef.Name = "unit_pef";
            this.unit_pef.Size = new Size(160, 36);
            this.unit_pef.TabIndex = 0;
            this.unit_pef.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // statusPanel
            // 
            this.statusPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.statusPanel.BackColor = Color.FromArgb(255, 255, 128);
            this.statusPanel.Controls.Add(this.button_cancel);
            this.statusPanel.Controls.Add(this.button_next);
            this.statusPanel.Controls.Add(this.edit_status);
            this.statusPanel.Location = new Point(12, 524);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new Size(880, 99);
            this.statusPanel.TabIndex = 26;
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new Point(719, 25);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new Size(158, 49);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "str_cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Visible = false;
            this.button_cancel.Click += new EventHandler(this.Button_cancelClick);
            // 
            // button_next
            // 
            this.button_next.Location = new Point(0, 25);
            this.button_next.Name = "button_next";
            this.button_next.Size = new Size(158, 49);
            this.button_next.TabIndex = 1;
            this.button_next.Text = "str_next";
            this.button_next.UseVisualStyleBackColor = true;
            this.button_next.Visible = false;
            // 
            // edit_status
            // 
            this.edit_status.Location = new Point(164, 0);
            this.edit_status.Name = "edit_status";
            this.edit_status.Size = new Size(549, 99);
            this.edit_status.TabIndex = 0;
            this.edit_status.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // MainForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(240, 240, 240);
            this.ClientSize = new Size(904, 675);
            this.Controls.Add(this.statusPanel);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel9);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label_pef);
            this.Controls.Add(this.label_temp);
            this.Controls.Add(this.label_lambda);
            this.Controls.Add(this.label_o2);
            this.Controls.Add(this.label_co2);
            this.Controls.Add(this.label_co_corr4);
            this.Controls.Add(this.label_co_corr2);
            this.Controls.Add(this.label_co);
            this.Controls.Add(this.label_hc);
            this.Controls.Add(this.button_messages);
            this.Controls.Add(this.button_bluetooth);
            this.Controls.Add(this.button_leaktest);
            this.Controls.Add(this.button_hctest);
            this.Controls.Add(this.button_nullcal);
            this.Controls.Add(this.button_print);
            this.Controls.Add(this.button_freeze_unfreeze);
            this.Controls.Add(this.button_start_stop);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Cursor = Cursors.Default;
            this.Font = new Font("Arial", 20F);
            this.MinimumSize = new Size(600, 440);
            this.Name = "MainForm";
            this.Text = "str_app";
            this.FormClosing += new FormClosingEventHandler(this.onFormClose);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
