/*
 * Pairs a meter with a parameter object, building the meter from the parameters' PortHost when
 * constructed.
 */
using FentaVia;

namespace FlowClass
{
    public class FlowClass
    {
        private FentaVia.MFPort.Meter meter;
        private MeterParameters.MeterParameters mp;

        public FentaVia.MFPort.Meter Meter 
        { 
            get { return meter; } 
            set { meter = value; } 
        }

        /// <summary>
        /// Assigning new parameters leaves the existing meter unchanged, so both can then refer to
        /// different hosts.
        /// </summary>
        public MeterParameters.MeterParameters Mp 
        { 
            get { return mp; } 
            set { mp = value; } 
        }

        public FlowClass() { 
            mp = new MeterParameters.MeterParameters();
            // Must follow the line above, because the meter reads PortHost from those parameters.
            meter = new FentaVia.MFPort.Meter(mp.PortHost);
        }

    }
}
