/*
 * Holds one meter's serial-line settings and the values last read from it, in nested groups for
 * the port, user settings, identity, calibration tables, control tuning and analog trims. Each
 * group is created along with its owner, so callers can reach any value, such as Mp.PortHost.Name,
 * without a null check. One instance is passed around: the ComPort window writes PortHost.Name and
 * hands PortHost to the meter's Open. The tests then change Address and Poll on that same object
 * while the poll runs and expect the program to follow. Values from the meter are kept as strings,
 * not parsed numbers.
 */
using System;
using System.IO.Ports;

namespace MeterParameters
{
    /// <summary>
    /// Settings and last read values of one meter, shared by the windows and the port.
    /// </summary>
    public class MeterParameters
    {
        public PortParameters PortHost { get; set; } = new PortParameters();
        public UserParameters User { get; set; } = new UserParameters();
        public IDParameters ID { get; set; } = new IDParameters();
        public CaliParameters Cali { get; set; } = new CaliParameters();
        public TuneParameters Tune { get; set; } = new TuneParameters();
        public AnalogParameters Analog { get; set; } = new AnalogParameters();

        public class PortParameters
        {
            public string Name { get; set; } = "COM1";
            public string Address { get; set; } = "1";     // node address, decimal text
            /// <summary>
            /// Converts the decimal text in Address to at least two upper-case hex digits on every
            /// read: "1" gives "01", "10" gives "0A" and "254" gives "FE". X2 only sets a minimum
            /// width, so "256" gives "100". Empty or non-numeric text makes Convert.ToInt32 throw
            /// FormatException.
            /// </summary>
            public string AddressHex { get { return Convert.ToInt32(Address).ToString("X2"); } }
            public int BaudRate { get; set; } = 9600;
            public Parity Parity { get; set; } = Parity.None;
            public int DataBits { get; set; } = 8;
            public StopBits StopBits { get; set; } = StopBits.One;
            /// <summary>
            /// The four framing flags are independent booleans, and nothing in this class keeps
            /// only one of them set. The tests choose a framing by setting Ascii485 and putting its
            /// opposite in Ascii.
            /// </summary>
            public bool Ascii { get; set; } = false;
            public bool Ascii485 { get; set; } = true;
            public bool AsciiModbus { get; set; } = false;
            public bool RTU { get; set; } = false;
            /// <summary>
            /// WindowTests turn this off to stop the periodic flow reads and turn it back on to
            /// resume them.
            /// </summary>
            public bool Poll { get; set; } = true;
            /// <summary>
            /// The tests raise this to 1000 so that a command already answered stays in the send
            /// queue for about that long.
            /// </summary>
            public int SleepTime { get; set; } = 100;      // ms
            /// <summary>
            /// Each Fsdc or Flsp reply adds one to this count, and the main window shows it after
            /// the port name.
            /// </summary>
            public int Counter { get; set; } = 0;
        }

        public class UserParameters
        {
            public string Flow { get; set; } = "";
            public string Setpoint { get; set; } = "";
            public string FullScale { get; set; } = "";
            public string Units { get; set; } = "";
            public string UnitIndex { get; set; } = "";
            public string GasName { get; set; } = "";
            public string GasNameIndex { get; set; } = "0";
            public string SetpointSource { get; set; } = "";
            public string ValveIndex { get; set; } = "";
            public string AnalogOut { get; set; } = "";
            public bool IsController { get; set; } = false;
        }

        public class IDParameters
        {
            public string Type { get; set; } = "";
            public string Version { get; set; } = "";
            public string SerialNumber { get; set; } = "";
            public string ManufactureNumber { get; set; } = "";
            public string Date { get; set; } = "";
            public string Password { get; set; } = "";
        }

        public class CaliParameters
        {
            public string GasIndex { get; set; } = "0";
            /// <summary>
            /// All of these arrays are ten long, and Flow and Diff are 10 by 10. Their elements
            /// start as null, not as empty strings like the other groups' values, so a slot that
            /// was never filled reads as null.
            /// </summary>
            public string[] GasName { get; set; } = new string[10];
            public string[] FullScale { get; set; } = new string[10];
            public string[] Span { get; set; } = new string[10];
            public string[] Zero { get; set; } = new string[10];
            public string[] KFactor { get; set; } = new string[10];
            public string[] Density { get; set; } = new string[10];
            public string[] Points { get; set; } = new string[10];
            public string[,] Flow { get; set; } = new string[10, 10];
            public string[,] Diff { get; set; } = new string[10, 10];
        }

        public class TuneParameters
        {
            public string PControl { get; set; } = "";
            public string IControl { get; set; } = "";
            public string Predictor { get; set; } = "";
            public string BoxCar { get; set; } = "";
            public string MinPWM { get; set; } = "";
            public string MaxPWM { get; set; } = "";
            public string PercentCutoff { get; set; } = "";
        }

        public class AnalogParameters
        {
            /// <summary>
            /// Replies Zi4_ and Zi20 fill InFourZero and InTwentyZero separately, so each named
            /// zero or span point needs its own field.
            /// </summary>
            public string InOneZero { get; set; } = "";
            public string InFourZero { get; set; } = "";
            public string InFiveZero { get; set; } = "";
            public string InTenZero { get; set; } = "";
            public string InTwentyZero { get; set; } = "";
            public string InFiveSpan { get; set; } = "";
            public string InTenSpan { get; set; } = "";
            public string InTwentySpan { get; set; } = "";
            public string OutOneZero { get; set; } = "";
            public string OutFourZero { get; set; } = "";
            public string OutFiveZero { get; set; } = "";
            public string OutTenZero { get; set; } = "";
            public string OutTwentyZero { get; set; } = "";
            public string OutFiveSpan { get; set; } = "";
            public string OutTenSpan { get; set; } = "";
            public string OutTwentySpan { get; set; } = "";
            public string MeasuredOneZero { get; set; } = "";
            public string MeasuredFourZero { get; set; } = "";
            public string MeasuredFiveZero { get; set; } = "";
            public string MeasuredTenZero { get; set; } = "";
            public string MeasuredTwentyZero { get; set; } = "";
            public string MeasuredFiveSpan { get; set; } = "";
            public string MeasuredTenSpan { get; set; } = "";
            public string MeasuredTwentySpan { get; set; } = "";
        }
    }
}
