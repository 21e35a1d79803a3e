/*
 * Gives Meter one public event and one protected virtual raiser for each factory calibration
 * setting, thirty-one pairs in all. The pairs fall into TC terms, control gains, a predictor, a
 * percent cut-off, a box car, PWM limits, and zero and span values for the Out, In and Measured
 * channels. Every raiser works the same way: if any handler is attached to its event, it calls
 * them with this Meter as sender and the given MeterEventArgs; otherwise it returns without
 * effect. No pair shares state with another, so they can be raised in any order or not at all.
 */
using System;
using System.IO.Ports;
using System.Security;

namespace FentaVia.MFPort
{
    public partial class Meter : IDisposable {
        /**
         * Factory Calibrations Events
         */
        public event MeterDelegate FactoryTCDiffDeltaEvent;
        /// <summary>
        /// Only code inside Meter or a derived class can raise the event, because an event can only
        /// be invoked from its declaring type. A subclass can override this method to inspect,
        /// change or drop e before calling base, and skipping the base call means no subscriber
        /// hears of it.
        /// </summary>
        protected virtual void OnFactoryTCDiffDeltaEvent(MFPort.MeterEventArgs e)
        {
            // With no subscribers the event field is null, and invoking it would throw
            // NullReferenceException, so this guard turns a raise with zero handlers into a no-op.
            if (FactoryTCDiffDeltaEvent != null)
            {
                // Handlers run synchronously on the calling thread in the order they were
                // attached; if one throws, the exception reaches the caller of this method and
                // later handlers in the list are not run.
                FactoryTCDiffDeltaEvent(this, e);
            }
        }
        public event MeterDelegate FactoryTCSpanModifierEvent;
        protected virtual void OnFactoryTCSpanModifierEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryTCSpanModifierEvent != null)
            {
                FactoryTCSpanModifierEvent(this, e);
            }
        }
        public event MeterDelegate FactoryTCTotalBVEvent;
        protected virtual void OnFactoryTCTotalBVEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryTCTotalBVEvent != null)
            {
                FactoryTCTotalBVEvent(this, e);
            }
        }
        public event MeterDelegate FactoryP_ControlEvent;
        protected virtual void OnFactoryP_ControlEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryP_ControlEvent != null)
            {
                FactoryP_ControlEvent(this, e);
            }
        }
        public event MeterDelegate FactoryI_ControlEvent;
        protected virtual void OnFactoryI_ControlEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryI_ControlEvent != null)
            {
                FactoryI_ControlEvent(this, e);
            }
        }
        /// <summary>
        /// Predictor, percent cut-off and box car each have their own event, with no link to each
        /// other or to the control gains above.
        /// </summary>
        public event MeterDelegate FactoryPredictorEvent;
        protected virtual void OnFactoryPredictorEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryPredictorEvent != null)
            {
                FactoryPredictorEvent(this, e);
            }
        }
        public event MeterDelegate FactoryPercentCutOffEvent;
        protected virtual void OnFactoryPercentCutOffEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryPercentCutOffEvent != null)
            {
                FactoryPercentCutOffEvent(this, e);
            }
        }
        public event MeterDelegate FactoryBoxCarEvent;
        protected virtual void OnFactoryBoxCarEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryBoxCarEvent != null)
            {
                FactoryBoxCarEvent(this, e);
            }
        }
        /// <summary>
        /// Min and max PWM are independent events; nothing here compares a min value carried in e
        /// with a max value, so any such rule must live with the caller or the handler.
        /// </summary>
        public event MeterDelegate FactoryMinPWM_Event;
        protected virtual void OnFactoryMinPWM_Event(MFPort.MeterEventArgs e)
        {
            if (FactoryMinPWM_Event != null)
            {
                FactoryMinPWM_Event(this, e);
            }
        }
        public event MeterDelegate FactoryMaxPWM_Event;
        protected virtual void OnFactoryMaxPWM_Event(MFPort.MeterEventArgs e)
        {
            if (FactoryMaxPWM_Event != null)
            {
                FactoryMaxPWM_Event(this, e);
            }
        }
        /// <summary>
        /// The Out zero events cover five keys, 5, 1, 10, 20 and 4, declared in that order;
        /// declaration order has no effect on when or whether they fire.
        /// </summary>
        public event MeterDelegate FactoryOut5ZeroEvent;
        protected virtual void OnFactoryOut5ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut5ZeroEvent != null)
            {
                FactoryOut5ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryOut1ZeroEvent;
        protected virtual void OnFactoryOut1ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut1ZeroEvent != null)
            {
                FactoryOut1ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryOut10ZeroEvent;
        protected virtual void OnFactoryOut10ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut10ZeroEvent != null)
            {
                FactoryOut10ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryOut20ZeroEvent;
        protected virtual void OnFactoryOut20ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut20ZeroEvent != null)
            {
                FactoryOut20ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryOut4ZeroEvent;
        protected virtual void OnFactoryOut4ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut4ZeroEvent != null)
            {
                FactoryOut4ZeroEvent(this, e);
            }
        }
        /// <summary>
        /// Out span events exist only for 5, 10 and 20, so the 1 and 4 zero events have no span
        /// counterpart.
        /// </summary>
        public event MeterDelegate FactoryOut5SpanEvent;
        protected virtual void OnFactoryOut5SpanEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut5SpanEvent != null)
            {
                FactoryOut5SpanEvent(this, e);
            }
        }
        public event MeterDelegate FactoryOut10SpanEvent;
        protected virtual void OnFactoryOut10SpanEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut10SpanEvent != null)
            {
                FactoryOut10SpanEvent(this, e);
            }
        }
        public event MeterDelegate FactoryOut20SpanEvent;
        protected virtual void OnFactoryOut20SpanEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryOut20SpanEvent != null)
            {
                FactoryOut20SpanEvent(this, e);
            }
        }
        /// <summary>
        /// The In channel repeats the Out layout: five zero events for 5, 1, 10, 20 and 4, followed
        /// by span events for 5, 10 and 20.
        /// </summary>
        public event MeterDelegate FactoryIn5ZeroEvent;
        protected virtual void OnFactoryIn5ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn5ZeroEvent != null)
            {
                FactoryIn5ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryIn1ZeroEvent;
        protected virtual void OnFactoryIn1ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn1ZeroEvent != null)
            {
                FactoryIn1ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryIn10ZeroEvent;
        protected virtual void OnFactoryIn10ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn10ZeroEvent != null)
            {
                FactoryIn10ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryIn20ZeroEvent;
        protected virtual void OnFactoryIn20ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn20ZeroEvent != null)
            {
                FactoryIn20ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryIn4ZeroEvent;
        protected virtual void OnFactoryIn4ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn4ZeroEvent != null)
            {
                FactoryIn4ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryIn5SpanEvent;
        protected virtual void OnFactoryIn5SpanEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn5SpanEvent != null)
            {
                FactoryIn5SpanEvent(this, e);
            }
        }
        public event MeterDelegate FactoryIn10SpanEvent;
        protected virtual void OnFactoryIn10SpanEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn10SpanEvent != null)
            {
                FactoryIn10SpanEvent(this, e);
            }
        }
        public event MeterDelegate FactoryIn20SpanEvent;
        protected virtual void OnFactoryIn20SpanEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryIn20SpanEvent != null)
            {
                FactoryIn20SpanEvent(this, e);
            }
        }
        /// <summary>
        /// The Measured group has only zero events for the same five keys and no span events at
        /// all.
        /// </summary>
        public event MeterDelegate FactoryMeasured5ZeroEvent;
        protected virtual void OnFactoryMeasured5ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryMeasured5ZeroEvent != null)
            {
                FactoryMeasured5ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryMeasured1ZeroEvent;
        protected virtual void OnFactoryMeasured1ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryMeasured1ZeroEvent != null)
            {
                FactoryMeasured1ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryMeasured10ZeroEvent;
        protected virtual void OnFactoryMeasured10ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryMeasured10ZeroEvent != null)
            {
                FactoryMeasured10ZeroEvent(this, e);
            }
        }
        public event MeterDelegate FactoryMeasured20ZeroEvent;
        protected virtual void OnFactoryMeasured20ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryMeasured20ZeroEvent != null)
            {
                FactoryMeasured20ZeroEvent(this, e);
            }
        }
        /// <summary>
        /// Like every other raiser, this one passes e through unchanged, so each handler reads
        /// whatever the raiser built before the call, including changes made by earlier handlers if
        /// the args type allows them.
        /// </summary>
        public event MeterDelegate FactoryMeasured4ZeroEvent;
        protected virtual void OnFactoryMeasured4ZeroEvent(MFPort.MeterEventArgs e)
        {
            if (FactoryMeasured4ZeroEvent != null)
            {
                FactoryMeasured4ZeroEvent(this, e);
            }
        }
    }
}
