/*
 * Declares the calibration-related events of Meter, each paired with a protected virtual On method
 * that raises it with the Meter as sender and the MeterEventArgs it is given. Every raiser follows
 * one pattern: it tests the event for null and, if any handler is attached, invokes the multicast
 * delegate on the calling thread. Subscribers attach with += and are called back in subscription
 * order. No other state is shared here, and the events need no particular call order.
 */
using System;
using System.IO.Ports;
using System.Windows;

using MeterEventArgs = FentaVia.MFPort.MFPort.MeterEventArgs;

namespace FentaVia.MFPort
{
    public partial class Meter : IDisposable
    {
        #region Event Handling 
        /// <summary>
        /// Raised through OnResetTCEvent. With no subscriber the field is null, so the null test
        /// turns raising into a no-op instead of a NullReferenceException.
        /// </summary>
        public event MeterDelegate ResetTCEvent;
        /// <summary>
        /// Protected virtual so a derived Meter can intercept it. An override that skips
        /// base.OnResetTCEvent keeps every subscriber from hearing the event, while one that calls
        /// base can run code before or after them.
        /// </summary>
        protected virtual void OnResetTCEvent(MeterEventArgs e)
        {
            if (ResetTCEvent != null)
            {
                ResetTCEvent(this, e);
            }
        }

        /// <summary>
        /// Handlers run synchronously inside OnResetCaliEvent, so the caller waits until the last
        /// handler returns.
        /// </summary>
        public event MeterDelegate ResetCaliEvent;
        protected virtual void OnResetCaliEvent(MeterEventArgs e)
        {
            if (ResetCaliEvent != null)
            {
                ResetCaliEvent(this, e);
            }
        }

        public event MeterDelegate ResetTuneEvent;
        protected virtual void OnResetTuneEvent(MeterEventArgs e)
        {
            if (ResetTuneEvent != null)
            {
                ResetTuneEvent(this, e);
            }
        }

        public event MeterDelegate ResetAnalogEvent;
        protected virtual void OnResetAnalogEvent(MeterEventArgs e)
        {
            if (ResetAnalogEvent != null)
            {
                ResetAnalogEvent(this, e);
            }
        }

        public event MeterDelegate ResetZeroEvent;
        protected virtual void OnResetZeroEvent(MeterEventArgs e)
        {
            if (ResetZeroEvent != null)
            {
                ResetZeroEvent(this, e);
            }
        }

        /// <summary>
        /// Handlers are called in subscription order. With handlers A then B attached, A runs
        /// first; if A throws, B is skipped and the exception propagates out of OnTestEvent to its
        /// caller.
        /// </summary>
        public event MeterDelegate TestEvent;
        protected virtual void OnTestEvent(MeterEventArgs e)
        {
            if (TestEvent != null)
            {
                TestEvent(this, e);
            }
        }

        public event MeterDelegate MarkEvent;
        protected virtual void OnMarkEvent(MeterEventArgs e)
        {
            if (MarkEvent != null)
            {
                MarkEvent(this, e);
            }
        }

        /// <summary>
        /// OnErrorEvent has no catch, so a handler that itself throws while reporting an error
        /// sends that new exception back to whoever raised the error.
        /// </summary>
        public event MeterDelegate ErrorEvent;
        protected virtual void OnErrorEvent(MeterEventArgs e)
        {
            if (ErrorEvent != null)
            {
                ErrorEvent(this, e);
            }
        }

        /// <summary>
        /// The FlowArray, DiffArray and GasParamsArray events carry their payload only through the
        /// MeterEventArgs passed in; nothing here builds or inspects it.
        /// </summary>
        public event MeterDelegate FlowArrayEvent;
        protected virtual void OnFlowArrayEvent(MeterEventArgs e)
        {
            if (FlowArrayEvent != null)
            {
                FlowArrayEvent(this, e);
            }
        }

        public event MeterDelegate DiffArrayEvent;
        protected virtual void OnDiffArrayEvent(MeterEventArgs e)
        {
            if (DiffArrayEvent != null)
            {
                DiffArrayEvent(this, e);
            }
        }

        public event MeterDelegate GasParamsArrayEvent;
        protected virtual void OnGasParamsArrayEvent(MeterEventArgs e)
        {
            if (GasParamsArrayEvent != null)
            {
                GasParamsArrayEvent(this, e);
            }
        }

        public event MeterDelegate ApplyKFactorEvent;
        protected virtual void OnApplyKFactorEvent(MeterEventArgs e)
        {
            if (ApplyKFactorEvent != null)
            {
                ApplyKFactorEvent(this, e);
            }
        }

        /// <summary>
        /// The Gas-prefixed events from here down to GasParamsEvent share one shape. Adding another
        /// means declaring a MeterDelegate event and a matching protected virtual raiser that
        /// passes this as sender.
        /// </summary>
        public event MeterDelegate GasNameEvent;
        protected virtual void OnGasNameEvent(MeterEventArgs e)
        {
            if (GasNameEvent != null)
            {
                GasNameEvent(this, e);
            }
        }

        public event MeterDelegate GasKFactorEvent;
        protected virtual void OnGasKFactorEvent(MeterEventArgs e)
        {
            if (GasKFactorEvent != null)
            {
                GasKFactorEvent(this, e);
            }
        }

        public event MeterDelegate GasDensityEvent;
        protected virtual void OnGasDensityEvent(MeterEventArgs e)
        {
            if (GasDensityEvent != null)
            {
                GasDensityEvent(this, e);
            }
        }

        public event MeterDelegate GasZeroEvent;
        protected virtual void OnGasZeroEvent(MeterEventArgs e)
        {
            if (GasZeroEvent != null)
            {
                GasZeroEvent(this, e);
            }
        }

        public event MeterDelegate GasSpanEvent;
        protected virtual void OnGasSpanEvent(MeterEventArgs e)
        {
            if (GasSpanEvent != null)
            {
                GasSpanEvent(this, e);
            }
        }

        public event MeterDelegate GasFullScaleEvent;
        protected virtual void OnGasFullScaleEvent(MeterEventArgs e)
        {
            if (GasFullScaleEvent != null)
            {
                GasFullScaleEvent(this, e);
            }
        }

        public event MeterDelegate GasPointsEvent;
        protected virtual void OnGasPointsEvent(MeterEventArgs e)
        {
            if (GasPointsEvent != null)
            {
                GasPointsEvent(this, e);
            }
        }

        public event MeterDelegate GasInfoEvent;
        protected virtual void OnGasInfoEvent(MeterEventArgs e)
        {
            if (GasInfoEvent != null)
            {
                GasInfoEvent(this, e);
            }
        }

        public event MeterDelegate GasParamsEvent;
        protected virtual void OnGasParamsEvent(MeterEventArgs e)
        {
            if (GasParamsEvent != null)
            {
                GasParamsEvent(this, e);
            }
        }

        /// <summary>
        /// The sender is always this Meter, so one handler subscribed to CaliFlowDataEvent on
        /// several meters can tell them apart by the sender argument.
        /// </summary>
        public event MeterDelegate CaliFlowDataEvent;
        protected virtual void OnCaliFlowDataEvent(MeterEventArgs e)
        {
            if (CaliFlowDataEvent != null)
            {
                CaliFlowDataEvent(this, e);
            }
        }

        public event MeterDelegate CaliDiffDataEvent;
        protected virtual void OnCaliDiffDataEvent(MeterEventArgs e)
        {
            if (CaliDiffDataEvent != null)
            {
                CaliDiffDataEvent(this, e);
            }
        }


        /// <summary>
        /// Nothing here switches threads. If the TC raisers are called off the UI thread, WPF
        /// handlers must marshal to the UI thread themselves before touching elements.
        /// </summary>
        public event MeterDelegate TCMinMaxEvent;
        protected virtual void OnTCMinMaxEvent(MeterEventArgs e)
        {
            if (TCMinMaxEvent != null)
            {
                TCMinMaxEvent(this, e);
            }
        }

        public event MeterDelegate TCTemperatureEvent;
        protected virtual void OnTCTemperatureEvent(MeterEventArgs e)
        {
            if (TCTemperatureEvent != null)
            {
                TCTemperatureEvent(this, e);
            }
        }

        public event MeterDelegate TCDiffDeltaEvent;
        protected virtual void OnTCDiffDeltaEvent(MeterEventArgs e)
        {
            if (TCDiffDeltaEvent != null)
            {
                TCDiffDeltaEvent(this, e);
            }
        }

        public event MeterDelegate TCSpanModifierEvent;
        protected virtual void OnTCSpanModifierEvent(MeterEventArgs e)
        {
            if (TCSpanModifierEvent != null)
            {
                TCSpanModifierEvent(this, e);
            }
        }

        public event MeterDelegate TCTotalBVEvent;
        protected virtual void OnTCTotalBVEvent(MeterEventArgs e)
        {
            if (TCTotalBVEvent != null)
            {
                TCTotalBVEvent(this, e);
            }
        }

        /// <summary>
        /// Adding handlers with += and removing them with -= changes which handlers
        /// OnP_ControlEvent reaches. Removing a handler that was never added leaves the list
        /// unchanged.
        /// </summary>
        public event MeterDelegate P_ControlEvent;
        protected virtual void OnP_ControlEvent(MeterEventArgs e)
        {
            if (P_ControlEvent != null)
            {
                P_ControlEvent(this, e);
            }
        }


        public event MeterDelegate I_ControlEvent;
        protected virtual void OnI_ControlEvent(MeterEventArgs e)
        {
            if (I_ControlEvent != null)
            {
                I_ControlEvent(this, e);
            }
        }

        public event MeterDelegate PredictorEvent;
        protected virtual void OnPredictorEvent(MeterEventArgs e)
        {
            if (PredictorEvent != null)
            {
                PredictorEvent(this, e);
            }
        }

        /// <summary>
        /// Like every event in this file, PercentCutOffEvent is a field-like event, so code outside
        /// Meter can only add or remove handlers and cannot raise it or read its subscriber list.
        /// </summary>
        public event MeterDelegate PercentCutOffEvent;
        protected virtual void OnPercentCutOffEvent(MeterEventArgs e)
        {
            if (PercentCutOffEvent != null)
            {
                PercentCutOffEvent(this, e);
            }
        }
        #endregion
    }


}
