/*
 * Shows live flow, setpoint, full scale, units, gas name and link status for one meter, driven
 * entirely by events raised by a Meter object. The constructor builds a shared MeterParameters
 * model, a Meter bound to its PortHost, a FlowClass that bundles both, subscribes every handler,
 * then starts FlowTimer on its own thread to poll the meter with "Fsdc" while the port is open and
 * polling is enabled. Each handler copies the reply string into a section of Parameters and, for
 * display values, pushes text to labels through cLib; most also set the comm light Lime and reset
 * comTimeOut. FlowTimer reads that colour back, demotes Lime to LightGreen and counts comTimeOut
 * down to show Crimson when replies stop. GetParameters runs on a separate thread, pauses polling,
 * sends a fixed sequence of reads and resumes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.Threading;

using FentaVia.MFPort;
using MeterParameters;
using CallBackLib;
using FlowClass;
using Factory;

namespace C50User485
{
    public partial class ManualCalibrationForm : Form
    {
        /// <summary>
        /// Being static, this countdown is shared by every form instance and by the FlowTimer
        /// thread: handlers reset it to 2 on a reply and the poll loop decrements it. Trace after a
        /// reply: Lime becomes LightGreen with the value at 2, then three polls without a reply
        /// take it 1, 0, -1, and at -1 the light turns Crimson and the value is clamped back to 0.
        /// </summary>
        private static int comTimeOut = 2; //comunication timeout, check signal is no respond in 1 seconds, light will become blink

        /// <summary>
        /// All these handles are created signaled; the matching handlers call Set only after the
        /// reply has been stored and, where there is a display, after the label update succeeded.
        /// </summary>
        EventWaitHandle TypeWaitEvent;
        EventWaitHandle UnitsWaitEvent;
        EventWaitHandle GasNameWaitEvent;
        EventWaitHandle FullScaleWaitEvent;
        EventWaitHandle SpanWaitEvent;

        /// <summary>
        /// Set only by meter_SetpointSourceEvent; the two below are set by the flash and RAM
        /// setpoint handlers.
        /// </summary>
        EventWaitHandle SPSourceWaitEvent;      //sp_src-setpoint source
        EventWaitHandle SPFlashWaitEvent;
        EventWaitHandle SPRamWaitEvent;

        /// <summary>
        /// Owns the port traffic; it is created over Parameters.PortHost and is also handed to
        /// FlowClass and to the MeterSettings window, so all of them talk through this one
        /// instance.
        /// </summary>
        private Meter meter;

        /// <summary>
        /// Shared data model written by the event handlers; the same instance is given to FlowClass
        /// (as Mp) and to MeterSettings, so other windows read the values stored here.
        /// </summary>
        public MeterParameters.MeterParameters Parameters;
        CallBackLib.CallBackLib cLib;
        /// <summary>
        /// Bundles Parameters and meter for the port window, the Factory window and the polling
        /// thread.
        /// </summary>
        FlowClass.FlowClass fc;

        /// <summary>
        /// Runs FlowTimer for the whole life of the form and is aborted in Dispose.
        /// </summary>
        Thread FlowThread;
        /// <summary>
        /// Replaced by a new thread on every Get Parameters click; the field keeps only the most
        /// recent one.
        /// </summary>
        Thread ParamsThread;

        /// <summary>
        /// Must run after Parameters, meter and cLib exist, and before the polling thread starts,
        /// so the first replies already find their handlers; calling it twice would subscribe every
        /// handler twice.
        /// </summary>
        private void InitializeMeterEvents()
        {
            // Only the type handle is manual-reset, so once set it stays signaled for every
            // waiter; the auto-reset ones release a single waiter per Set.
            TypeWaitEvent = new EventWaitHandle(true, EventResetMode.ManualReset);
            UnitsWaitEvent = new EventWaitHandle(true, EventResetMode.AutoReset);
            GasNameWaitEvent = new EventWaitHandle(true, EventResetMode.AutoReset);
            FullScaleWaitEvent = new EventWaitHandle(true, EventResetMode.AutoReset);
            SpanWaitEvent = new EventWaitHandle(true, EventResetMode.AutoReset);

            SPSourceWaitEvent = new EventWaitHandle(true, EventResetMode.AutoReset);
            SPFlashWaitEvent = new EventWaitHandle(true, EventResetMode.AutoReset);
            SPRamWaitEvent = new EventWaitHandle(true, EventResetMode.AutoReset);

            // Starts the reply counter shown in comPortCountLabel from zero.
            Parameters.PortHost.Counter = 0;

            // Every event delivers its payload as the string e.Data; the handlers below decide how
            // to parse it.
            meter.FlowEvent += new MeterDelegate(meter_FlowEvent);
            meter.FlowSetpointEvent += new MeterDelegate(meter_FlowSetpointEvent);
            meter.FlowSetpointDacEvent += new MeterDelegate(meter_FlowSetpointDacEvent);
            meter.FlowSetpointRDiffEvent += new MeterDelegate(meter_FlowSetpointRDiffEvent);
            meter.TotalDiffMaEvent += new MeterDelegate(meter_TotalDiffMaEvent);

            meter.SetpointEvent += new MeterDelegate(meter_SetpointEvent);
            meter.SetpointActiveEvent += new MeterDelegate(meter_SetpointActiveEvent);
            meter.SetpointFlashEvent += new MeterDelegate(meter_SetpointFlashEvent);
            meter.SetpointRamEvent += new MeterDelegate(meter_SetpointRamEvent);
            meter.SetpointAnalogEvent += new MeterDelegate(meter_SetpointAnalogEvent);

            meter.FullScaleEvent += new MeterDelegate(meter_FullScaleEvent);
            meter.UnitIndexEvent += new MeterDelegate(meter_UnitIndexEvent);
            meter.SetpointIndexEvent += new MeterDelegate(meter_SetpointIndexEvent);
            meter.OutputIndexEvent += new MeterDelegate(meter_OutputIndexEvent);
            meter.ValveIndexEvent += new MeterDelegate(meter_ValveIndexEvent);
            meter.ValveFlashEvent += new MeterDelegate(meter_ValveFlashEvent);
            meter.ValveRamEvent += new MeterDelegate(meter_ValveRamEvent);
            meter.PassWordEvent += new MeterDelegate(meter_PassWordEvent);
            meter.GasIndexEvent += new MeterDelegate(meter_GasIndexEvent);
            meter.StreamEvent += new MeterDelegate(meter_StreamEvent);
            
            
            meter.UnitsEvent += new MeterDelegate(meter_UnitsEvent);
            meter.CrntGasNameEvent += new MeterDelegate(meter_CrntGasNameEvent);
                        
            meter.SetpointSourceEvent += new MeterDelegate(meter_SetpointSourceEvent);
            meter.ValveEvent += new MeterDelegate(meter_ValveEvent);
            meter.OutputSourceEvent += new MeterDelegate(meter_OutputSourceEvent);

            meter.VersionNumberEvent += new MeterDelegate(meter_VersionNumberEvent);
            meter.SerialNumberEvent += new MeterDelegate(meter_SerialNumberEvent);
            meter.ManufactureNumberEvent += new MeterDelegate(meter_ManufactureNumberEvent);
            meter.DateEvent += new MeterDelegate(meter_DateEvent);
            meter.SyncEvent += new MeterDelegate(meter_SyncEvent);
            meter.SyncAllEvent += new MeterDelegate(meter_SyncAllEvent);

            meter.TypeEvent += new MeterDelegate(meter_TypeEvent);
            meter.GasNameEvent += new MeterDelegate(meter_GasNameEvent);
            meter.GasFullScaleEvent += new MeterDelegate(meter_GasFullScaleEvent);
            meter.GasDensityEvent += new MeterDelegate(meter_GasDensityEvent);
            meter.GasKFactorEvent += new MeterDelegate(meter_GasKFactorEvent);
            meter.GasZeroEvent += new MeterDelegate(meter_GasZeroEvent);
            meter.GasSpanEvent += new MeterDelegate(meter_GasSpanEvent);
            meter.GasPointsEvent += new MeterDelegate(meter_GasPointsEvent);
            
            // These two carry a gas digit and a point digit in front of the value; see the
            // handlers for the layout.
            meter.CaliDiffDataEvent += new MeterDelegate(meter_CaliDiffDataEvent);
            meter.CaliFlowDataEvent += new MeterDelegate(meter_CaliFlowDataEvent);

            meter.In5ZeroEvent += new MeterDelegate(meter_In5ZeroEvent);
            meter.In1ZeroEvent += new MeterDelegate(meter_In1ZeroEvent);
            meter.In10ZeroEvent += new MeterDelegate(meter_In10ZeroEvent);
            meter.In4ZeroEvent += new MeterDelegate(meter_In4ZeroEvent);
            meter.In20ZeroEvent += new MeterDelegate(meter_In20ZeroEvent);


            meter.In5SpanEvent += new MeterDelegate(meter_In5SpanEvent);
            meter.In10SpanEvent += new MeterDelegate(meter_In10SpanEvent);
            meter.In20SpanEvent += new MeterDelegate(meter_In20SpanEvent);

            meter.Measured5ZeroEvent += new MeterDelegate(meter_Measured5ZeroEvent);
            meter.Measured1ZeroEvent += new MeterDelegate(meter_Measured1ZeroEvent);
            meter.Measured10ZeroEvent += new MeterDelegate(meter_Measured10ZeroEvent);
            meter.Measured4ZeroEvent += new MeterDelegate(meter_Measured4ZeroEvent);
            meter.Measured20ZeroEvent += new MeterDelegate(meter_Measured20ZeroEvent);


            meter.Measured5SpanEvent += new MeterDelegate(meter_Measured5SpanEvent);
            meter.Measured10SpanEvent += new MeterDelegate(meter_Measured10SpanEvent);
            meter.Measured20SpanEvent += new MeterDelegate(meter_Measured20SpanEvent);
            
            meter.Out5ZeroEvent += new MeterDelegate(meter_Out5ZeroEvent);
            meter.Out1ZeroEvent += new MeterDelegate(meter_Out1ZeroEvent);
            meter.Out10ZeroEvent += new MeterDelegate(meter_Out10ZeroEvent);
            meter.Out4ZeroEvent += new MeterDelegate(meter_Out4ZeroEvent);
            meter.Out20ZeroEvent += new MeterDelegate(meter_Out20ZeroEvent);

            meter.Out5SpanEvent += new MeterDelegate(meter_Out5SpanEvent);
            meter.Out10SpanEvent += new MeterDelegate(meter_Out10SpanEvent);
            meter.Out20SpanEvent += new MeterDelegate(meter_Out20SpanEvent);
           
            meter.P_ControlEvent += new MeterDelegate(meter_P_ControlEvent);
            meter.I_ControlEvent += new MeterDelegate(meter_I_ControlEvent);
            meter.PredictorEvent += new MeterDelegate(meter_PredictorEvent);
            meter.BoxCarEvent += new MeterDelegate(meter_BoxCarEvent);
            meter.MinPWM_Event += new MeterDelegate(meter_MinPWM_Event);
            meter.MaxPWM_Event += new MeterDelegate(meter_MaxPWM_Event);
            meter.PercentCutOffEvent += new MeterDelegate(meter_PercentCutOffEvent);
        }

        #region Meter Events

        /// <summary>
        /// Updates flow only. The counter is advanced here but this label text shows only the port
        /// name, not the count.
        /// </summary>
        void meter_FlowEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.Flow = e.Data;

            try
            {
                // Wraps at 999999 here (999999 + 1 = 1000000 exceeds it and resets to 0), whereas
                // the flow/setpoint handlers below wrap at 999999999.
                Parameters.PortHost.Counter++;
                if (Parameters.PortHost.Counter > 999999)
                {
                    Parameters.PortHost.Counter = 0;
                }

                cLib.SetLabelText(flowDisplay, Parameters.User.Flow);
                cLib.SetLabelText(comPortCountLabel, "Comm Port: " + Parameters.PortHost.Name + ": ");
                
            }
            catch (Exception)
            {
                //cannot set flow display.
                return;
            }    
        }

        /// <summary>
        /// Reply layout is flow;setpoint;dac, e.g. "12.5;10;2048" gives flow "12.5", setpoint shown
        /// as "10.00" and "valve dac: 2048". Parameters.User.Setpoint keeps the raw "10" while the
        /// label gets the formatted text.
        /// </summary>
        void meter_FlowSetpointDacEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            // The reads of s1[0] and s1[1] sit before the try, so the split must yield at least
            // two fields; a third is read only for controllers, inside the try.
            string[] s1 = e.Data.Split(';');
            Parameters.User.Flow = s1[0];
            Parameters.User.Setpoint = s1[1];
            
            Parameters.PortHost.Counter++;
            if (Parameters.PortHost.Counter > 999999999)
            {
                Parameters.PortHost.Counter = 0;
            }
            
            try
            {
                cLib.SetLabelText(flowDisplay, Parameters.User.Flow);
                // -1 asks MeterFormatter to pick the decimal places from the magnitude.
                cLib.SetLabelText(setpointDisplay, MeterFormatter(s1[1], -1));
                
                //valve drive (DAC)
                if (Parameters.User.IsController)
                {
                    // IsController comes from meter_TypeEvent; until a Type reply arrives the DAC
                    // value is blanked.
                    cLib.SetLabelText(dacDisplay, "valve dac: " + s1[2]);
                }
                else
                {
                    cLib.SetLabelText(dacDisplay, " ");
                }
                
                cLib.SetLabelText(comPortCountLabel, "Comm Port: " + Parameters.PortHost.Name + ": ");
            }
            catch (Exception)
            {
                //cannot set flow & setpont displays.
                return;
            }         

        }

        /// <summary>
        /// Sets the current gas label directly, unlike meter_GasNameEvent, which only stores
        /// per-index names.
        /// </summary>
        void meter_CrntGasNameEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.GasName = e.Data;
            cLib.SetLabelText(gasDisplay, Parameters.User.GasName);
            GasNameWaitEvent.Set();

        }

        /// <summary>
        /// The tuning handlers below only store the raw string in Parameters.Tune; they neither
        /// touch the comm light nor reset comTimeOut, so such replies alone do not keep the light
        /// green.
        /// </summary>
        void meter_PercentCutOffEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Tune.PercentCutoff = e.Data;
        }

        void meter_MaxPWM_Event(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Tune.MaxPWM = e.Data;
        }

        void meter_MinPWM_Event(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Tune.MinPWM = e.Data;
        }

        void meter_BoxCarEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Tune.BoxCar = e.Data;
        }

        void meter_PredictorEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Tune.Predictor = e.Data;
        }

        void meter_I_ControlEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Tune.IControl = e.Data;
        }

        void meter_P_ControlEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Tune.PControl = e.Data;
        }

        
        /// <summary>
        /// The analog handlers from here on each store one raw string in Parameters.Analog, with no
        /// parsing and no display update.
        /// </summary>
        void meter_Out20SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutTwentySpan = e.Data;
        }

        void meter_Out10SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutTenSpan = e.Data;
        }

        void meter_Out5SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutFiveSpan = e.Data;
        }

        void meter_Out20ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutTwentyZero = e.Data;
        }

        void meter_Out4ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutFourZero = e.Data;
        }
        void meter_Out10ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutTenZero = e.Data;
        }
       
        void meter_Out1ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutOneZero = e.Data;
        }

        void meter_Out5ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.OutFiveZero = e.Data;
        }

        void meter_Measured20SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredTwentySpan = e.Data;
        }

        void meter_Measured10SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredTenSpan = e.Data;
        }

        void meter_Measured5SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredFiveSpan = e.Data;
        }

        void meter_Measured20ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredTwentyZero = e.Data;
        }

        void meter_Measured4ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredFourZero = e.Data;
        }

        void meter_Measured10ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredTenZero = e.Data;
        }

        void meter_Measured1ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredOneZero = e.Data;
        }

        void meter_Measured5ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.MeasuredFiveZero = e.Data;
        }

        void meter_In20SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InTwentySpan = e.Data;
        }

        void meter_In10SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InTenSpan = e.Data;
        }

        void meter_In5SpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InFiveSpan = e.Data;
        }

        void meter_In20ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InTwentyZero = e.Data;
        }

        void meter_In4ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InFourZero = e.Data;
        }

        void meter_In10ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InTenZero = e.Data;
        }

        void meter_In1ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InOneZero = e.Data;
        }

        void meter_In5ZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Analog.InFiveZero = e.Data;
        }

        /// <summary>
        /// Layout is gas digit, point digit, value: "37123.4" gives gas 3, point 7 and Flow[3,7] =
        /// "123.4". Only single-digit indexes fit, a non-digit makes Convert.ToInt32 throw, and
        /// both indexes must be inside the array bounds set by MeterParameters.
        /// </summary>
        void meter_CaliFlowDataEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            int gas_index = Convert.ToInt32(e.Data.Substring(0, 1));
            int point_index = Convert.ToInt32(e.Data.Substring(1, 1));
            Parameters.Cali.Flow[gas_index, point_index] = e.Data.Substring(2);
        }

        /// <summary>
        /// Same gas/point/value layout as meter_CaliFlowDataEvent, stored in the Diff table
        /// instead.
        /// </summary>
        void meter_CaliDiffDataEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            int gas_index = Convert.ToInt32(e.Data.Substring(0, 1));
            int point_index = Convert.ToInt32(e.Data.Substring(1, 1));
            Parameters.Cali.Diff[gas_index, point_index] = e.Data.Substring(2);
        }

        /// <summary>
        /// Layout is gas digit then value: "212" stores "12" in Points[2]. Every per-gas handler
        /// also leaves Cali.GasIndex at the gas of the last reply.
        /// </summary>
        void meter_GasPointsEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            Parameters.Cali.Points[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        /// <summary>
        /// Span, Zero, KFactor and Density below use the same one-digit gas prefix as
        /// meter_GasPointsEvent.
        /// </summary>
        void meter_GasSpanEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            Parameters.Cali.Span[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        void meter_GasZeroEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            Parameters.Cali.Zero[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        void meter_GasKFactorEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            Parameters.Cali.KFactor[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }

        void meter_GasDensityEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            Parameters.Cali.Density[Convert.ToInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);
        }


        private string MeterFormatter(string value, int places)
        {
            double big = Convert.ToDouble(value);

            if (places < 0)
            {
                // Negative values fail every test and fall through to three places: "-50" gives
                // "-50.000".
                if (big >= 1000)
                {
                    // Convert.ToInt32 rounds to the nearest integer and a bare point is appended,
                    // so 1500 shows as "1500.".
                    return Convert.ToInt32(big).ToString() + ".";
                }
                else if (big >= 100)
                {
                    return big.ToString("F1");
                }
                else if (big >= 10)
                {
                    return big.ToString("F2");
                }
                else
                {
                    return big.ToString("F3");
                }
            }
            else
            {
                return big.ToString("F" + places.ToString());
            }
        }

        /// <summary>
        /// Layout is gas digit then full scale, e.g. "2100" stores "100" in Cali.FullScale[2].
        /// User.FullScale takes the raw value for any gas, but it is reformatted and shown only
        /// when the digit matches the selected gas.
        /// </summary>
        void meter_GasFullScaleEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.Cali.GasIndex = e.Data.Substring(0,1);
            Parameters.User.FullScale = e.Data.Substring(1);
            Parameters.Cali.FullScale[Convert.ToUInt32(e.Data.Substring(0, 1))] = e.Data.Substring(1);

            // Compares strings, so it matches only when GasNameIndex, stored by
            // meter_GasIndexEvent, holds exactly the same single character.
            if (Parameters.User.GasNameIndex == Parameters.Cali.GasIndex)
            {
                try
                {
                    Parameters.User.FullScale = MeterFormatter(e.Data.Substring(1), -1);
                    cLib.SetLabelText(fullScaleDisplay, Parameters.User.FullScale);
                }
                catch (Exception)
                {
                    //cannot set display.
                    return;
                }
            }
            
            // Reached after a match only if the label update did not throw; on a non-matching gas
            // it is reached directly.
            FullScaleWaitEvent.Set();
        }

        /// <summary>
        /// Layout is gas digit then name, e.g. "2N2" stores "N2" in GasName[2]; User.GasName is
        /// overwritten too, but no label changes here.
        /// </summary>
        void meter_GasNameEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            int cIndex;
            string gName;

            cIndex = Convert.ToInt32(e.Data.Substring(0, 1));
            gName = e.Data.Substring(1);
            Parameters.Cali.GasIndex = e.Data.Substring(0, 1);
            Parameters.User.GasName = gName;
            Parameters.Cali.GasName[cIndex] = gName;

        }

        /// <summary>
        /// Only the exact text "Controller" counts as a controller; any other reply clears
        /// IsController and disables the setpoint panel.
        /// </summary>
        void meter_TypeEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.ID.Type = e.Data;

            if (Parameters.ID.Type == "Controller")
            {
                Parameters.User.IsController = true;
            }
            else
            {
                Parameters.User.IsController = false;
                // May run off the UI thread, hence the Invoke-capable helper rather than setting
                // Enabled directly.
                SetPanelEnable(setpointPanel, false);
            }

            // Manual-reset handle, so it stays set for every later waiter.
            TypeWaitEvent.Set();
        }

        //delegate and method to set the setpoint box enable or not
        private delegate void SetPanelCallback(Panel panel, bool flag);

        /// <summary>
        /// When called from a non-UI thread it re-invokes itself through panel.Invoke, which blocks
        /// the caller until the UI thread has applied the flag.
        /// </summary>
        public void SetPanelEnable(Panel panel, bool flag)
        {
            if (panel.InvokeRequired)
            {

                SetPanelCallback d = new SetPanelCallback(SetPanelEnable);
                panel.Invoke(d, new object[] { panel, flag });
            }
            else
            {
                panel.Enabled = flag;
            }
        }

        //end delegate/method


        void meter_SyncAllEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        void meter_SyncEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        /// <summary>
        /// The ID and user handlers from here store the raw reply only; none updates a label or the
        /// comm light.
        /// </summary>
        void meter_DateEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.ID.Date = e.Data;
        }

        void meter_ManufactureNumberEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.ID.ManufactureNumber = e.Data;
        }

        void meter_SerialNumberEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.ID.SerialNumber = e.Data;
        }

        void meter_VersionNumberEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.ID.Version = e.Data;
        }

        void meter_OutputSourceEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.User.AnalogOut = e.Data;
        }

        void meter_ValveEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.User.ValveIndex = e.Data;
        }

        /// <summary>
        /// Both setpointSourceDisplay and the hidden outputLabel get the same text.
        /// </summary>
        void meter_SetpointSourceEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            // Depends on IsController already being set by a Type reply; GetParameters sends
            // "Type" before "Inpt" for that reason. A non-controller shows an empty source.
            if (Parameters.User.IsController)
            {
                //The manufacturer sees sp_src Pilot/RS232 when the 'USER' sees Digital.  
                //This checks for Pilot/RS232 and reports to the User as Digital
                if (e.Data == "Pilot/RS232")
                {
                    Parameters.User.SetpointSource = "Digital";
                }
                else
                {
                    Parameters.User.SetpointSource = e.Data;
                }
            }
            else
            {
                Parameters.User.SetpointSource = "";
            }

            try
            {
                cLib.SetLabelText(setpointSourceDisplay, Parameters.User.SetpointSource);
                cLib.SetLabelText(outputLabel, Parameters.User.SetpointSource);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }

            // Not reached if a label update throws.
            SPSourceWaitEvent.Set(); 
        }

        /// <summary>
        /// The one unit string is applied to the flow, setpoint and full scale labels alike.
        /// </summary>
        void meter_UnitsEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.Units = e.Data;
            
            try
            {
                cLib.SetLabelText(flowUnitsDisplay, Parameters.User.Units);
                cLib.SetLabelText(setpointUnitsDisplay, Parameters.User.Units);
                cLib.SetLabelText(fullScaleUnitsDisplay, Parameters.User.Units);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }
            
            UnitsWaitEvent.Set(); 
        }

        void meter_StreamEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        /// <summary>
        /// e.Data must be numeric and a valid index into Cali.GasName; the name is looked up from
        /// names already stored by meter_GasNameEvent. The raw string goes to GasNameIndex, which
        /// meter_GasFullScaleEvent compares against.
        /// </summary>
        void meter_GasIndexEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            int gasIndex = Convert.ToInt32(e.Data);

            Parameters.Cali.GasIndex = e.Data;
            Parameters.User.GasNameIndex = e.Data;
            Parameters.User.GasName = Parameters.Cali.GasName[gasIndex];
            
        }

        void meter_PassWordEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.ID.Password = e.Data;
        }

        void meter_ValveRamEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        void meter_ValveFlashEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        void meter_ValveIndexEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        void meter_OutputIndexEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        void meter_SetpointIndexEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
        }

        /// <summary>
        /// Converts the meter's 1-based unit index to 0-based text: "3" becomes "2". Non-numeric
        /// input throws.
        /// </summary>
        void meter_UnitIndexEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            Parameters.User.UnitIndex = (Convert.ToInt32(e.Data) - 1).ToString();
        }

        /// <summary>
        /// Shows the raw full scale unformatted, unlike meter_GasFullScaleEvent.
        /// </summary>
        void meter_FullScaleEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.FullScale = e.Data;
            
            try
            {
                cLib.SetLabelText(fullScaleDisplay, Parameters.User.FullScale);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }            

            FullScaleWaitEvent.Set(); 
        }

        /// <summary>
        /// The analog, active, RAM and flash setpoint handlers all format with MeterFormatter; only
        /// RAM and flash signal a wait handle.
        /// </summary>
        void meter_SetpointAnalogEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.Setpoint = MeterFormatter(e.Data, -1);
            
            try
            {
                cLib.SetLabelText(setpointDisplay, Parameters.User.Setpoint);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }        
        }

        void meter_SetpointRamEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.Setpoint = MeterFormatter(e.Data, -1);
            
            try
            {
                cLib.SetLabelText(setpointDisplay, Parameters.User.Setpoint);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }
            
            // Skipped if the label update threw.
            SPRamWaitEvent.Set();

        }

        void meter_SetpointFlashEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.Setpoint = MeterFormatter(e.Data, -1);
            
            try
            {
                cLib.SetLabelText(setpointDisplay, Parameters.User.Setpoint);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }
            
            SPFlashWaitEvent.Set();
        }

        void meter_SetpointActiveEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.Setpoint = MeterFormatter(e.Data, -1);
            
            try
            {
                cLib.SetLabelText(setpointDisplay, Parameters.User.Setpoint);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }            
        }

        /// <summary>
        /// Unlike its siblings, this stores and shows the setpoint without formatting.
        /// </summary>
        void meter_SetpointEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            Parameters.User.Setpoint = e.Data;
            
            try
            {
                cLib.SetLabelText(setpointDisplay, Parameters.User.Setpoint);
            }
            catch (Exception)
            {
                //cannot set display.
                return;
            }            
        }

        /// <summary>
        /// Same body as meter_FlowSetpointEvent: layout is flow;setpoint, and the label shows the
        /// port name followed by the running reply count, e.g. name + ": 42".
        /// </summary>
        void meter_FlowSetpointRDiffEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            // As in the DAC handler, the split must yield at least two fields before the try is
            // reached.
            string[] s1 = e.Data.Split(';');
            Parameters.User.Flow = s1[0];
            Parameters.User.Setpoint = MeterFormatter(s1[1], -1);

            Parameters.PortHost.Counter++;
            if (Parameters.PortHost.Counter > 999999999)
            {
                Parameters.PortHost.Counter = 0;
            }
            
            try
            {
                cLib.SetLabelText(flowDisplay, Parameters.User.Flow);
                cLib.SetLabelText(setpointDisplay, Parameters.User.Setpoint);
                cLib.SetLabelText(comPortCountLabel, Parameters.PortHost.Name + ": " + Parameters.PortHost.Counter.ToString());
            }
            catch (Exception)
            {
                //cannot set flow & setpont displays.
                return;
            }         
        }

        /// <summary>
        /// Setpoint is formatted before it is stored, so Parameters.User.Setpoint holds display
        /// text here.
        /// </summary>
        void meter_FlowSetpointEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            string[] s1 = e.Data.Split(';');
            Parameters.User.Flow = s1[0];
            Parameters.User.Setpoint = MeterFormatter(s1[1], -1);

            Parameters.PortHost.Counter++;
            if (Parameters.PortHost.Counter > 999999999)
            {
                Parameters.PortHost.Counter = 0;
            }

            try
            {
                cLib.SetLabelText(flowDisplay, Parameters.User.Flow);
                cLib.SetLabelText(setpointDisplay, Parameters.User.Setpoint);
                cLib.SetLabelText(comPortCountLabel, Parameters.PortHost.Name + ": " + Parameters.PortHost.Counter.ToString());
            }
            catch (Exception)
            {
                //cannot set flow & setpont displays.
                return;
            }         
        }

        /// <summary>
        /// Shows the third ';' field in dacDisplay without a prefix; there is no try, so a reply
        /// with fewer than three fields throws back into the caller.
        /// </summary>
        void meter_TotalDiffMaEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            //changed for User485 to output valve index

            cLib.SetButtonColor(commLight, System.Drawing.Color.Lime);    //set commLight color to green when get respond
            comTimeOut = 2;     //set commumincation time out to 2

            string[] s1 = e.Data.Split(';');

            cLib.SetLabelText(dacDisplay, s1[2]);
        }

        #endregion


        #region ManualCalibrationForm Initialize/Close

        /// <summary>
        /// Order matters: controls must exist before handlers or FlowObject use them, Parameters
        /// before the Meter that takes its PortHost, cLib before handlers can fire, and the polling
        /// thread last.
        /// </summary>
        public ManualCalibrationForm()
        {
            InitializeComponent();

            // Replaces the title set in InitializeComponent.
            this.Text = "User Software 50 Series ";
            

            //Initialize properties common to all meter types:
            Parameters = new MeterParameters.MeterParameters();

            //this class handles all meter communication:
            meter = new FentaVia.MFPort.Meter(Parameters.PortHost);
            
            // fc shares the same Parameters and meter instances, not copies made here.
            fc = new FlowClass.FlowClass();
            fc.Mp = Parameters;
            fc.Meter = meter;

            cLib = new CallBackLib.CallBackLib();
            InitializeMeterEvents();

            meter.DeviceAddressEvent += new FentaVia.MFPort.MeterDelegate(meter_DeviceAddressEvent);

            //Start a thread to continuously send Fsdc to the meter.
            FlowThread = new Thread(new ParameterizedThreadStart(FlowTimer));
            // Hands the worker the FlowClass and the commLight button, whose BackColor acts as the
            // handshake between the handlers and FlowTimer.
            FlowObject flowobject = new FlowObject(fc, commLight);
            // Runs until Dispose aborts it; the loop itself never exits.
            FlowThread.Start(flowobject);

        }

        /// <summary>
        /// Turns a decimal address into lowercase hex without padding: "26" becomes "1a", "10"
        /// becomes "a". Non-numeric text throws.
        /// </summary>
        void meter_DeviceAddressEvent(object sender, FentaVia.MFPort.MFPort.MeterEventArgs e)
        {
            fc.Mp.PortHost.Address = Convert.ToInt32(e.Data).ToString("x");

            Parameters.PortHost.Counter = 0;

        }

        /// <summary>
        /// Static, so it works only through the passed FlowObject and the static comTimeOut. Colour
        /// meaning: Red while the port is closed, Lime just after a handler saw a reply, LightGreen
        /// once the loop has acknowledged it, Crimson after the countdown runs out.
        /// </summary>
        static void FlowTimer(object flowObject)
        {
            FlowObject flow = (FlowObject)flowObject;
            // A static method cannot use the form's cLib field, so it creates its own.
            CallBackLib.CallBackLib cLib = new CallBackLib.CallBackLib();    // the light is set on the window's thread
            //each loop will flash the commLight, before sleep
            cLib.SetButtonColor(flow.ActionButton, System.Drawing.Color.Red);
            while (true)
            {
                // With the port closed this outer loop ticks every 500 ms and keeps the light Red.
                Thread.Sleep(500);
                cLib.SetButtonColor(flow.ActionButton, System.Drawing.Color.Red);
                // Re-checked after every poll, so closing the port drops back to the outer loop.
                while (flow.FlowInstance.Meter.IsOpen)            //in case the other threads is sending out commands, the IsOpen flag tells if the port is open or not, if not open there is no need to send out command
                {
                    //if poll is true the meter will respond with data in 100ms
                    if (flow.FlowInstance.Mp.PortHost.Poll)
                    {
                        // Sent only while Poll is true; GetParameters clears Poll so this request
                        // does not interleave with its reads.
                        flow.FlowInstance.Meter.ReadMeter("Fsdc", "");
                        // A Crimson light matches neither branch and is left alone until a handler
                        // sets Lime again.
                        if (flow.ActionButton.BackColor == System.Drawing.Color.LightGreen)
                        {
                            comTimeOut--;
                            if (comTimeOut < 0)
                            {
                                cLib.SetButtonColor(flow.ActionButton, System.Drawing.Color.Crimson);
                                comTimeOut = 0;
                            }
                        }
                        else if (flow.ActionButton.BackColor == System.Drawing.Color.Lime)     //lime is set in event function
                        {
                            cLib.SetButtonColor(flow.ActionButton, System.Drawing.Color.LightGreen);
                            comTimeOut = 2;
                        }
                    }
                    //if there is no respond, the light should be changed to crimson after 1 seconds, if there is respond, turn it back to green
                    else
                    {
                        // While polling is paused the countdown still runs, but a Lime light is
                        // not demoted here; replies to GetParameters' reads reset comTimeOut
                        // through the handlers.
                        comTimeOut--;
                        if (comTimeOut < 0)     //no reply from meter, turn commlight to red
                        {
                            cLib.SetButtonColor(flow.ActionButton, System.Drawing.Color.Crimson);
                            comTimeOut = 0;
                        }
                    }
                    
                    // The interval is three times SleepTime in milliseconds; if SleepTime were
                    // 100, polls would be 300 ms apart and a silent meter would go Crimson about
                    // 900 ms after the last demotion.
                    Thread.Sleep(flow.FlowInstance.Mp.PortHost.SleepTime * 3);    //wait for next poll time, for slow commmunication we need sleep more
                }//end while
            }
        }
        #endregion

        #region ManualCalibrationForm Menu Button Events

        /// <summary>
        /// Opens the port window without blocking, at this form's position, and restarts the reply
        /// count.
        /// </summary>
        private void portToolStripMenuItem_Click(object sender, EventArgs e)
        {
            portWindow pw = new portWindow(fc, this.Location.X, this.Location.Y);
            pw.Show();

            Parameters.PortHost.Counter = 0;
        }

        /// <summary>
        /// Closes the meter and waits 100 ms before closing the form, which later leads to Dispose.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            //wait 100ms for all commands to be sent to meter.
            meter.Close();
            Thread.Sleep(100);
            
            //Close app.
            this.Close();
        }

        /// <summary>
        /// Reading runs on its own thread because GetParameters sleeps and sends several commands;
        /// with the port closed nothing is started.
        /// </summary>
        private void getParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (meter.IsOpen == false)
            {
                return;
            }

            ParamsThread = new Thread(new ThreadStart(GetParameters));
            ParamsThread.Start();
        }

        private void plotToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion

        private void ManualCalibrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
           
        }

        private void ManualCalibrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            
        }

        private void tuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// True for digits, control characters (so Backspace still works in a KeyPress filter),
        /// '.', '+', '-' and ','. It checks one character at a time, so "1-.2" passes.
        /// </summary>
        public bool IsFloatDigit(char cf)
        {
            return char.IsDigit(cf) || char.IsControl(cf) || cf == '.' || cf == '+' || cf == '-' || cf == ',';
        }

        private void analogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void tempCompToolStripMenuItem_Click(object sender, EventArgs e)
        {
          
        }
        

        /// <summary>
        /// Writes "Rsfy", waits 500 ms on the calling thread, then reads "Sall"; meter_SyncAllEvent
        /// does nothing with the reply.
        /// </summary>
        private void factoryResetButton_Click(object sender, EventArgs e)
        {
            meter.WriteMeter("Rsfy", "");
            Thread.Sleep(500);
            meter.ReadMeter("Sall", "");
        }

        private void factorySettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
          
        }

        private void ManualCalibrationForm_Load(object sender, EventArgs e)
        {
        }

        private void saveParametersToolStripMenuItem_Click(object sender, EventArgs e)
        {
           
        }

        private void infoMenuItem_Click(object sender, EventArgs e)
        {
            // Passes fc, so the Factory window shares this form's Parameters and meter.
            Factory.Factory ff = new Factory.Factory(fc, this.ProductVersion);
            ff.Show();
        }

        private void adjustMenuItem_Click(object sender, EventArgs e)
        {
            // Shares the live meter and Parameters and opens at this form's position without
            // blocking.
            MeterSettings ms = new MeterSettings(meter, Parameters,this.Location.X,this.Location.Y);
            ms.Show();
        }

        #region Private function for accessing meter parameters

        /// <summary>
        /// Runs on ParamsThread. The order is deliberate: Type first so IsController is known when
        /// the Inpt reply reaches meter_SetpointSourceEvent, and each reply is stored by its
        /// handler, which also signals the matching wait handle.
        /// </summary>
        private void GetParameters()
        {
            if (meter.IsOpen == false)
            {
                return;
            }

            // Stops FlowTimer sending "Fsdc" while these reads go out.
            Parameters.PortHost.Poll = false;   //confilict, so stop poll when reading parameters
            // Gives an in-flight poll time to finish before the first read.
            Thread.Sleep(300);
            meter.ReadMeter("Type", "");    
            meter.ReadMeter("Unts", "");        //read units
            meter.ReadMeter("Gnam", "");		//selected gas
            meter.ReadMeter("Fscl", "");		//full scale
            meter.ReadMeter("Inpt", "");		//setpoint source
            meter.ReadMeter("Setr", "");		//setpoint=ram
            meter.ReadMeter("Setf", "");		//setpoint=flash
            meter.ReadMeter("Setp", "");		//setpoint
            // Polling resumes once all reads have been sent.
            Parameters.PortHost.Poll = true;    //resume polling after reading parameters
        }

        #endregion

        private void addressBox_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Releases designer components, the meter, and the polling thread, whose endless loop has
        /// no other way out.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            meter.Dispose();
            FlowThread.Abort();

            base.Dispose(disposing);
        }
    }   
}
