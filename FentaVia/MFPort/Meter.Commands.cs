/*
 * Gathers the meter's command protocol as string constants and declares a set of notification
 * events, all in one part of the partial Meter class. CMNDS holds no state and no logic, so any
 * code that builds or reads a command picks its code from there by name. Each event has the
 * MeterDelegate signature and a protected virtual On method that raises it. C# lets only the
 * declaring class invoke an event, so these On methods are the route by which the class or a
 * derived class fires them. Handlers run synchronously on whatever thread calls the On method.
 */
using System;

using MeterEventArgs = FentaVia.MFPort.MFPort.MeterEventArgs;

namespace FentaVia.MFPort
{
    /// <summary>
    /// Declared at namespace level, so any type in FentaVia.MFPort can use it; every On method in
    /// this file passes the raising Meter as sender.
    /// </summary>
    public delegate void MeterDelegate(object sender, MeterEventArgs e);

    public partial class Meter : IDisposable
    {
        #region Command Protocol Defines

        /// <summary>
        /// CMNDS is not static, but const members are implicitly static, so codes are read as
        /// Meter.CMNDS.FLOW without an instance. Const values are copied into each compiled caller,
        /// so a changed value only reaches another assembly after that assembly is rebuilt.
        /// </summary>
        public class CMNDS
        {
            /// <summary>
            /// Every code in this class is exactly four characters, including ones padded with an
            /// underscore or built from symbols, such as Zo5_, Fl[] and ?Ver.
            /// </summary>
            public const string FLOW                      = "Flow";
            public const string FLOW_PLOTS                = "Fplt";
            public const string FLOWwSETPOINT             = "Flsp";
            public const string FLOWwSETPOINTwDAC         = "Fsdc";
            public const string FLOWwSETPOINTwRDIFF       = "Flsd";
            public const string TOTALwDIFFwMA             = "Ttda";
            public const string SETPOINT                  = "Sinv";
            public const string SETPOINT_ACTIVE           = "Setp";
            public const string SETPOINT_FLASH            = "Setf";
            public const string SETPOINT_RAM              = "Setr";
            public const string SETPOINT_ANALOG           = "Seta";
            public const string FULL_SCALE                = "Fscl";
            public const string UNIT_INDEX                = "Unti";
            public const string SETPOINT_INDEX            = "Sini";
            public const string OUTPUT_INDEX              = "Outi";
            public const string VALVE_INDEX               = "Vlvi";
            public const string VALVE_FLASH_INDEX         = "Vlvf";
            public const string VALVE_RAM_INDEX           = "Vlvr";
            public const string PASSWORD                  = "Xwrd";
            public const string GAS_INDEX                 = "Gasi";
            public const string STREAM                    = "Strm";
            public const string UNITS                     = "Unts";
            public const string CRNT_GAS_NAME             = "Gnam";
            public const string SETPOINT_SOURCE           = "Inpt";
            public const string VALVE                     = "Vset";
            public const string OUTPUT_SOURCE             = "Otpt";
            public const string VERSION_NUMBER            = "Vern";
            public const string SERIAL_NUMBER             = "Srnm";
            public const string MANUFACTURE_NUMBER        = "Mfgn";
            public const string DATE                      = "Date";
            public const string TYPE                      = "Type";
            public const string PASSFAIL                  = "Psfl";
            public const string SYNC                      = "Sync";
            public const string SYNC_ANALOG               = "Syan";
            public const string SYNC_TUNE                 = "Sytn";
            public const string SYNC_CALI                 = "Syca";
            public const string SYNC_TC                   = "Sytc";
            public const string SYNC_ALL                  = "Sall";
            public const string RESET_FACTORY             = "Rsfy";
            public const string RESET_TEMPCOMP            = "Rstc";
            public const string RESET_CALI                = "Rcal";
            public const string RESET_TUNE                = "Rtun";
            public const string RESET_ANALOG              = "Rana";
            public const string RESET_ZERO                = "Rezr";
            public const string ZERO                      = "Zero";
            public const string SPAN                      = "Span";
            public const string TEST                      = "Test";
            public const string MARK                      = "Mark";
            public const string ERROR                     = "Errr";
            /// <summary>
            /// Fl[], Df[] and Gp[] contain bracket characters; these must be escaped if a code is
            /// ever used inside a regular expression, where [ and ] start a character class.
            /// </summary>
            public const string GAS_FLOW_ARRAY            = "Fl[]";
            public const string GAS_DIFF_ARRAY            = "Df[]";
            public const string GAS_PARAMS_ARRAY          = "Gp[]";
            public const string APPLY_KFACTOR             = "Apkf";
            public const string GAS_NAME                  = "Gasn";
            public const string GAS_KFACTOR               = "Gask";
            public const string GAS_DENSITY               = "Gasd";
            public const string GAS_ZERO                  = "Gasz";
            public const string GAS_SPAN                  = "Gass";
            public const string GAS_FULLSCALE             = "Gasf";
            public const string GAS_POINTS                = "Gpnt";
            public const string GAS_PARAMS                = "Gasp";
            public const string GAS_INFO                  = "Gasx";
            public const string CALI_FLOW_DATA            = "Cflw";
            public const string CALI_DIFF_DATA            = "Cdff";
            public const string TC_MINMAX                 = "Tcmm";
            public const string TC_TEMPERATURE            = "Tctm";
            public const string TC_DIFF_DELTA             = "Tcdd";
            public const string TC_SPAN_MODIFIER          = "Tcsm";
            public const string TC_TOTAL_BV               = "Tctb";
            public const string P_CONTROL                 = "Ppid";
            public const string I_CONTROL                 = "Ipid";
            public const string PREDICTOR                 = "Pdft";
            public const string PERCENT_CUTOFF            = "Perc";
            public const string BOX_CAR                   = "Boxc";
            public const string MIN_PWM                   = "Pwmn";
            public const string MAX_PWM                   = "Pwmx";
            public const string ANA_OUT_ZERO              = "Aotz";
            public const string ANA_OUT_SPAN              = "Aots";
            public const string ANA_IN_ZERO               = "Ainz";
            public const string ANA_IN_SPAN               = "Ains";
            /// <summary>
            /// Single-digit codes get a trailing underscore, so Zo5_ and Zo10 are both four
            /// characters long; the same pattern repeats in the So, Zi, Si and M groups below.
            /// </summary>
            public const string OUT_5_ZERO                = "Zo5_";
            public const string OUT_1_ZERO                = "Zo1_";
            public const string OUT_10_ZERO               = "Zo10";
            public const string OUT_20_ZERO               = "Zo20";
            public const string OUT_4_ZERO                = "Zo4_";
            public const string OUT_5_SPAN                = "So5_";
            public const string OUT_10_SPAN               = "So10";
            public const string OUT_20_SPAN               = "So20";
            public const string IN_5_ZERO                 = "Zi5_";
            public const string IN_1_ZERO                 = "Zi1_";
            public const string IN_10_ZERO                = "Zi10";
            public const string IN_20_ZERO                = "Zi20";
            public const string IN_4_ZERO                 = "Zi4_";
            public const string IN_5_SPAN                 = "Si5_";
            public const string IN_10_SPAN                = "Si10";
            public const string IN_20_SPAN                = "Si20";
            public const string MEASURED_5_ZERO           = "M5z_";
            public const string MEASURED_1_ZERO           = "M1z_";
            public const string MEASURED_10_ZERO          = "M10z";
            public const string MEASURED_20_ZERO          = "M20z";
            public const string MEASURED_4_ZERO           = "M4z_";
            public const string MEASURED_5_SPAN           = "M5s_";
            public const string MEASURED_10_SPAN          = "M10s";
            public const string MEASURED_20_SPAN          = "M20s";
            /// <summary>
            /// The WRITE_ codes are upper case, and several spell the same letters as a read code
            /// in mixed case: MFGN and Mfgn, DATE and Date, TYPE and Type, PSFL and Psfl. Any
            /// comparison, switch or dictionary keyed on these strings must be case-sensitive, or a
            /// case-insensitive match would treat DATE and Date as the same code and confuse a
            /// write with a read.
            /// </summary>
            public const string WRITE_SERIAL_NUMBER       = "IDSN";
            public const string WRITE_MANUFACTURE_NUMBER  = "MFGN";
            public const string WRITE_DATE                = "DATE";
            public const string WRITE_TYPE                = "TYPE";
            public const string WRITE_PASSFAIL            = "PSFL";
            public const string WRITE_FACTORY             = "FCTY";
            public const string WRITE_FLASH               = "WRFL";
            public const string ERASE_FLASH               = "ERFL";
            public const string READ_FLASH                = "RDFL";
            public const string WRITE_TEMPERATURE         = "TEMP";
            public const string WRITE_DIFF_DELTA          = "TDIF";
            public const string WRITE_SPAN_MODIFIER       = "TSPM";
            public const string WRITE_TOTAL_BV            = "TTOT";
            /// <summary>
            /// Fctr and FCTY (WRITE_FACTORY) are separate codes that differ in case and in their
            /// last letter, so the two constants are easy to swap by mistake.
            /// </summary>
            public const string FACTORY                   = "Fctr";
            /// <summary>
            /// The two _OLD codes are the only ones that start with ?, and with VERSION_NUMBER and
            /// SERIAL_NUMBER they give two codes for each of these values.
            /// </summary>
            public const string VERSION_NUMBER_OLD        = "?Ver";
            public const string SERIAL_NUMBER_OLD         = "?Srn";
            // Modbus mode
            public const string GRAPH_VALUE               = "Grph";
            /// <summary>
            /// Going by name, each Modbus code from Grph through Otim has a matching event in the
            /// events region below, such as MODBUS_FLAG and ModbusFlagEvent.
            /// </summary>
            public const string MODBUS_FLAG               = "Mbfg";
            public const string DEVICE_ADDRESS            = "Addr";
            public const string BAUD_RATE                 = "Baud";
            public const string PARITY                    = "Prty";
            public const string CHAR_GAP_TIME             = "Ctim";
            public const string MESSAGE_GAP_TIME          = "Mtim";
            public const string XMIT_DLY_TIME             = "Xtim";
            public const string MESSAGE_TIMEOUT           = "Otim";
        }

        #endregion

        #region Events and Event Calls

        /// <summary>
        /// Going by name, this event and the two after it line up with the three MEASURED_ span
        /// codes (5, 10 and 20); no event in this file matches the five MEASURED_ zero codes.
        /// </summary>
        public event MeterDelegate FactoryMeasured5SpanEvent;
        /// <summary>
        /// Protected virtual, so a derived class can override it to add behaviour; an override that
        /// does not call the base method keeps subscribers from being notified.
        /// </summary>
        protected virtual void OnFactoryMeasured5SpanEvent(MeterEventArgs e)
        {
            // With no subscribers the event field is null, so this check turns the raise into a
            // no-op instead of a NullReferenceException.
            if (FactoryMeasured5SpanEvent != null)
            {
                // Handlers run one after another in the order they were added; if one throws,
                // later handlers are skipped and the exception reaches the caller of this On
                // method.
                FactoryMeasured5SpanEvent(this, e);
            }
        }

        /// <summary>
        /// Same pattern as the 5 span event: a null check, then a synchronous call with this Meter
        /// as sender.
        /// </summary>
        public event MeterDelegate FactoryMeasured10SpanEvent;
        protected virtual void OnFactoryMeasured10SpanEvent(MeterEventArgs e)
        {
            if (FactoryMeasured10SpanEvent != null)
            {
                FactoryMeasured10SpanEvent(this, e);
            }
        }
        /// <summary>
        /// Same null-check-then-invoke pattern as the two span events before it.
        /// </summary>
        public event MeterDelegate FactoryMeasured20SpanEvent;
        protected virtual void OnFactoryMeasured20SpanEvent(MeterEventArgs e)
        {
            if (FactoryMeasured20SpanEvent != null)
            {
                FactoryMeasured20SpanEvent(this, e);
            }
        }

        // Modbus
        public event MeterDelegate GraphEvent;
        /// <summary>
        /// Every Modbus event below follows the same pattern: nothing happens without subscribers,
        /// and otherwise each handler is called in turn with this Meter as sender.
        /// </summary>
        protected virtual void OnGraphEvent(MeterEventArgs e)
        {
            if (GraphEvent != null)
            {
                GraphEvent(this, e);
            }
        }

        /// <summary>
        /// Going by name, pairs with MODBUS_FLAG (Mbfg).
        /// </summary>
        public event MeterDelegate ModbusFlagEvent;
        protected virtual void OnModbusFlagEvent(MeterEventArgs e)
        {
            if (ModbusFlagEvent != null)
            {
                ModbusFlagEvent(this, e);
            }
        }

        /// <summary>
        /// Going by name, pairs with DEVICE_ADDRESS (Addr).
        /// </summary>
        public event MeterDelegate DeviceAddressEvent;
        protected virtual void OnDeviceAddressEvent(MeterEventArgs e)
        {
            if (DeviceAddressEvent != null)
            {
                DeviceAddressEvent(this, e);
            }
        }

        /// <summary>
        /// Going by name, pairs with BAUD_RATE (Baud).
        /// </summary>
        public event MeterDelegate BaudRateEvent;
        protected virtual void OnBaudRateEvent(MeterEventArgs e)
        {
            if (BaudRateEvent != null)
            {
                BaudRateEvent(this, e);
            }
        }

        /// <summary>
        /// Going by name, pairs with PARITY (Prty).
        /// </summary>
        public event MeterDelegate ParityEvent;
        protected virtual void OnParityEvent(MeterEventArgs e)
        {
            if (ParityEvent != null)
            {
                ParityEvent(this, e);
            }
        }

        /// <summary>
        /// Going by name, pairs with CHAR_GAP_TIME (Ctim).
        /// </summary>
        public event MeterDelegate CharGapTimeEvent;
        protected virtual void OnCharGapTimeEvent(MeterEventArgs e)
        {
            if (CharGapTimeEvent != null)
            {
                CharGapTimeEvent(this, e);
            }
        }

        /// <summary>
        /// Going by name, pairs with MESSAGE_GAP_TIME (Mtim).
        /// </summary>
        public event MeterDelegate MessageGapTimeEvent;
        protected virtual void OnMessageGapTimeEvent(MeterEventArgs e)
        {
            if (MessageGapTimeEvent != null)
            {
                MessageGapTimeEvent(this, e);
            }
        }

        /// <summary>
        /// Going by name, pairs with XMIT_DLY_TIME (Xtim).
        /// </summary>
        public event MeterDelegate XmitDlyTimeEvent;
        protected virtual void OnXmitDlyTimeEvent(MeterEventArgs e)
        {
            if (XmitDlyTimeEvent != null)
            {
                XmitDlyTimeEvent(this, e);
            }
        }


        /// <summary>
        /// Going by name, pairs with MESSAGE_TIMEOUT (Otim); the event spells TimeOut with a
        /// capital O, unlike the constant, so a search for one spelling may miss the other.
        /// </summary>
        public event MeterDelegate MessageTimeOutEvent;
        /// <summary>
        /// Like every On method here, it raises the event synchronously on the calling thread, so a
        /// slow handler delays the caller.
        /// </summary>
        protected virtual void OnMessageTimeOutEvent(MeterEventArgs e)
        {
            if (MessageTimeOutEvent != null)
            {
                MessageTimeOutEvent(this, e);
            }
        }

        #endregion
    }
}
