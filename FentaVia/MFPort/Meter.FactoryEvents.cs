/*
 * Defines the events that a Meter raises for writing, erasing and reading factory data, each
 * paired with a protected virtual raiser. A raiser takes a MeterEventArgs, checks whether any
 * handler is attached, and if so invokes the event with this meter as sender and the same args.
 * With no subscribers a raise does nothing. Handlers run synchronously on the thread that calls
 * the raiser, so a slow or throwing handler delays or aborts that caller. Events are independent:
 * subscribing to one has no effect on raising any other.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.IO.Ports;
using System.Timers;
using MeterParameters;

using MeterEventArgs = FentaVia.MFPort.MFPort.MeterEventArgs;

namespace FentaVia.MFPort
{
    public partial class Meter : IDisposable
    {
        #region Events Interaction
        #region Write
        /// <summary>
        /// event handler for setting up Date
        /// </summary>
        public event MeterDelegate WriteDateEvent;
        /// <summary>
        /// Being protected virtual, a derived meter can override this to filter, log or suppress
        /// the event; an override must call the base method for subscribers to still be notified.
        /// </summary>
        protected virtual void OnWriteDateEvent(MeterEventArgs e)
        {
            // The event field is null when no handler has ever been attached or all have been
            // removed, so this check turns a raise with no subscribers into a no-op instead of a
            // NullReferenceException.
            if (WriteDateEvent != null)
            {
                // The call runs every attached handler in order of subscription and returns only
                // after the last one finishes; with handlers A then B attached, A runs first, then
                // B.
                WriteDateEvent(this, e);
            }
        }
        /// <summary>
        /// event handler for setting up Device Type
        /// </summary>
        public event MeterDelegate WriteTypeEvent;
        /// <summary>
        /// The args object is passed through unchanged, so a null e reaches handlers as null and
        /// each handler that reads it must allow for that.
        /// </summary>
        protected virtual void OnWriteTypeEvent(MeterEventArgs e)
        {
            if (WriteTypeEvent != null)
            {
                // If a handler throws, the exception leaves OnWriteTypeEvent to its caller and
                // handlers subscribed after it are not run for this raise.
                WriteTypeEvent(this, e);
            }
        }
        /// <summary>
        /// event handler for setting up Device Factory
        /// </summary>
        public event MeterDelegate WriteFactoryEvent;
        /// <summary>
        /// Sender is always this meter, so a single handler attached to several meters can tell
        /// which meter raised the event.
        /// </summary>
        protected virtual void OnWriteFactoryEvent(MeterEventArgs e)
        {
            if (WriteFactoryEvent != null)
            {
                // Handlers receive the same args instance in turn, so a change one handler makes
                // to e is seen by the handlers after it.
                WriteFactoryEvent(this, e);
            }
        }
        /// <summary>
        /// event handler for setting up Flash Data
        /// </summary>
        public event MeterDelegate WriteFlashEvent;
        /// <summary>
        /// Same pattern as the other raisers: nothing runs when WriteFlashEvent has no subscribers.
        /// </summary>
        protected virtual void OnWriteFlashEvent(MeterEventArgs e)
        {
            if (WriteFlashEvent != null)
            {
                // Attaching the same handler twice makes it run twice per raise; removing it once
                // takes away only one of the two entries.
                WriteFlashEvent(this, e);
            }
        }
        #endregion
        #region Erase
        /// <summary>
        /// event erase all of the FLASH
        /// </summary>
        public event MeterDelegate EraseFlashEvent;
        /// <summary>
        /// Erase has its own event, so subscribers to the write or read events are not called when
        /// this one is raised.
        /// </summary>
        protected virtual void OnEraseFlashEvent(MeterEventArgs e)
        {
            if (EraseFlashEvent != null)
            {
                // Runs synchronously; the caller of OnEraseFlashEvent does not continue until
                // every erase handler has returned.
                EraseFlashEvent(this, e);
            }
        }
        #endregion
        #region Read
        /// <summary>
        /// event read all of the FLASH
        /// </summary>
        public event MeterDelegate ReadFlashEvent;
        /// <summary>
        /// An override in a derived class that skips the base call stops ReadFlashEvent subscribers
        /// from being notified at all.
        /// </summary>
        protected virtual void OnReadFlashEvent(MeterEventArgs e)
        {
            if (ReadFlashEvent != null)
            {
                // Worked case: with handlers A and B attached, one raise runs A then B; after A is
                // removed only B runs; after B is also removed the field is null and the guard
                // skips the call.
                ReadFlashEvent(this, e);
            }
        }
        /// <summary>
        /// event read setpoint
        /// </summary>
        public event MeterDelegate FactorySetpointEvent;
        /// <summary>
        /// Each read-type raiser forwards its args without inspecting them, so what e carries is
        /// decided entirely by the code that calls it.
        /// </summary>
        protected virtual void OnFactorySetpointEvent(MeterEventArgs e)
        {
            if (FactorySetpointEvent != null)
            {
                FactorySetpointEvent(this, e);
            }
        }
        /// <summary>
        /// event read unit index
        /// </summary>
        public event MeterDelegate FactoryUnitIndexEvent;
        /// <summary>
        /// Raising with no subscribers is harmless, so callers need not check FactoryUnitIndexEvent
        /// themselves before calling this.
        /// </summary>
        protected virtual void OnFactoryUnitIndexEvent(MeterEventArgs e)
        {
            if (FactoryUnitIndexEvent != null)
            {
                FactoryUnitIndexEvent(this, e);
            }
        }
        /// <summary>
        /// event read unit setpoint index
        /// </summary>
        public event MeterDelegate FactorySetpointIndexEvent;
        /// <summary>
        /// Handlers here are separate from FactoryUnitIndexEvent handlers even though both deal
        /// with indexes.
        /// </summary>
        protected virtual void OnFactorySetpointIndexEvent(MeterEventArgs e)
        {
            if (FactorySetpointIndexEvent != null)
            {
                FactorySetpointIndexEvent(this, e);
            }
        }
        /// <summary>
        /// event read Analog Output index
        /// </summary>
        public event MeterDelegate FactoryOutputIndexEvent;
        /// <summary>
        /// Like every raiser in this file, this one returns nothing and reports no handler result
        /// back to the caller.
        /// </summary>
        protected virtual void OnFactoryOutputIndexEvent(MeterEventArgs e)
        {
            if (FactoryOutputIndexEvent != null)
            {
                FactoryOutputIndexEvent(this, e);
            }
        }
        /// <summary>
        /// event read Valve Index
        /// </summary>
        public event MeterDelegate FactoryValveIndexEvent;
        /// <summary>
        /// Derived classes override this to react to the event without subscribing to it.
        /// </summary>
        protected virtual void OnFactoryValveIndexEvent(MeterEventArgs e)
        {
            if (FactoryValveIndexEvent != null)
            {
                FactoryValveIndexEvent(this, e);
            }
        }
        /// <summary>
        /// event read Pass Word Programable
        /// </summary>
        public event MeterDelegate FactoryPassWordEvent;
        /// <summary>
        /// Args reach handlers exactly as given; this method neither copies nor clears them.
        /// </summary>
        protected virtual void OnFactoryPassWordEvent(MeterEventArgs e)
        {
            if (FactoryPassWordEvent != null)
            {
                FactoryPassWordEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas Index
        /// </summary>
        public event MeterDelegate FactoryGasIndexEvent;
        /// <summary>
        /// A handler that throws here prevents later FactoryGasIndexEvent handlers from running for
        /// this raise.
        /// </summary>
        protected virtual void OnFactoryGasIndexEvent(MeterEventArgs e)
        {
            if (FactoryGasIndexEvent != null)
            {
                FactoryGasIndexEvent(this, e);
            }
        }
        /// <summary>
        /// event read Stream
        /// </summary>
        public event MeterDelegate FactoryStreamEvent;
        /// <summary>
        /// Same guard-then-invoke steps as the other raisers; no subscribers means no work.
        /// </summary>
        protected virtual void OnFactoryStreamEvent(MeterEventArgs e)
        {
            if (FactoryStreamEvent != null)
            {
                FactoryStreamEvent(this, e);
            }
        }
        /// <summary>
        /// event read Engineering Units
        /// </summary>
        public event MeterDelegate FactoryUnitsEvent;
        /// <summary>
        /// Handlers run in the order they were attached with +=.
        /// </summary>
        protected virtual void OnFactoryUnitsEvent(MeterEventArgs e)
        {
            if (FactoryUnitsEvent != null)
            {
                FactoryUnitsEvent(this, e);
            }
        }
        /// <summary>
        /// event read Version Number
        /// </summary>
        public event MeterDelegate FactoryVersionNumberEvent;
        /// <summary>
        /// The meter itself is the sender, letting handlers query it directly.
        /// </summary>
        protected virtual void OnFactoryVersionNumberEvent(MeterEventArgs e)
        {
            if (FactoryVersionNumberEvent != null)
            {
                FactoryVersionNumberEvent(this, e);
            }
        }
        /// <summary>
        /// event read Serial Number
        /// </summary>
        public event MeterDelegate FactorySerialNumberEvent;
        /// <summary>
        /// Subscribers to this event are not notified by any other raiser in this file.
        /// </summary>
        protected virtual void OnFactorySerialNumberEvent(MeterEventArgs e)
        {
            if (FactorySerialNumberEvent != null)
            {
                FactorySerialNumberEvent(this, e);
            }
        }
        /// <summary>
        /// event read Manufacture
        /// </summary>
        public event MeterDelegate FactoryManufactureNumberEvent;
        /// <summary>
        /// The guard is the only check made; e is not validated before handlers see it.
        /// </summary>
        protected virtual void OnFactoryManufactureNumberEvent(MeterEventArgs e)
        {
            if (FactoryManufactureNumberEvent != null)
            {
                FactoryManufactureNumberEvent(this, e);
            }
        }
        /// <summary>
        /// event read Device Date
        /// </summary>
        public event MeterDelegate FactoryDateEvent;
        /// <summary>
        /// Distinct from WriteDateEvent; subscribing to one does not subscribe to the other.
        /// </summary>
        protected virtual void OnFactoryDateEvent(MeterEventArgs e)
        {
            if (FactoryDateEvent != null)
            {
                FactoryDateEvent(this, e);
            }
        }
        /// <summary>
        /// event read Device Type
        /// </summary>
        public event MeterDelegate FactoryTypeEvent;
        /// <summary>
        /// Distinct from WriteTypeEvent; each has its own handler list and raiser.
        /// </summary>
        protected virtual void OnFactoryTypeEvent(MeterEventArgs e)
        {
            if (FactoryTypeEvent != null)
            {
                FactoryTypeEvent(this, e);
            }
        }
        /// <summary>
        /// event read Pass Fail
        /// </summary>
        public event MeterDelegate FactoryPassFailEvent;
        /// <summary>
        /// Handlers run on the caller's thread, so any UI update they make must be valid on that
        /// thread.
        /// </summary>
        protected virtual void OnFactoryPassFailEvent(MeterEventArgs e)
        {
            if (FactoryPassFailEvent != null)
            {
                FactoryPassFailEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas Name
        /// </summary>
        public event MeterDelegate FactoryGasNameEvent;
        /// <summary>
        /// No subscribers means the raise is skipped silently.
        /// </summary>
        protected virtual void OnFactoryGasNameEvent(MeterEventArgs e)
        {
            if (FactoryGasNameEvent != null)
            {
                FactoryGasNameEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas KFactor
        /// </summary>
        public event MeterDelegate FactoryGasKFactorEvent;
        /// <summary>
        /// Forwarded args are shared by every handler in turn.
        /// </summary>
        protected virtual void OnFactoryGasKFactorEvent(MeterEventArgs e)
        {
            if (FactoryGasKFactorEvent != null)
            {
                FactoryGasKFactorEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas Density
        /// </summary>
        public event MeterDelegate FactoryGasDensityEvent;
        /// <summary>
        /// Override to intercept; call the base method to keep notifying subscribers.
        /// </summary>
        protected virtual void OnFactoryGasDensityEvent(MeterEventArgs e)
        {
            if (FactoryGasDensityEvent != null)
            {
                FactoryGasDensityEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas Zero
        /// </summary>
        public event MeterDelegate FactoryGasZeroEvent;
        /// <summary>
        /// The exception from a throwing handler reaches the caller of this method.
        /// </summary>
        protected virtual void OnFactoryGasZeroEvent(MeterEventArgs e)
        {
            if (FactoryGasZeroEvent != null)
            {
                FactoryGasZeroEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas Span
        /// </summary>
        public event MeterDelegate FactoryGasSpanEvent;
        /// <summary>
        /// A handler attached twice runs twice on each raise.
        /// </summary>
        protected virtual void OnFactoryGasSpanEvent(MeterEventArgs e)
        {
            if (FactoryGasSpanEvent != null)
            {
                FactoryGasSpanEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas Full Scale
        /// </summary>
        public event MeterDelegate FactoryGasFullScaleEvent;
        /// <summary>
        /// Handlers complete before this method returns.
        /// </summary>
        protected virtual void OnFactoryGasFullScaleEvent(MeterEventArgs e)
        {
            if (FactoryGasFullScaleEvent != null)
            {
                FactoryGasFullScaleEvent(this, e);
            }
        }
        /// <summary>
        /// event read Gas Points
        /// </summary>
        public event MeterDelegate FactoryGasPointsEvent;
        /// <summary>
        /// The guard prevents a NullReferenceException when nothing is attached.
        /// </summary>
        protected virtual void OnFactoryGasPointsEvent(MeterEventArgs e)
        {
            if (FactoryGasPointsEvent != null)
            {
                FactoryGasPointsEvent(this, e);
            }
        }
        /// <summary>
        /// event read Calibration Flow Parameters
        /// </summary>
        public event MeterDelegate FactoryCaliFlowDataEvent;
        /// <summary>
        /// Args pass through unchanged to each handler.
        /// </summary>
        protected virtual void OnFactoryCaliFlowDataEvent(MeterEventArgs e)
        {
            if (FactoryCaliFlowDataEvent != null)
            {
                FactoryCaliFlowDataEvent(this, e);
            }
        }
        /// <summary>
        /// event read Calibration Diff Parameters
        /// </summary>
        public event MeterDelegate FactoryCaliDiffDataEvent;
        /// <summary>
        /// Separate handler list from FactoryCaliFlowDataEvent.
        /// </summary>
        protected virtual void OnFactoryCaliDiffDataEvent(MeterEventArgs e)
        {
            if (FactoryCaliDiffDataEvent != null)
            {
                FactoryCaliDiffDataEvent(this, e);
            }
        }
        /// <summary>
        /// event read Temperature Coefficient Min Max
        /// </summary>
        public event MeterDelegate FactoryTCMinMaxEvent;
        /// <summary>
        /// Sender is this meter for every handler.
        /// </summary>
        protected virtual void OnFactoryTCMinMaxEvent(MeterEventArgs e)
        {
            if (FactoryTCMinMaxEvent != null)
            {
                FactoryTCMinMaxEvent(this, e);
            }
        }
        /// <summary>
        /// event read Temperature Coefficient Temperature
        /// </summary>
        public event MeterDelegate FactoryTCTemperatureEvent;
        /// <summary>
        /// Final raiser in the file, following the same guard-then-invoke steps as the rest.
        /// </summary>
        protected virtual void OnFactoryTCTemperatureEvent(MeterEventArgs e)
        {
            if (FactoryTCTemperatureEvent != null)
            {
                FactoryTCTemperatureEvent(this, e);
            }
        }
        #endregion
        #endregion
    }
}
