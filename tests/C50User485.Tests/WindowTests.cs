/*
 * Tests the main window's jobs against the meter on METER_PORT, where node 1 answers as a
 * controller and node 2 as a meter without a valve. Most tests build a main window with
 * Ui.MainWindowOnMeter and wait on what it shows. A few call the meter directly, or feed the
 * window replies through the meter's private receive handler with no port open. Dispose closes all
 * open windows, newest first, so each test's port is closed before the next test opens it.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace C50User485.Tests
{
    // The jobs of the main window, run against the stand-in meter (node 1 Controller, node 2 Meter).
    public class WindowTests : IDisposable
    {
        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void Program_starts_the_main_window_and_closing_it_ends_the_program()
        {
            ManualCalibrationForm main = null;
            // The assembly's entry point is Program.Main. It runs on its own STA thread, as
            // Windows Forms requires, while this thread only watches.
            Thread program = new Thread(() => typeof(ManualCalibrationForm).Assembly.EntryPoint.Invoke(null, null));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Ui.WaitFor(() => (main = Ui.Window<ManualCalibrationForm>()) != null && main.Visible);

            Assert.Equal("User Software 50 Series", main.Text.Trim());
            Ui.WaitFor(() => Ui.Find<Button>(main, "commLight").BackColor == Color.Red);   // FlowTimer runs

            // The window belongs to the program's thread, so it is driven through Invoke, while
            // reading fields and waiting still happen here.
            main.Invoke((Action)(() => Ui.OpenPort(main, Ui.MeterPort)));
            Ui.WaitFor(() => Ui.Talking(main));
            FentaVia.MFPort.Meter meter = Ui.MeterOf(main);
            Thread flowTimer = (Thread)typeof(ManualCalibrationForm).GetField("FlowThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);

            main.Invoke((Action)main.Close);
            // Closing the main window must end Application.Run and Main, close the meter's port
            // and stop FlowThread.
            Assert.True(program.Join(10000), "Program.Main did not return");
            Assert.False(meter.IsOpen);
            Assert.True(flowTimer.Join(5000), "FlowTimer still runs");
        }

        [Fact]
        public void ComPort_opens_the_typed_port_and_the_poll_shows_flow_and_setpoint()
        {
            ManualCalibrationForm main = new ManualCalibrationForm();
            main.Show();
            Ui.Menu(main, "portToolStripMenuItem");
            portWindow ports = Ui.Window<portWindow>();
            ComboBox names = Ui.Find<ComboBox>(ports, "portComboBox");
            // The list must match GetPortNames in order, because the ComPort window adds the names
            // as given.
            Assert.Equal(SerialPort.GetPortNames(), names.Items.Cast<string>());

            names.Text = Ui.MeterPort;
            Ui.Find<Button>(ports, "openButton").PerformClick();
            Ui.WaitFor(() => Ui.Talking(main) && Math.Abs(Ui.Flow(main) - 25.05) < 0.05);
            Assert.Equal("25.00", Ui.Text(main, "setpointDisplay"));
            Assert.Equal("Comm Port: " + Ui.MeterPort + ": ", Ui.Text(main, "comPortCountLabel"));
            Assert.Null(Ui.Window<portWindow>());
        }

        [Fact]
        public void ComPort_shows_the_open_error_of_a_port_that_does_not_exist()
        {
            ManualCalibrationForm main = new ManualCalibrationForm();
            main.Show();
            string shown = null;
            System.Windows.Forms.Timer box = new System.Windows.Forms.Timer { Interval = 200 };
            // The message box is modal inside PerformClick. A Forms timer, whose Tick runs on this
            // same thread during that modal wait, finds a form titled ComPort that is not the port
            // window and closes it, which lets OpenPort return.
            box.Tick += (s, e) =>
            {
                Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "ComPort" && !(f is portWindow));
                if (message != null)
                {
                    shown = message.Text;
                    message.Close();
                }
            };
            box.Start();
            Ui.OpenPort(main, "/dev/no-such-port");
            box.Stop();

            Assert.Equal("ComPort", shown);
            Assert.NotNull(Ui.Window<portWindow>());
            Assert.False(Ui.MeterOf(main).IsOpen);
        }

        // A reopen that fails stops the send thread with a command still queued: Adjustments must not wait on it.
        [Fact]
        public void Adjustments_opens_after_a_failed_reopen_left_a_command_queued()
        {
            ManualCalibrationForm main = Ui.MainWindowOnMeter();
            FentaVia.MFPort.Meter meter = Ui.MeterOf(main);
            // The Type command stays queued after its reply, so the failed Open below leaves it
            // there, as SendQueueCount confirms.
            main.Parameters.PortHost.SleepTime = 1000;   // a sent command stays queued this long
            ManualResetEvent typed = new ManualResetEvent(false);
            meter.TypeEvent += (sender, e) => typed.Set();
            new Thread(() => meter.ReadMeter("Type", "")) { IsBackground = true }.Start();
            Ui.WaitFor(() => typed.WaitOne(0));
            main.Parameters.PortHost.Name = "/dev/no-such-port";
            Assert.Throws<System.IO.IOException>(() => meter.Open(main.Parameters.PortHost));
            Assert.NotEqual(0, meter.SendQueueCount);

            // MeterSettings is built on a background thread so that a constructor waiting on the
            // queue cannot hang the test; it must return within five seconds.
            Thread adjust = new Thread(() => new MeterSettings(meter, main.Parameters, 0, 0)) { IsBackground = true };
            adjust.Start();
            Assert.True(adjust.Join(5000), "Adjustments waits on a queue that nothing sends");
        }

        [Fact]
        public void Comm_light_turns_crimson_when_the_node_does_not_answer()
        {
            ManualCalibrationForm main = Ui.MainWindowOnMeter();
            // Address is changed on the shared PortHost with no reopen. The poll to node 9 gets no
            // answer and the light turns crimson, and setting node 1 makes it green again.
            main.Parameters.PortHost.Address = "9";
            Ui.WaitFor(() => Ui.Find<Button>(main, "commLight").BackColor == Color.Crimson);
            main.Parameters.PortHost.Address = "1";
            Ui.WaitFor(() => Ui.Talking(main));
        }

        [Fact]
        public void Get_Parameters_shows_the_meters_units_gas_full_scale_and_setpoints()
        {
            ManualCalibrationForm main = Ui.MainWindowOnMeter();
            Ui.Menu(main, "getParametersToolStripMenuItem");
            Ui.WaitFor(() => Ui.Text(main, "fullScaleUnitsDisplay") == "SCCM" && Ui.Text(main, "dacDisplay") == "valve dac: 1024");
            Assert.Equal("SCCM", Ui.Text(main, "flowUnitsDisplay"));
            Assert.Equal("SCCM", Ui.Text(main, "setpointUnitsDisplay"));
            Assert.Equal("N2", Ui.Text(main, "gasDisplay"));
            Assert.Equal("100.0", Ui.Text(main, "fullScaleDisplay"));
            Assert.Equal("Digital", Ui.Text(main, "setpointSourceDisplay"));
            Assert.Equal("25.00", Ui.Text(main, "setpointDisplay"));
            Assert.True(Ui.Find<Panel>(main, "setpointPanel").Enabled);

            // Node 2 has no valve, so the setpoint panel is disabled and the node's own units and
            // gas appear.
            main.Parameters.PortHost.Address = "2";    // the Meter, no valve
            Ui.Menu(main, "getParametersToolStripMenuItem");
            Ui.WaitFor(() => !Ui.Find<Panel>(main, "setpointPanel").Enabled);
            Ui.WaitFor(() => Ui.Text(main, "flowUnitsDisplay") == "SLPM" && Ui.Text(main, "gasDisplay") == "Air");
        }

        [Fact]
        public void Setp_reply_shows_the_active_setpoint()
        {
            ManualCalibrationForm main = Ui.MainWindowOnMeter();
            FentaVia.MFPort.Meter meter = Ui.MeterOf(main);
            main.Parameters.PortHost.Poll = false;
            Ui.Pump(500);   // the last poll's reply
            try
            {
                // With the poll off, only these replies change the display: the Setf reply shows
                // 30, then the Setp read shows the active setpoint, still 25.
                meter.WriteMeter("Setf", "30");
                Ui.WaitFor(() => Ui.Text(main, "setpointDisplay") == "30.00");
                meter.ReadMeter("Setp", "");
                Ui.WaitFor(() => Ui.Text(main, "setpointDisplay") == "25.00");
            }
            finally
            {
                meter.WriteMeter("Setf", "25");
                main.Parameters.PortHost.Poll = true;
            }
        }

        // A reply as the meter's receive thread hands it on.
        static void Receive(ManualCalibrationForm main, string header, string data)
        {
            // mf_MessageReceivedEvent is the Meter's private handler for parsed replies. Invoking
            // it with built MeterEventArgs reaches the window as a real reply would, with no port.
            MethodInfo received = typeof(FentaVia.MFPort.Meter).GetMethod("mf_MessageReceivedEvent", BindingFlags.Instance | BindingFlags.NonPublic);
            received.Invoke(Ui.MeterOf(main), new object[] { null, new FentaVia.MFPort.MFPort.MeterEventArgs("01", header, data, "00") });
        }

        [Fact]
        public void Analog_input_zero_replies_are_kept_apart()
        {
            using (ManualCalibrationForm main = new ManualCalibrationForm())
            {
                // The two headers differ only after "Zi", and each must land in its own field.
                Receive(main, "Zi4_", "410");
                Receive(main, "Zi20", "2050");
                Assert.Equal("410", main.Parameters.Analog.InFourZero);
                Assert.Equal("2050", main.Parameters.Analog.InTwentyZero);
            }
        }

        [Fact]
        public void Each_flow_reply_is_counted_once()
        {
            using (ManualCalibrationForm main = new ManualCalibrationForm())
            {
                // Fsdc and Flsp replies each add one to PortHost.Counter, and the count label ends
                // with the new total.
                Receive(main, "Fsdc", "25.050,25.000,1024");
                Assert.Equal(1, main.Parameters.PortHost.Counter);
                Receive(main, "Flsp", "25.050,25.000");
                Assert.Equal(2, main.Parameters.PortHost.Counter);
                Assert.EndsWith(": 2", Ui.Text(main, "comPortCountLabel"));
            }
        }

        [Fact]
        public void Info_shows_versions_serial_number_date_and_type_and_Sync_reads_them_again()
        {
            ManualCalibrationForm main = Ui.MainWindowOnMeter();
            Ui.Menu(main, "infoMenuItem");
            Factory.Factory info = Ui.Window<Factory.Factory>();
            Func<bool> read = () => Ui.Text(info, "firmwareVersionLabel") == "Firmware Version: 5.14"
                && Ui.Text(info, "serialNumberBox") == "C50-10421"
                && Ui.Text(info, "dateLabel") == "Date: 2026-03-14"
                && Ui.Find<RadioButton>(info, "controllerRadioButton").Checked;
            Ui.WaitFor(read);
            string[] version = main.ProductVersion.Split('.');
            Assert.Equal("Host Ver " + version[0] + "." + version[1], Ui.Text(info, "hostVerLabel"));

            Button sync = Ui.Find<Button>(info, "syncButton");
            // Sync clears the labels and the type choice at once, before reading again, so read()
            // can hold only once the new replies are in.
            sync.PerformClick();
            Assert.Equal("", Ui.Text(info, "firmwareVersionLabel"));
            Assert.False(Ui.Find<RadioButton>(info, "controllerRadioButton").Checked);
            Ui.WaitFor(read);

            // Sync clicked again while it reads: the poll stays stopped until the reads are answered
            Assert.Equal(0, Ui.PollsDuringReads(main, "Vern", "Date", 2, () =>
            {
                // Each click starts a Vern-to-Date read sequence, the second half a second into
                // the first. No Fsdc poll reply may arrive before both sequences end.
                sync.PerformClick();
                Ui.Pump(500);
                sync.PerformClick();
            }));
            Ui.WaitFor(read);
        }
    }
}
