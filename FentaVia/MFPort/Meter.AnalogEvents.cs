/*
 * Each of the Meter class's thirty-two notifications here is built from the same three parts: a
 * private delegate field holding the subscriber list, a public event whose add and remove
 * accessors combine handlers into or out of that field, and a protected virtual On method that
 * calls every current handler with this meter as sender. The file holds no logic beyond that
 * wiring. Which code raises an event, and when, is decided by whoever calls the On methods. The
 * only shared state is the set of delegate fields, each touched here only by its own accessors and
 * raiser.
 */
using System;
using MeterParameters;
using System.IO.Ports;

using MeterEventArgs = FentaVia.MFPort.MFPort.MeterEventArgs;

namespace FentaVia.MFPort
{
    public partial class Meter : IDisposable
    {
        /// <summary>
        /// One multicast delegate per event, each starting as null. Null means no subscribers, and
        /// a field returns to null once its last handler is removed, which is why every raiser
        /// checks for null before invoking.
        /// </summary>
        private MeterDelegate boxCarEvent, minPWM_Event, maxPWM_Event, anaOutZeroEvent, anaOutSpanEvent,
            anaInZeroEvent, anaInSpanEvent, out5ZeroEvent, out1ZeroEvent, out10ZeroEvent, out20ZeroEvent,
            out4ZeroEvent, out5SpanEvent, out10SpanEvent, out20SpanEvent, in5ZeroEvent, in1ZeroEvent, in10ZeroEvent,
            in20ZeroEvent, in4ZeroEvent, in5SpanEvent, in10SpanEvent, in20SpanEvent, measured5ZeroEvent,
            measured1ZeroEvent, measured10ZeroEvent, measured20ZeroEvent, measured4ZeroEvent, measured5SpanEvent,
            measured10SpanEvent, measured20SpanEvent, writeSerialEvent;

        #region Events
        /// <summary>
        /// With custom accessors the event is backed by the named private field above, which any
        /// part of the partial class can read or reset directly.
        /// </summary>
        public event MeterDelegate BoxCarEvent
        {
            // Combining the same handler twice makes it run twice per raise. This is a plain +=
            // with no lock, so subscriptions made from several threads at once need outside
            // synchronization.
            add { boxCarEvent += value; }
            // Removal takes out only the last-added matching handler. Removing a handler that was
            // never added leaves the list unchanged and raises no error.
            remove { boxCarEvent -= value; }
        }
        /// <summary>
        /// Being protected virtual, this raiser can be overridden by a derived class to add work or
        /// suppress the notification. An override that skips the base call means no subscriber
        /// hears of it.
        /// </summary>
        protected virtual void OnBoxCarEvent(MeterEventArgs e)
        {
            // With no subscribers the call does nothing, so raising an event nobody listens to is
            // harmless.
            if (boxCarEvent != null)
            {
                // Handlers run one after another on the raising thread, in the order they were
                // added, and each gets the same e instance. If one throws, the rest are skipped
                // and the exception reaches the caller of this method.
                boxCarEvent.Invoke(this, e);
            }
        }

        /// <summary>
        /// The PWM pair, like every event below, repeats the BoxCarEvent pattern exactly: the same
        /// null check, sender, ordering and exception behaviour.
        /// </summary>
        public event MeterDelegate MinPWM_Event
        {
            add { minPWM_Event += value; }
            remove { minPWM_Event -= value; }
        }
        /// <summary>
        /// Its maximum counterpart follows and is independent, so subscribing to one gives no
        /// notice of the other.
        /// </summary>
        protected virtual void OnMinPWM_Event(MeterEventArgs e)
        {
            if (minPWM_Event != null)
            {
                minPWM_Event.Invoke(this, e);
            }
        }

        public event MeterDelegate MaxPWM_Event
        {
            add { maxPWM_Event += value; }
            remove { maxPWM_Event -= value; }
        }
        protected virtual void OnMaxPWM_Event(MeterEventArgs e)
        {
            if (maxPWM_Event != null)
            {
                maxPWM_Event.Invoke(this, e);
            }
        }

        /// <summary>
        /// The analog output and input events each come as a zero and span pair with separate
        /// fields, so a handler that wants both must subscribe to both.
        /// </summary>
        public event MeterDelegate AnaOutZeroEvent
        {
            add { anaOutZeroEvent += value; }
            remove { anaOutZeroEvent -= value; }
        }
        protected virtual void OnAnaOutZeroEvent(MeterEventArgs e)
        {
            if (anaOutZeroEvent != null)
            {
                anaOutZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate AnaOutSpanEvent
        {
            add { anaOutSpanEvent += value; }
            remove { anaOutSpanEvent -= value; }
        }
        protected virtual void OnAnaOutSpanEvent(MeterEventArgs e)
        {
            if (anaOutSpanEvent != null)
            {
                anaOutSpanEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate AnaInZeroEvent
        {
            add { anaInZeroEvent += value; }
            remove { anaInZeroEvent -= value; }
        }
        protected virtual void OnAnaInZeroEvent(MeterEventArgs e)
        {
            if (anaInZeroEvent != null)
            {
                anaInZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate AnaInSpanEvent
        {
            add { anaInSpanEvent += value; }
            remove { anaInSpanEvent -= value; }
        }
        protected virtual void OnAnaInSpanEvent(MeterEventArgs e)
        {
            if (anaInSpanEvent != null)
            {
                anaInSpanEvent.Invoke(this, e);
            }
        }

        /// <summary>
        /// The Out, In and Measured families each have eight events. The zero variants carry the
        /// suffixes 5, 1, 10, 20 and 4, while the span variants carry only 5, 10 and 20, so no
        /// family has a 1 or 4 span event.
        /// </summary>
        public event MeterDelegate Out5ZeroEvent
        {
            add { out5ZeroEvent += value; }
            remove { out5ZeroEvent -= value; }
        }
        /// <summary>
        /// e is passed through unchanged, and nothing here validates or copies it before the
        /// handlers see it.
        /// </summary>
        protected virtual void OnOut5ZeroEvent(MeterEventArgs e)
        {
            if (out5ZeroEvent != null)
            {
                out5ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Out1ZeroEvent
        {
            add { out1ZeroEvent += value; }
            remove { out1ZeroEvent -= value; }
        }
        protected virtual void OnOut1ZeroEvent(MeterEventArgs e)
        {
            if (out1ZeroEvent != null)
            {
                out1ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Out10ZeroEvent
        {
            add { out10ZeroEvent += value; }
            remove { out10ZeroEvent -= value; }
        }
        protected virtual void OnOut10ZeroEvent(MeterEventArgs e)
        {
            if (out10ZeroEvent != null)
            {
                out10ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Out20ZeroEvent
        {
            add { out20ZeroEvent += value; }
            remove { out20ZeroEvent -= value; }
        }
        protected virtual void OnOut20ZeroEvent(MeterEventArgs e)
        {
            if (out20ZeroEvent != null)
            {
                out20ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Out4ZeroEvent
        {
            add { out4ZeroEvent += value; }
            remove { out4ZeroEvent -= value; }
        }
        protected virtual void OnOut4ZeroEvent(MeterEventArgs e)
        {
            if (out4ZeroEvent != null)
            {
                out4ZeroEvent.Invoke(this, e);
            }
        }

        /// <summary>
        /// Span events use fields separate from their zero counterparts, so a handler on
        /// Out5ZeroEvent is not called when Out5SpanEvent is raised.
        /// </summary>
        public event MeterDelegate Out5SpanEvent
        {
            add { out5SpanEvent += value; }
            remove { out5SpanEvent -= value; }
        }
        protected virtual void OnOut5SpanEvent(MeterEventArgs e)
        {
            if (out5SpanEvent != null)
            {
                out5SpanEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Out10SpanEvent
        {
            add { out10SpanEvent += value; }
            remove { out10SpanEvent -= value; }
        }
        protected virtual void OnOut10SpanEvent(MeterEventArgs e)
        {
            if (out10SpanEvent != null)
            {
                out10SpanEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Out20SpanEvent
        {
            add { out20SpanEvent += value; }
            remove { out20SpanEvent -= value; }
        }
        protected virtual void OnOut20SpanEvent(MeterEventArgs e)
        {
            if (out20SpanEvent != null)
            {
                out20SpanEvent.Invoke(this, e);
            }
        }

        /// <summary>
        /// The In family repeats the Out family's eight-event layout one for one with its own
        /// delegate fields, so subscribing to an Out event never delivers In notifications.
        /// </summary>
        public event MeterDelegate In5ZeroEvent
        {
            add { in5ZeroEvent += value; }
            remove { in5ZeroEvent -= value; }
        }
        protected virtual void OnIn5ZeroEvent(MeterEventArgs e)
        {
            if (in5ZeroEvent != null)
            {
                in5ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate In1ZeroEvent
        {
            add { in1ZeroEvent += value; }
            remove { in1ZeroEvent -= value; }
        }
        protected virtual void OnIn1ZeroEvent(MeterEventArgs e)
        {
            if (in1ZeroEvent != null)
            {
                in1ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate In10ZeroEvent
        {
            add { in10ZeroEvent += value; }
            remove { in10ZeroEvent -= value; }
        }
        protected virtual void OnIn10ZeroEvent(MeterEventArgs e)
        {
            if (in10ZeroEvent != null)
            {
                in10ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate In20ZeroEvent
        {
            add { in20ZeroEvent += value; }
            remove { in20ZeroEvent -= value; }
        }
        protected virtual void OnIn20ZeroEvent(MeterEventArgs e)
        {
            if (in20ZeroEvent != null)
            {
                in20ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate In4ZeroEvent
        {
            add { in4ZeroEvent += value; }
            remove { in4ZeroEvent -= value; }
        }
        protected virtual void OnIn4ZeroEvent(MeterEventArgs e)
        {
            if (in4ZeroEvent != null)
            {
                in4ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate In5SpanEvent
        {
            add { in5SpanEvent += value; }
            remove { in5SpanEvent -= value; }
        }
        protected virtual void OnIn5SpanEvent(MeterEventArgs e)
        {
            if (in5SpanEvent != null)
            {
                in5SpanEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate In10SpanEvent
        {
            add { in10SpanEvent += value; }
            remove { in10SpanEvent -= value; }
        }
        protected virtual void OnIn10SpanEvent(MeterEventArgs e)
        {
            if (in10SpanEvent != null)
            {
                in10SpanEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate In20SpanEvent
        {
            add { in20SpanEvent += value; }
            remove { in20SpanEvent -= value; }
        }
        protected virtual void OnIn20SpanEvent(MeterEventArgs e)
        {
            if (in20SpanEvent != null)
            {
                in20SpanEvent.Invoke(this, e);
            }
        }

        /// <summary>
        /// The Measured family follows the same eight-event layout as Out and In, giving three
        /// parallel sets that differ only in which fields they touch.
        /// </summary>
        public event MeterDelegate Measured5ZeroEvent
        {
            add { measured5ZeroEvent += value; }
            remove { measured5ZeroEvent -= value; }
        }
        protected virtual void OnMeasured5ZeroEvent(MeterEventArgs e)
        {
            if (measured5ZeroEvent != null)
            {
                measured5ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured1ZeroEvent
        {
            add { measured1ZeroEvent += value; }
            remove { measured1ZeroEvent -= value; }
        }
        protected virtual void OnMeasured1ZeroEvent(MeterEventArgs e)
        {
            if (measured1ZeroEvent != null)
            {
                measured1ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured10ZeroEvent
        {
            add { measured10ZeroEvent += value; }
            remove { measured10ZeroEvent -= value; }
        }
        protected virtual void OnMeasured10ZeroEvent(MeterEventArgs e)
        {
            if (measured10ZeroEvent != null)
            {
                measured10ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured20ZeroEvent
        {
            add { measured20ZeroEvent += value; }
            remove { measured20ZeroEvent -= value; }
        }
        protected virtual void OnMeasured20ZeroEvent(MeterEventArgs e)
        {
            if (measured20ZeroEvent != null)
            {
                measured20ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured4ZeroEvent
        {
            add { measured4ZeroEvent += value; }
            remove { measured4ZeroEvent -= value; }
        }
        protected virtual void OnMeasured4ZeroEvent(MeterEventArgs e)
        {
            if (measured4ZeroEvent != null)
            {
                measured4ZeroEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured5SpanEvent
        {
            add { measured5SpanEvent += value; }
            remove { measured5SpanEvent -= value; }
        }
        protected virtual void OnMeasured5SpanEvent(MeterEventArgs e)
        {
            if (measured5SpanEvent != null)
            {
                measured5SpanEvent.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured10SpanEvent
        {
            add { measured10SpanEvent += value; }
            remove { measured10SpanEvent -= value; }
        }
        protected virtual void OnMeasured10SpanEvent(MeterEventArgs e)
        {
            if (measured10SpanEvent != null)
            {
                measured10SpanEvent.Invoke(this, e);
            }
        }

        /// <summary>
        /// Like the other span events, this one has no ordering tie to its zero counterpart.
        /// Nothing here guarantees that zero notifications arrive before span ones.
        /// </summary>
        public event MeterDelegate Measured20SpanEvent
        {
            add { measured20SpanEvent += value; }
            remove { measured20SpanEvent -= value; }
        }
        protected virtual void OnMeasured20SpanEvent(MeterEventArgs e)
        {
            if (measured20SpanEvent != null)
            {
                measured20SpanEvent.Invoke(this, e);
            }
        }
        /// <summary>
        /// WriteSerialEvent is the only event here outside the box-car, PWM, analog and Out, In and
        /// Measured groups, yet it uses the same field, accessor and raiser pattern.
        /// </summary>
        public event MeterDelegate WriteSerialEvent
        {
            add { writeSerialEvent += value; }
            remove { writeSerialEvent -= value; }
        }
        /// <summary>
        /// When overriding this or any other On method, calling the base implementation keeps
        /// subscribers notified.
        /// </summary>
        protected virtual void OnWriteSerialEvent(MeterEventArgs e)
        {
            if (writeSerialEvent != null)
            {
                // As with every event in this file, the sender passed is the meter itself, so a
                // handler shared across several meters can tell them apart by its first argument.
                writeSerialEvent.Invoke(this, e);
            }
        }

        #endregion
    }
}
