/*
 * Tests the Adjustments window against the meter on METER_PORT. For each test, xUnit builds a
 * fresh instance with a main window talking to node 1, Get Parameters already read, and
 * Adjustments open and filled; Dispose closes every window. Settings are changed by typing into a
 * box and pressing Enter, and each test pumps window messages until the box and the main window
 * show the meter's reply. Tests that change the meter put the old value back in a finally block,
 * so the next test finds the same meter.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace C50User485.Tests
{
    // The Adjustments window (MeterSettings) against the stand-in meter; each test puts back what it wrote.
    public class AdjustmentsTests : IDisposable
    {
        ManualCalibrationForm main;
        MeterSettings adjust;

        /// <summary>
        /// Adjustments is opened only after the gas shows N2, which means the Get Parameters reads
        /// are answered. The wait on spanBox and setpointROMBox then ensures the window's own reads
        /// have arrived before any test looks at it.
        /// </summary>
        public AdjustmentsTests()
        {
            main = Ui.MainWindowOnMeter();
            Ui.Menu(main, "getParametersToolStripMenuItem");
            Ui.WaitFor(() => Ui.Text(main, "gasDisplay") == "N2");
            Ui.Menu(main, "adjustMenuItem");
            adjust = Ui.Window<MeterSettings>();
            Ui.WaitFor(() => Ui.Text(adjust, "spanBox") != "" && Ui.Text(adjust, "setpointROMBox") != "");
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        bool Enabled(string box)
        {
            return Ui.Find<TextBox>(adjust, box).Enabled;
        }

        [Fact]
        public void Adjustments_shows_the_meters_settings_with_boxes_enabled_for_a_digital_controller()
        {
            Assert.Equal("N2", Ui.Text(adjust, "currentGasLabel"));
            Assert.Equal("25.00", Ui.Text(adjust, "setpointRAMBox"));
            Assert.Equal("25.00", Ui.Text(adjust, "setpointROMBox"));
            Assert.Equal("1.000", Ui.Text(adjust, "spanBox"));
            Assert.Equal("1", Ui.Text(adjust, "addressBox"));
            Assert.Equal("Digital", Ui.Text(adjust, "setpointSourceComboBox"));
            Assert.True(Enabled("setpointRAMBox") && Enabled("setpointROMBox"));
            Assert.True(Ui.Find<ComboBox>(adjust, "setpointSourceComboBox").Enabled);
        }

        [Fact]
        public void Setpoint_entered_goes_to_the_meter_and_the_main_window_follows()
        {
            TextBox box = Ui.Find<TextBox>(adjust, "setpointRAMBox");
            // Key reports whether the box accepts a key: letters are refused and digits are taken.
            Assert.False(Ui.Key(box, 'a'));
            Assert.True(Ui.Key(box, '5'));
            try
            {
                Ui.Enter(adjust, "setpointRAMBox", "40");
                Ui.WaitFor(() => box.Text == "40.00" && Ui.Text(main, "setpointDisplay") == "40.00");
                // The expected flows in this class fit (setpoint + 0.05) × span. Setpoint 25 gives
                // 25.05, 40 gives 40.05, and span 1.2 at setpoint 25 gives 30.06.
                Ui.WaitFor(() => Math.Abs(Ui.Flow(main) - 40.05) < 0.05);
            }
            finally
            {
                Ui.Enter(adjust, "setpointRAMBox", "25");
                Ui.WaitFor(() => box.Text == "25.00");
            }
        }

        [Fact]
        public void Power_up_setpoint_entered_is_read_back()
        {
            try
            {
                Ui.Enter(adjust, "setpointROMBox", "30");
                Ui.WaitFor(() => Ui.Text(adjust, "setpointROMBox") == "30.00");
            }
            finally
            {
                Ui.Enter(adjust, "setpointROMBox", "25");
                Ui.WaitFor(() => Ui.Text(adjust, "setpointROMBox") == "25.00");
            }
        }

        [Fact]
        public void Span_entered_is_read_back_and_scales_the_flow()
        {
            try
            {
                Ui.Enter(adjust, "spanBox", "1.2");
                Ui.WaitFor(() => Ui.Text(adjust, "spanBox") == "1.200");
                Ui.WaitFor(() => Math.Abs(Ui.Flow(main) - 1.2 * 25.05) < 0.05);
            }
            finally
            {
                Ui.Enter(adjust, "spanBox", "1");
                Ui.WaitFor(() => Ui.Text(adjust, "spanBox") == "1.000");
            }
        }

        [Fact]
        public void Zero_moves_the_meters_zero_and_Default_Zero_puts_it_back()
        {
            // The flow must first settle at 25.05, so the drop to near zero can only come from
            // Zero. Default Zero is clicked in finally, and the last wait checks that it brought
            // the flow back.
            Ui.WaitFor(() => Math.Abs(Ui.Flow(main) - 25.05) < 0.01);
            try
            {
                Ui.Find<Button>(adjust, "zeroButton").PerformClick();
                Ui.WaitFor(() => Math.Abs(Ui.Flow(main)) < 0.01);
            }
            finally
            {
                Ui.Find<Button>(adjust, "defaultZeroButton").PerformClick();
            }
            Ui.WaitFor(() => Math.Abs(Ui.Flow(main) - 25.05) < 0.01);
        }

        [Fact]
        public void Node_address_entered_talks_to_that_meter_and_an_empty_box_means_1()
        {
            // A decimal point is refused, so the address stays a whole number that AddressHex can
            // convert.
            Assert.False(Ui.Key(Ui.Find<TextBox>(adjust, "addressBox"), '.'));
            Ui.Enter(adjust, "addressBox", "2");
            Assert.Equal("02", main.Parameters.PortHost.AddressHex);
            // Node 2 answers as a meter with no valve, so the setpoint box and the source combo
            // turn off, and the main window shows Air at about 4.202. An empty box is written back
            // as 1, and node 1's controller settings return.
            Ui.WaitFor(() => !Enabled("setpointRAMBox") && !Ui.Find<ComboBox>(adjust, "setpointSourceComboBox").Enabled);
            Ui.WaitFor(() => Ui.Text(main, "gasDisplay") == "Air" && Math.Abs(Ui.Flow(main) - 4.202) < 0.01);

            Ui.Enter(adjust, "addressBox", "");
            Assert.Equal("1", Ui.Text(adjust, "addressBox"));
            Ui.WaitFor(() => Enabled("setpointRAMBox") && Ui.Text(main, "gasDisplay") == "N2");
        }

        [Fact]
        public void Setpoint_source_chosen_goes_to_the_meter_and_sets_the_boxes()
        {
            ComboBox source = Ui.Find<ComboBox>(adjust, "setpointSourceComboBox");
            try
            {
                source.SelectedIndex = 1;
                Ui.WaitFor(() => !Enabled("setpointRAMBox") && !Enabled("setpointROMBox"));
                Ui.WaitFor(() => Ui.Text(main, "setpointSourceDisplay") == "Analog");
                Ui.Pump(500);   // the reply sets the combo too
            }
            finally
            {
                // Index 0 is Digital. Restoring it only after the pump means the Analog reply
                // cannot arrive later and set the combo back.
                source.SelectedIndex = 0;
            }
            Ui.WaitFor(() => Enabled("setpointRAMBox") && Ui.Text(main, "setpointSourceDisplay") == "Digital");
        }

        // The reads of the Adjustments window, at its start and on a node address entered twice
        // in a row, stop the poll until the last of them is answered.
        [Fact]
        public void Adjustments_reads_keep_the_poll_stopped_while_they_run()
        {
            // Get Parameters and the first window read at once (other windows): their reads end first
            Func<object, Thread> reads = window => (Thread)window.GetType().GetField("ParamsThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
            // ParamsThread is a private field of each window, read by reflection. Both read
            // threads must have ended, and their replies been shown, before counting starts;
            // otherwise their replies would be counted.
            Ui.WaitFor(() => !reads(main).IsAlive && !reads(adjust).IsAlive);
            Ui.Pump(500);
            // Opening a second Adjustments window starts one Type-to-Setp read sequence.
            // PollsDuringReads waits for its Setp reply and counts the Fsdc poll replies in
            // between, which must be zero.
            Assert.Equal(0, Ui.PollsDuringReads(main, "Type", "Setp", 1, () => Ui.Menu(main, "adjustMenuItem")));
            MeterSettings second = Ui.Window<MeterSettings>();
            Assert.Equal(0, Ui.PollsDuringReads(main, "Type", "Setp", 2, () =>
            {
                // Two Enters a second apart start two sequences, the second possibly while the
                // first still runs, so the count must reach two Setp replies.
                Ui.Enter(second, "addressBox", "1");
                Ui.Pump(1000);
                Ui.Enter(second, "addressBox", "1");
            }));
        }

        // The closed Adjustments and Info windows no longer listen to the meter; the program runs on.
        [Fact]
        public void Replies_after_Adjustments_and_Info_are_closed_leave_those_windows_alone()
        {
            Ui.Menu(main, "infoMenuItem");
            Factory.Factory info = Ui.Window<Factory.Factory>();
            Label version = Ui.Find<Label>(info, "firmwareVersionLabel");
            TextBox span = Ui.Find<TextBox>(adjust, "spanBox");
            info.Close();
            adjust.Close();
            version.Text = "";
            span.Text = "";
            // These reads go straight to the meter after both windows have closed, so their
            // replies arrive only after the windows stopped listening. The blanked texts staying
            // blank, with the comm light still green, show the replies were passed over without
            // harm.
            Ui.MeterOf(main).ReadMeter("Vern", "");
            Ui.MeterOf(main).ReadMeter("Span", "");
            Ui.Menu(main, "getParametersToolStripMenuItem");
            Ui.Pump(3000);
            Assert.True(Ui.Talking(main));
            Assert.Equal("", version.Text);
            Assert.Equal("", span.Text);
        }
    }
}
