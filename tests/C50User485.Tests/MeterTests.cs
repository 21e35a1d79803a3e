/*
 * Tests the Meter class directly on node 1 of the meter at METER_PORT, with no window. Open builds
 * fresh port settings for one framing and opens a Meter on them. Reply subscribes to a Meter event
 * by name, sends one command and returns the first reply as "Header:Data". The last tests reach
 * the port's private queue threads and the meter's wait handle by reflection, to check that they
 * end on reopen, close and dispose.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using FentaVia.MFPort;
using Xunit;

namespace C50User485.Tests
{
    // Meter and MFPort on their own, against node 1 of the stand-in meter.
    public class MeterTests
    {
        static Meter Open(bool ascii485)
        {
            MeterParameters.MeterParameters mp = new MeterParameters.MeterParameters();
            mp.PortHost.Name = Ui.MeterPort;
            mp.PortHost.Ascii485 = ascii485;
            // Ascii is set to the opposite of Ascii485, and AsciiModbus and RTU keep their false
            // defaults, so exactly one framing flag is on.
            mp.PortHost.Ascii = !ascii485;
            Meter meter = new Meter(mp.PortHost);
            meter.Open(mp.PortHost);
            return meter;
        }

        // "Header:Data" of the first reply that raises the named event after send().
        static string Reply(Meter meter, string eventName, Action send)
        {
            string reply = null;
            ManualResetEvent raised = new ManualResetEvent(false);
            MeterDelegate handler = (sender, e) => { reply = e.Header + ":" + e.Data; raised.Set(); };
            EventInfo meterEvent = typeof(Meter).GetEvent(eventName);
            // The handler is added before send runs, so a reply that comes back quickly is not
            // missed; WaitOne then gives the meter five seconds.
            meterEvent.AddEventHandler(meter, handler);
            send();
            Assert.True(raised.WaitOne(5000), eventName + " was not raised");
            meterEvent.RemoveEventHandler(meter, handler);
            return reply;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void Read_Write_Send_and_factory_calls_are_framed_and_answered(bool ascii485)
        {
            using (Meter meter = Open(ascii485))
            {
                Assert.Equal("Type:Controller", Reply(meter, "TypeEvent", () => meter.ReadMeter("Type", "")));
                // Written values come back as the meter formats them: "25" is answered as 25.000
                // under the same header.
                Assert.Equal("Setf:25.000", Reply(meter, "SetpointFlashEvent", () => meter.WriteMeter("Setf", "25")));
                // SendMeter is given the whole command with its leading ~, and the reply's header
                // comes back without it.
                Assert.Equal("IDSN:C50-10421", Reply(meter, "WriteSerialEvent", () => meter.SendMeter("~IDSN", "C50-10421")));
                Assert.Equal("DATE:2026-03-14", Reply(meter, "WriteDateEvent", () => meter.WriteFactoryMeter("DATE", "2026-03-14")));
                // a '%' read comes back under "Fctr" and is remapped to the Factory event
                Assert.Equal("Srnm:C50-10421", Reply(meter, "FactorySerialNumberEvent", () => meter.ReadFactoryMeter("Srnm", "")));
            }
        }

        [Fact]
        public void Each_reply_header_raises_its_event()
        {
            Dictionary<string, string> events = new Dictionary<string, string>
            {
                { "Type", "TypeEvent" }, { "Unts", "UnitsEvent" }, { "Gnam", "CrntGasNameEvent" },
                { "Fscl", "FullScaleEvent" }, { "Inpt", "SetpointSourceEvent" }, { "Setr", "SetpointRamEvent" },
                { "Setf", "SetpointFlashEvent" }, { "Setp", "SetpointActiveEvent" }, { "Span", "SpanEvent" },
                { "Vern", "VersionNumberEvent" }, { "Srnm", "SerialNumberEvent" }, { "Date", "DateEvent" },
                { "Fsdc", "FlowSetpointDacEvent" },
            };
            using (Meter meter = Open(true))
            {
                // All the headers are read in turn on one open port, and each reply must raise the
                // event paired with it in the dictionary.
                foreach (KeyValuePair<string, string> pair in events)
                    Assert.StartsWith(pair.Key + ":", Reply(meter, pair.Value, () => meter.ReadMeter(pair.Key, "")));
            }
        }

        static Thread QueueThread(Meter meter, string name)
        {
            // mf is the Meter's private port object, and its thread fields are named
            // SendQueueThread and ReceiveQueueThread.
            object port = typeof(Meter).GetField("mf", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(meter);
            return (Thread)typeof(MFPort).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(port);
        }

        // Threads of the send queue: a command queued after a clear is sent, a wait ends when the
        // port closes, a reopen leaves one pair of queue threads.
        [Fact]
        public void Send_queue_survives_clear_close_and_reopen()
        {
            using (Meter meter = Open(true))
            {
                // A one-second send delay keeps the Type command in the queue after its reply, so
                // SendQueueClear has something to drop. The Vern read that follows shows the queue
                // still sends after the clear.
                meter.PortParams.SleepTime = 1000;
                ManualResetEvent typed = new ManualResetEvent(false);
                meter.TypeEvent += (sender, e) => typed.Set();
                // ReadMeter may wait for its turn, so it runs on a background thread that cannot
                // keep the test process alive.
                new Thread(() => meter.ReadMeter("Type", "")) { IsBackground = true }.Start();
                Assert.True(typed.WaitOne(5000));   // sent; the send thread sleeps before it dequeues
                meter.SendQueueClear();
                Assert.Equal("Vern:5.14", Reply(meter, "VersionNumberEvent", () => meter.ReadMeter("Vern", "")));

                Thread oldSend = QueueThread(meter, "SendQueueThread"), oldReceive = QueueThread(meter, "ReceiveQueueThread");
                // Reopening must end the first send and receive threads within three seconds.
                meter.Open(meter.PortParams);
                Assert.True(oldSend.Join(3000) && oldReceive.Join(3000), "the first queue threads still run");

                Thread reader = new Thread(() => meter.ReadMeter("Type", "")) { IsBackground = true };
                reader.Start();
                // The pause lets ReadMeter start waiting before Close. The Join fails if closing
                // does not release it.
                Thread.Sleep(300);
                meter.Close();
                Assert.True(reader.Join(5000), "ReadMeter waits on a closed port");
            }
        }

        [Fact]
        public void Disposing_an_open_port_closes_it_and_a_meter_its_wait_handle()
        {
            var p = new MeterParameters.MeterParameters().PortHost;
            p.Name = Ui.MeterPort;
            MFPort port = new MFPort(p);
            port.Open(p);
            port.Dispose();
            Assert.False(port.IsOpen);

            Meter meter = new Meter(p);
            // A meter that was never opened is disposed too, and its public meterWait handle must
            // be closed afterwards.
            meter.Dispose();
            Assert.True(meter.meterWait.SafeWaitHandle.IsClosed);
        }
    }
}
