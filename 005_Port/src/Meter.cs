using System;
using MeterParameters;
using System.IO.Ports;

using MeterEventArgs = FentaVia.MFPort.MFPort.MeterEventArgs;

namespace FentaVia.MFPort
{
    public partial class Meter : IDisposable
    {
        private MeterDelegate bz, ca, cb, cc, cd, ce, cf, cg, ch, ci, cj, ck, cl, cm, cn, co, cp, cq, cr, cs, ct, cu, cv, cw, cx, cy, cz, da, db, dc, dd, de;

        #region Events
        public event MeterDelegate BoxCarEvent
        {
            add { bz += value; }
            remove { bz -= value; }
        }
        protected virtual void OnBoxCarEvent(MeterEventArgs e)
        {
            if (bz != null)
            {
                bz.Invoke(this, e);
            }
        }

        public event MeterDelegate MinPWM_Event
        {
            add { ca += value; }
            remove { ca -= value; }
        }
        protected virtual void OnMinPWM_Event(MeterEventArgs e)
        {
            if (ca != null)
            {
                ca.Invoke(this, e);
            }
        }

        public event MeterDelegate MaxPWM_Event
        {
            add { cb += value; }
            remove { cb -= value; }
        }
        protected virtual void OnMaxPWM_Event(MeterEventArgs e)
        {
            if (cb != null)
            {
                cb.Invoke(this, e);
            }
        }

        public event MeterDelegate AnaOutZeroEvent
        {
            add { cc += value; }
            remove { cc -= value; }
        }
        protected virtual void OnAnaOutZeroEvent(MeterEventArgs e)
        {
            if (cc != null)
            {
                cc.Invoke(this, e);
            }
        }

        public event MeterDelegate AnaOutSpanEvent
        {
            add { cd += value; }
            remove { cd -= value; }
        }
        protected virtual void OnAnaOutSpanEvent(MeterEventArgs e)
        {
            if (cd != null)
            {
                cd.Invoke(this, e);
            }
        }

        public event MeterDelegate AnaInZeroEvent
        {
            add { ce += value; }
            remove { ce -= value; }
        }
        protected virtual void OnAnaInZeroEvent(MeterEventArgs e)
        {
            if (ce != null)
            {
                ce.Invoke(this, e);
            }
        }

        public event MeterDelegate AnaInSpanEvent
        {
            add { cf += value; }
            remove { cf -= value; }
        }
        protected virtual void OnAnaInSpanEvent(MeterEventArgs e)
        {
            if (cf != null)
            {
                cf.Invoke(this, e);
            }
        }

        public event MeterDelegate Out5ZeroEvent
        {
            add { cg += value; }
            remove { cg -= value; }
        }
        protected virtual void OnOut5ZeroEvent(MeterEventArgs e)
        {
            if (cg != null)
            {
                cg.Invoke(this, e);
            }
        }

        public event MeterDelegate Out1ZeroEvent
        {
            add { ch += value; }
            remove { ch -= value; }
        }
        protected virtual void OnOut1ZeroEvent(MeterEventArgs e)
        {
            if (ch != null)
            {
                ch.Invoke(this, e);
            }
        }

        public event MeterDelegate Out10ZeroEvent
        {
            add { ci += value; }
            remove { ci -= value; }
        }
        protected virtual void OnOut10ZeroEvent(MeterEventArgs e)
        {
            if (ci != null)
            {
                ci.Invoke(this, e);
            }
        }

        public event MeterDelegate Out20ZeroEvent
        {
            add { cj += value; }
            remove { cj -= value; }
        }
        protected virtual void OnOut20ZeroEvent(MeterEventArgs e)
        {
            if (cj != null)
            {
                cj.Invoke(this, e);
            }
        }

        public event MeterDelegate Out4ZeroEvent
        {
            add { ck += value; }
            remove { ck -= value; }
        }
        protected virtual void OnOut4ZeroEvent(MeterEventArgs e)
        {
            if (ck != null)
            {
                ck.Invoke(this, e);
            }
        }

        public event MeterDelegate Out5SpanEvent
        {
            add { cl += value; }
            remove { cl -= value; }
        }
        protected virtual void OnOut5SpanEvent(MeterEventArgs e)
        {
            if (cl != null)
            {
                cl.Invoke(this, e);
            }
        }

        public event MeterDelegate Out10SpanEvent
        {
            add { cm += value; }
            remove { cm -= value; }
        }
        protected virtual void OnOut10SpanEvent(MeterEventArgs e)
        {
            if (cm != null)
            {
                cm.Invoke(this, e);
            }
        }

        public event MeterDelegate Out20SpanEvent
        {
            add { cn += value; }
            remove { cn -= value; }
        }
        protected virtual void OnOut20SpanEvent(MeterEventArgs e)
        {
            if (cn != null)
            {
                cn.Invoke(this, e);
            }
        }

        public event MeterDelegate In5ZeroEvent
        {
            add { co += value; }
            remove { co -= value; }
        }
        protected virtual void OnIn5ZeroEvent(MeterEventArgs e)
        {
            if (co != null)
            {
                co.Invoke(this, e);
            }
        }

        public event MeterDelegate In1ZeroEvent
        {
            add { cp += value; }
            remove { cp -= value; }
        }
        protected virtual void OnIn1ZeroEvent(MeterEventArgs e)
        {
            if (cp != null)
            {
                cp.Invoke(this, e);
            }
        }

        public event MeterDelegate In10ZeroEvent
        {
            add { cq += value; }
            remove { cq -= value; }
        }
        protected virtual void OnIn10ZeroEvent(MeterEventArgs e)
        {
            if (cq != null)
            {
                cq.Invoke(this, e);
            }
        }

        public event MeterDelegate In20ZeroEvent
        {
            add { cr += value; }
            remove { cr -= value; }
        }
        protected virtual void OnIn20ZeroEvent(MeterEventArgs e)
        {
            if (cr != null)
            {
                cr.Invoke(this, e);
            }
        }

        public event MeterDelegate In4ZeroEvent
        {
            add { cs += value; }
            remove { cs -= value; }
        }
        protected virtual void OnIn4ZeroEvent(MeterEventArgs e)
        {
            if (cs != null)
            {
                cs.Invoke(this, e);
            }
        }

        public event MeterDelegate In5SpanEvent
        {
            add { ct += value; }
            remove { ct -= value; }
        }
        protected virtual void OnIn5SpanEvent(MeterEventArgs e)
        {
            if (ct != null)
            {
                ct.Invoke(this, e);
            }
        }

        public event MeterDelegate In10SpanEvent
        {
            add { cu += value; }
            remove { cu -= value; }
        }
        protected virtual void OnIn10SpanEvent(MeterEventArgs e)
        {
            if (cu != null)
            {
                cu.Invoke(this, e);
            }
        }

        public event MeterDelegate In20SpanEvent
        {
            add { cv += value; }
            remove { cv -= value; }
        }
        protected virtual void OnIn20SpanEvent(MeterEventArgs e)
        {
            if (cv != null)
            {
                cv.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured5ZeroEvent
        {
            add { cw += value; }
            remove { cw -= value; }
        }
        protected virtual void OnMeasured5ZeroEvent(MeterEventArgs e)
        {
            if (cw != null)
            {
                cw.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured1ZeroEvent
        {
            add { cx += value; }
            remove { cx -= value; }
        }
        protected virtual void OnMeasured1ZeroEvent(MeterEventArgs e)
        {
            if (cx != null)
            {
                cx.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured10ZeroEvent
        {
            add { cy += value; }
            remove { cy -= value; }
        }
        protected virtual void OnMeasured10ZeroEvent(MeterEventArgs e)
        {
            if (cy != null)
            {
                cy.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured20ZeroEvent
        {
            add { cz += value; }
            remove { cz -= value; }
        }
        protected virtual void OnMeasured20ZeroEvent(MeterEventArgs e)
        {
            if (cz != null)
            {
                cz.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured4ZeroEvent
        {
            add { da += value; }
            remove { da -= value; }
        }
        protected virtual void OnMeasured4ZeroEvent(MeterEventArgs e)
        {
            if (da != null)
            {
                da.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured5SpanEvent
        {
            add { db += value; }
            remove { db -= value; }
        }
        protected virtual void OnMeasured5SpanEvent(MeterEventArgs e)
        {
            if (db != null)
            {
                db.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured10SpanEvent
        {
            add { dc += value; }
            remove { dc -= value; }
        }
        protected virtual void OnMeasured10SpanEvent(MeterEventArgs e)
        {
            if (dc != null)
            {
                dc.Invoke(this, e);
            }
        }

        public event MeterDelegate Measured20SpanEvent
        {
            add { dd += value; }
            remove { dd -= value; }
        }
        protected virtual void OnMeasured20SpanEvent(MeterEventArgs e)
        {
            if (dd != null)
            {
                dd.Invoke(this, e);
            }
        }
        public event MeterDelegate WriteSerialEvent
        {
            add { de += value; }
            remove { de -= value; }
        }
        protected virtual void OnWriteSerialEvent(MeterEventArgs e)
        {
            if (de != null)
            {
                de.Invoke(this, e);
            }
        }

        #endregion
    }
}
