using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One serial line, one meter: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace C50User485.Tests
{
    // Drives the program's windows the way a user does, on the test's own thread.
    static class Ui
    {
        public static string MeterPort
        {
            get
            {
                string port = Environment.GetEnvironmentVariable("METER_PORT");
                // The test fails at once when the variable is missing, before any port is opened.
                Assert.False(string.IsNullOrEmpty(port), "METER_PORT is not set: run the tests under stubs/with-meter.sh");
                return port;
            }
        }

        // Pumps the window messages until done() holds.
        public static void WaitFor(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                // The limit is checked before each pump; done() still false past the limit fails
                // the test.
                Assert.True(watch.ElapsedMilliseconds < milliseconds, "timed out waiting");
                // Without DoEvents, work queued to the windows on this thread never runs, and the
                // awaited state never changes.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        // Pumps the window messages for a while, so that replies on their way are shown.
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            WaitFor(() => watch.ElapsedMilliseconds >= milliseconds);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws when the name is missing or matches more than one control, so a
            // renamed control fails loudly.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static string Text(Control parent, string name)
        {
            return Find<Control>(parent, name).Text;
        }

        public static T Window<T>() where T : Form
        {
            // This returns the newest open window of that type, or null when there is none.
            return Application.OpenForms.OfType<T>().LastOrDefault();
        }

        public static void Menu(Form form, string item)
        {
            ((MenuStrip)form.Controls.Find("menuStrip", true).Single()).Items[item].PerformClick();
        }

        // Raises KeyPress as a typed key does; true if the box takes the key.
        public static bool Key(Control control, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // OnKeyPress is protected, so it is called through reflection; a handler refuses a key
            // by setting Handled.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
            return !e.Handled;
        }

        public static void Enter(Form form, string box, string text)
        {
            TextBox textBox = Find<TextBox>(form, box);
            textBox.Text = text;
            // The text is set first, then '\r' is sent, which is where a box takes its value.
            Key(textBox, '\r');
        }

        public static bool Talking(Form main)
        {
            Color light = Find<Button>(main, "commLight").BackColor;
            // Either green counts as talking; every other colour does not.
            return light == Color.Lime || light == Color.LightGreen;
        }

        public static double Flow(Form main)
        {
            return Convert.ToDouble(Text(main, "flowDisplay"));
        }

        // ComPort menu, the meter's port typed in, Open.
        public static void OpenPort(ManualCalibrationForm main, string port)
        {
            Menu(main, "portToolStripMenuItem");
            portWindow ports = Window<portWindow>();
            Find<ComboBox>(ports, "portComboBox").Text = port;
            Find<Button>(ports, "openButton").PerformClick();
        }

        public static ManualCalibrationForm MainWindowOnMeter()
        {
            ManualCalibrationForm main = new ManualCalibrationForm();
            main.Show();
            OpenPort(main, MeterPort);
            // This returns only once the light shows the meter answering.
            WaitFor(() => Talking(main));
            return main;
        }

        public static FentaVia.MFPort.Meter MeterOf(ManualCalibrationForm main)
        {
            return (FentaVia.MFPort.Meter)typeof(ManualCalibrationForm).GetField("meter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
        }

        // Runs the steps, then counts the poll replies (Fsdc) that came while a read sequence, its
        // first to its last reply, was running; reads: how many sequences the steps start.
        public static int PollsDuringReads(ManualCalibrationForm main, string first, string last, int reads, Action steps)
        {
            int running = 0, done = 0, polls = 0;
            // The handler may run on another thread while WaitFor reads done on this one.
            FentaVia.MFPort.MeterDelegate count = (sender, e) =>
            {
                // running counts sequences between their first and last header; a poll counts only
                // while it is above zero.
                if (e.Header == first)
                    running++;
                else if (e.Header == last)
                {
                    running--;
                    done++;
                }
                else if (e.Header == "Fsdc" && running > 0)
                    polls++;
            };
            MeterOf(main).MessageEvent += count;
            try
            {
                steps();
                WaitFor(() => done == reads);
            }
            finally
            {
                MeterOf(main).MessageEvent -= count;
            }
            return polls;
        }

        // The windows of one test, newest first, the main window (and its port) last.
        public static void CloseAll()
        {
            // The newest windows close first, so the main window and its port close after the
            // windows that use them.
            foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                form.Close();
        }
    }
}
