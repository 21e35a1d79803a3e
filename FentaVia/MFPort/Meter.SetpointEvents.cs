/*
 * Declares the Meter's setpoint, valve, gas, identity, sync and reset notifications as public
 * events, each paired with a protected virtual raiser that forwards a MeterEventArgs to
 * subscribers with this meter as sender. Outside code can only attach and detach handlers, because
 * C# lets only the declaring class invoke a field-like event, so these raisers are how derived
 * classes fire them. Every raiser follows the same pattern: test the event for subscribers, then
 * call them synchronously on the caller's thread. The events share no state beyond the sender
 * object itself.
 */
using System;

using MeterEventArgs = FentaVia.MFPort.MFPort.MeterEventArgs;

namespace FentaVia.MFPort
{
    public partial class Meter : IDisposable
    {
        /// <summary>
        /// Field-like event: it stays null until the first handler is attached and returns to null
        /// when the last one is removed.
        /// </summary>
        public event MeterDelegate SetpointActiveEvent;
        /// <summary>
        /// A derived class can override this to add work before or after notification; an override
        /// that does not call base leaves SetpointActiveEvent subscribers unnotified.
        /// </summary>
        protected virtual void OnSetpointActiveEvent(MeterEventArgs e)
        {
            // Skipping the call when no handler is attached avoids the NullReferenceException that
            // invoking a null delegate would throw. With several handlers, they run in the order
            // they were added and all receive the same e. An exception from one handler stops the
            // rest and propagates to whoever called the raiser.
            if(SetpointActiveEvent != null)
                SetpointActiveEvent(this, e);
        }

        public event MeterDelegate SetpointFlashEvent;
        protected virtual void OnSetpointFlashEvent(MeterEventArgs e)
        {
            if(SetpointFlashEvent!= null)
                SetpointFlashEvent(this, e);
        }

        public event MeterDelegate SetpointRamEvent;
        protected virtual void OnSetpointRamEvent(MeterEventArgs e)
        {
            if(SetpointRamEvent != null)
                SetpointRamEvent(this, e);
        }

        public event MeterDelegate SetpointAnalogEvent;
        protected virtual void OnSetpointAnalogEvent(MeterEventArgs e)
        {
            if(SetpointAnalogEvent != null)
                SetpointAnalogEvent(this, e);
        }

        /// <summary>
        /// FullScaleEvent is raised with the same null test and synchronous call. The raiser adds
        /// nothing to e, so handlers see exactly what the caller built.
        /// </summary>
        public event MeterDelegate FullScaleEvent;
        protected virtual void OnFullScaleEvent(MeterEventArgs e)
        {
            if(FullScaleEvent != null)
                FullScaleEvent(this, e);
        }

        public event MeterDelegate UnitIndexEvent;
        protected virtual void OnUnitIndexEvent(MeterEventArgs e)
        {
            if(UnitIndexEvent != null)
                UnitIndexEvent(this, e);
        }

        public event MeterDelegate SetpointIndexEvent;
        protected virtual void OnSetpointIndexEvent(MeterEventArgs e)
        {
            if(SetpointIndexEvent != null)
                SetpointIndexEvent(this, e);
        }

        public event MeterDelegate OutputIndexEvent;
        protected virtual void OnOutputIndexEvent(MeterEventArgs e)
        {
            if(OutputIndexEvent != null)
                OutputIndexEvent(this, e);
        }

        public event MeterDelegate ValveIndexEvent;
        protected virtual void OnValveIndexEvent(MeterEventArgs e)
        {
            if(ValveIndexEvent != null)
                ValveIndexEvent(this, e);
        }

        public event MeterDelegate ValveFlashEvent;
        protected virtual void OnValveFlashEvent(MeterEventArgs e)
        {
            if(ValveFlashEvent != null)
                ValveFlashEvent(this, e);
        }

        public event MeterDelegate ValveRamEvent;
        protected virtual void OnValveRamEvent(MeterEventArgs e)
        {
            if(ValveRamEvent != null)
                ValveRamEvent(this, e);
        }

        /// <summary>
        /// Like every raiser here, this one forwards e as given; nothing in this partial file
        /// inspects or alters its contents.
        /// </summary>
        public event MeterDelegate PassWordEvent;
        protected virtual void OnPassWordEvent(MeterEventArgs e)
        {
            if(PassWordEvent != null)
                PassWordEvent(this, e);
        }

        public event MeterDelegate GasIndexEvent;
        protected virtual void OnGasIndexEvent(MeterEventArgs e)
        {
            if(GasIndexEvent != null)
                GasIndexEvent(this, e);
        }

        public event MeterDelegate StreamEvent;
        protected virtual void OnStreamEvent(MeterEventArgs e)
        {
            if(StreamEvent != null)
                StreamEvent(this, e);
        }

        public event MeterDelegate UnitsEvent;
        protected virtual void OnUnitsEvent(MeterEventArgs e)
        {
            if(UnitsEvent != null)
                UnitsEvent(this, e);
        }

        public event MeterDelegate CrntGasNameEvent;
        protected virtual void OnCrntGasNameEvent(MeterEventArgs e)
        {
            if(CrntGasNameEvent != null)
                CrntGasNameEvent(this, e);
        }

        public event MeterDelegate SetpointSourceEvent;
        protected virtual void OnSetpointSourceEvent(MeterEventArgs e)
        {
            if(SetpointSourceEvent != null)
                SetpointSourceEvent(this, e);
        }

        public event MeterDelegate ValveEvent;
        protected virtual void OnValveEvent(MeterEventArgs e)
        {
            if(ValveEvent != null)
                ValveEvent(this, e);
        }

        public event MeterDelegate OutputSourceEvent;
        protected virtual void OnOutputSourceEvent(MeterEventArgs e)
        {
            if(OutputSourceEvent != null)
                OutputSourceEvent(this, e);
        }

        /// <summary>
        /// The version, serial, manufacture, date and type events share one delegate type. A single
        /// method with the MeterDelegate signature can therefore be attached to several of them,
        /// and it can tell them apart only by which event it was hooked to or by what e carries.
        /// </summary>
        public event MeterDelegate VersionNumberEvent;
        protected virtual void OnVersionNumberEvent(MeterEventArgs e)
        {
            if(VersionNumberEvent != null)
                VersionNumberEvent(this, e);
        }

        public event MeterDelegate SerialNumberEvent;
        protected virtual void OnSerialNumberEvent(MeterEventArgs e)
        {
            if(SerialNumberEvent != null)
                SerialNumberEvent(this, e);
        }

        public event MeterDelegate ManufactureNumberEvent;
        protected virtual void OnManufactureNumberEvent(MeterEventArgs e)
        {
            if(ManufactureNumberEvent != null)
                ManufactureNumberEvent(this, e);
        }

        public event MeterDelegate DateEvent;
        protected virtual void OnDateEvent(MeterEventArgs e)
        {
            if(DateEvent != null)
                DateEvent(this, e);
        }

        public event MeterDelegate TypeEvent;
        protected virtual void OnTypeEvent(MeterEventArgs e)
        {
            if(TypeEvent != null)
                TypeEvent(this, e);
        }

        public event MeterDelegate PassFailEvent;
        protected virtual void OnPassFailEvent(MeterEventArgs e)
        {
            if(PassFailEvent != null)
                PassFailEvent(this, e);
        }

        public event MeterDelegate SpanEvent;
        protected virtual void OnSpanEvent(MeterEventArgs e)
        {
            if(SpanEvent != null)
                SpanEvent(this, e);
        }

        /// <summary>
        /// The sync events are independent of one another. Raising SyncAllEvent does not raise
        /// SyncAnalogEvent, SyncTuneEvent, SyncCaliEvent or SyncTCEvent, and each of them needs its
        /// own subscription.
        /// </summary>
        public event MeterDelegate SyncEvent;
        protected virtual void OnSyncEvent(MeterEventArgs e)
        {
            if(SyncEvent != null)
                SyncEvent(this, e);
        }

        public event MeterDelegate SyncAllEvent;
        protected virtual void OnSyncAllEvent(MeterEventArgs e)
        {
            if(SyncAllEvent != null)
                SyncAllEvent(this, e);
        }

        public event MeterDelegate SyncAnalogEvent;
        protected virtual void OnSyncAnalogEvent(MeterEventArgs e)
        {
            if(SyncAnalogEvent != null)
                SyncAnalogEvent(this, e);
        }

        public event MeterDelegate SyncTuneEvent;
        protected virtual void OnSyncTuneEvent(MeterEventArgs e)
        {
            if(SyncTuneEvent != null)
                SyncTuneEvent(this, e);
        }

        public event MeterDelegate SyncCaliEvent;
        protected virtual void OnSyncCaliEvent(MeterEventArgs e)
        {
            if(SyncCaliEvent != null)
                SyncCaliEvent(this, e);
        }

        public event MeterDelegate SyncTCEvent;
        protected virtual void OnSyncTCEvent(MeterEventArgs e)
        {
            if(SyncTCEvent != null)
                SyncTCEvent(this, e);
        }

        /// <summary>
        /// A handler attached here runs before OnResetFactoryEvent returns, as with every event in
        /// this file, so slow work in a handler delays the caller.
        /// </summary>
        public event MeterDelegate ResetFactoryEvent;
        protected virtual void OnResetFactoryEvent(MeterEventArgs e)
        {
            if(ResetFactoryEvent != null)
                ResetFactoryEvent(this, e);
        }
    }
}
