/*
 * Drives a serial link to a meter. Commands are framed into ASCII packets that end in a
 * two-hex-digit checksum, CR and LF, and are queued for a background send thread. Incoming bytes
 * are gathered up to each line feed, queued, and parsed and raised as events by a second thread.
 * Open configures and opens the port and starts both threads, which loop only while the port is
 * open, so Close or Dispose ends them. The send thread keeps each packet at the head of the queue
 * until SleepTime has passed after writing it, and the blocking command methods wait on that queue
 * count to pace themselves.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Globalization;
using MeterParameters;
namespace FentaVia.MFPort
{
    public class MFPort : IDisposable
    {
        /// <summary>
        /// Size of the line-assembly buffer. A line that reaches 128 bytes without a line feed is
        /// thrown away along with any unread input.
        /// </summary>
        private const int RX_BUFFER_SIZE = 128;
        /// <summary>
        /// Evaluated once per process. The Mono runtime exposes a type with this name, so its
        /// presence selects the polling path in ReceiveQueueTimer and skips the
        /// ReceivedBytesThreshold setter in Open.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;
        private SerialPort mPort;
        
        /// <summary>
        /// Holds the line being assembled across DataReceived calls. rxBufP is the next write
        /// index, so a line can arrive over several events and still come out whole.
        /// </summary>
        private byte[] rxBuf;
        private int rxBufP;
        public System.Text.ASCIIEncoding AE;
        public string decimalString;
        /// <summary>
        /// The send queue is filled by QueueMeterCommand and drained by SendQueueTimer. The receive
        /// queue is filled by mPort_DataReceived and drained by ReceiveQueueTimer, so both sides
        /// lock the queue object.
        /// </summary>
        private Queue<byte[]> mSendQueue;
        private Queue<byte[]> mReceiveQueue;
        private Thread SendQueueThread;
        private Thread ReceiveQueueThread;
        /// <summary>
        /// The last raw message, its parsed parts and its event args are overwritten by the receive
        /// thread for every message, so readers see only the most recent one.
        /// </summary>
        private byte[] queuedMessage;
        private string mHeader;
        private string mData;
        private string mLRC;
        public int SendQueueCount { get { return mSendQueue.Count; } }
        public void SendQueueClear() { lock (mSendQueue) mSendQueue.Clear(); }

        /// <summary>
        /// Written by the receive thread each time a message is parsed, and exposed through
        /// MeterEventArg.
        /// </summary>
        protected MeterEventArgs mMeterEventArgs; 
        private MeterParameters.MeterParameters.PortParameters portParams;
        public MeterParameters.MeterParameters.PortParameters PortParams { get { return portParams; } set { portParams = value; } }
        

        /// <summary>
        /// messageEvent is set once per complete line put on the receive queue. queuedReceivedEvent
        /// is set once per message after it has been parsed and the Header, Data and LRC fields
        /// updated.
        /// </summary>
        public AutoResetEvent messageEvent = new AutoResetEvent(false);
        public AutoResetEvent queuedReceivedEvent = new AutoResetEvent(false);
        public event MessageReceivedHandler MessageReceivedEvent;
        public delegate void MessageReceivedHandler(object sender, MeterEventArgs e);
        
        // Use this property in place of Port Name
        public string Name { get { return portParams.Name; } set { portParams.Name = value; } }
        public string Address { get { return portParams.Address; } set { portParams.Address = value; } }
        public int BaudRate { get { return portParams.BaudRate; } set { portParams.BaudRate = value; } }
        public Parity Parity { get { return portParams.Parity; } set { portParams.Parity = value; } }
        public StopBits StopBits { get { return portParams.StopBits; } set { portParams.StopBits = value; } }
        /// <summary>
        /// These protocol flags are independent booleans. ParseMessage checks them in a fixed
        /// priority, while QueueMeterCommand enqueues one packet for every flag that is set.
        /// </summary>
        public bool Ascii { get { return portParams.Ascii; } set { portParams.Ascii = value; } }
        public bool Ascii485 { get { return portParams.Ascii485; } set { portParams.Ascii485 = value; } }
        public bool AsciiModbus { get { return portParams.AsciiModbus; } set { portParams.AsciiModbus = value; } }
        public bool RTUModbus { get { return portParams.RTU; } set { portParams.RTU = value; } }

        public MFPort(MeterParameters.MeterParameters.PortParameters portParams)
        {
            this.portParams = portParams;
            // The port is only created here, not opened. Open applies the settings again from its
            // own argument before opening.
            mPort = new SerialPort(portParams.Name, portParams.BaudRate, portParams.Parity, portParams.DataBits, portParams.StopBits);
            // The handler is attached once, so it survives repeated Close and Open cycles on the
            // same port object.
            mPort.DataReceived += new SerialDataReceivedEventHandler(mPort_DataReceived);
            
            rxBuf = new byte[RX_BUFFER_SIZE];
            rxBufP = 0;
            AE = new System.Text.ASCIIEncoding();
            // The separator is captured once here. The Pack methods replace it with '.' in
            // outgoing values.
            decimalString = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;            
            mSendQueue = new Queue<byte[]>();
            mReceiveQueue = new Queue<byte[]>();
            
        }

        protected virtual void OnMessageReceivedEvent(MeterEventArgs e)
        {
            if (MessageReceivedEvent != null)
                MessageReceivedEvent(this, e);
        }

        /// <summary>
        /// Reads one byte at a time so it can stop right after a line feed. Any bytes that follow
        /// stay in the port for the next call. Exceptions from the port are swallowed, and whatever
        /// was already buffered remains for the next call.
        /// </summary>
        private void mPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            Boolean stop = false;
            try
            {
                while (mPort.BytesToRead > 0 && !stop)
                {
                    mPort.Read(rxBuf, rxBufP, 1);
                    
                    // The line feed itself is stored and counted, so the queued message ends with
                    // it.
                    if (rxBuf[rxBufP]== 0x0a)
                    {
                        stop = true;
                    }
                    
                    rxBufP += 1;
                    
                    // Once index 128 would be reached, the partial line is dropped by resetting
                    // the index, and the port's input buffer is discarded as well.
                    if (rxBufP > (RX_BUFFER_SIZE - 1))
                    {
                        rxBufP = 0;
                        mPort.DiscardInBuffer();
                    }
                }
                
            }
            catch (Exception)
            {
            }
            
            // Only a complete line is handed on. For example, if 6 bytes ending in 0x0A were read,
            // a 6-byte copy is queued and the buffer index returns to 0 for the next line.
            if (stop==true)
            {
                byte[] message = new byte[rxBufP];
                Array.Copy(rxBuf, message, rxBufP);
                rxBufP = 0;
                lock (mReceiveQueue)
                    mReceiveQueue.Enqueue(message);
                messageEvent.Set();
            }
        }
        /// <summary>
        /// Stops both queue threads, if they were started, before releasing the serial port.
        /// </summary>
        public void Dispose()
        {
            if (SendQueueThread != null)
            {
                SendQueueThread.Abort();
            }
            if (ReceiveQueueThread != null)
            {
                ReceiveQueueThread.Abort();
            }
            mPort.Dispose();
        }

        // Itema that are useful for GUI Programming
        public string Header { get { return mHeader; } }
        public string Data { get { return mData; } }
        public byte[] Packet { get { return queuedMessage; } }
        public string LRC { get { return mLRC; } }
        public MeterEventArgs MeterEventArg { get { return mMeterEventArgs; } }

        // Properties for use internally
        public System.IO.Ports.SerialPort Port { get { return mPort; } }

        /// <summary>
        /// set/get meter port name string or button string
        /// </summary>
        public string PortName { get { return mPort.PortName; } set { mPort.PortName = value; } }

        /// <summary>
        /// Port connection status
        /// </summary>
        public bool IsOpen { get { return mPort.IsOpen; } }

        /// <summary>
        /// Closes meter port before exiting program
        /// </summary>
        public void Close()
        {
            // Open creates the two threads together, so checking one of them covers both.
            if (SendQueueThread != null)
            {
                SendQueueThread.Abort();
                ReceiveQueueThread.Abort();
            }
            if (mPort.IsOpen)
            {
                mPort.Close();
            }
        }

        /// <summary>
        /// Opening port for meter communications
        /// </summary>
        public void Open(MeterParameters.MeterParameters.PortParameters portParams)
        {
            // The new parameters replace the stored ones before anything else, so properties and
            // the queue threads read them even if opening then fails.
            this.portParams = portParams;

            try
            {
                if (mPort.IsOpen)
                {
                    Close();    // stops the queue threads of the last open too
                }
                
                mPort.PortName = portParams.Name;                
                mPort.BaudRate = portParams.BaudRate;
                mPort.Parity = portParams.Parity;
                mPort.DataBits = portParams.DataBits;
                mPort.StopBits = portParams.StopBits;                
                if (!IsMono)    // Mono has no setter for it (1 is its default)
                    mPort.ReceivedBytesThreshold = 1;
                mPort.Open();
            }
            catch (Exception e)
            {
                // Every failure during configuration or opening is rethrown as an IOException
                // carrying the original message. In that case no queue threads are started.
                throw new System.IO.IOException("Open error: " + e.Message);
            }
            
            //start queue polling thread
            SendQueueThread = new Thread(new ParameterizedThreadStart(SendQueueTimer));
            SendQueueThread.Name = "SendQueue" + portParams.Name;
            // Both threads receive this instance because their methods are static. They end on
            // their own once the port is no longer open.
            SendQueueThread.Start(this);
            //start queue polling thread
            ReceiveQueueThread = new Thread(new ParameterizedThreadStart(ReceiveQueueTimer));
            ReceiveQueueThread.Name = "ReceiveQueue" + portParams.Name;
            ReceiveQueueThread.Start(this);
        }

        /// <summary>
        /// Sends the packet at the head of the queue but leaves it queued until SleepTime has
        /// elapsed after the write. SendMeter and the other callers watch SendQueueCount to know
        /// when that pause has finished. A failed write is not retried, because the packet is still
        /// removed after the pause.
        /// </summary>
        private static void SendQueueTimer(object mfPort)
        {
            MFPort port = (MFPort)mfPort;
            int sleep;
            while (port.mPort.IsOpen)
            {
                byte [] message = null;
                lock (port.mSendQueue)    // a clear between the count and the peek would leave nothing to peek
                    if (port.mSendQueue.Count > 0)
                        message = port.mSendQueue.Peek();
                if (message != null)
                {
                    try
                    {
                        // Write exceptions are swallowed.
                        port.mPort.Write(message, 0, message.Length);
                    }
                    catch
                    {
                    }
                    //Poll Delay Time
                    sleep = port.portParams.SleepTime;
                    
                    //Sleep for poll delay time
                    Thread.Sleep(sleep);
                    
                    //Try to remove the item if it's still in there: a clear may have emptied the queue, or queued others
                    try
                    {
                        // Peek on an empty queue throws, and the empty catch absorbs that. The ==
                        // compares array references, so only the exact packet that was written is
                        // removed.
                        lock (port.mSendQueue)
                            if (port.mSendQueue.Peek() == message)
                                port.mSendQueue.Dequeue();
                    }
                    catch 
                    { 
                    }
                }
                // This 50 ms pause runs on every pass, whether or not a packet was sent, so the
                // loop polls the queue and the port's open state at that rate.
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Drains the receive queue every 50 ms while the port is open. For each message it parses
        /// the bytes, updates the public fields, sets queuedReceivedEvent and then raises
        /// MessageReceivedEvent. Handlers therefore run on this thread, not on the caller's.
        /// </summary>
        private static void ReceiveQueueTimer(object mfPort)
        {
            MFPort port = (MFPort)mfPort;
            while (port.mPort.IsOpen)
            {
                while (IsMono && port.mPort.IsOpen && port.mPort.BytesToRead > 0)    // Mono never raises DataReceived
                    port.mPort_DataReceived(port.mPort, null);
                while (port.mReceiveQueue.Count > 0)
                {
                    lock (port.mReceiveQueue)
                        port.queuedMessage= port.mReceiveQueue.Dequeue();
                    // Parsing happens outside the lock, so the DataReceived handler can keep
                    // queuing lines while a message is being processed.
                    port.mMeterEventArgs = port.ParseMessage(port.queuedMessage);
                    port.mHeader = port.mMeterEventArgs.Header;
                    port.mData = port.mMeterEventArgs.Data;
                    port.mLRC = port.mMeterEventArgs.LRC;

                    port.queuedReceivedEvent.Set();
                    port.OnMessageReceivedEvent(port.mMeterEventArgs);
                }
                Thread.Sleep(50);
            }
        }
        
        /// <summary>
        /// Extracts the meter header and data response
        /// and stores them as class data members
        /// </summary>
        /// <param name="message"></param>
        public MeterEventArgs ParseMessage(byte[] message)
        {
            // When more than one protocol flag is set, the first match in this order wins: Ascii,
            // Ascii485, RTU, AsciiModbus. With none set, an "ERRR" header is returned.
            if (portParams.Ascii)
            {
                return AsciiParseMessage(message);
            }
            else if (portParams.Ascii485)
            {
                return Ascii485ParseMessage(message);
            }
            else if (portParams.RTU)
            {
                return RTUParseMessage(message);
            }
            else if (portParams.AsciiModbus)
            {
                return AsciiModbusParseMessage(message);
            }
            else
            {
                return new MeterEventArgs("00", "ERRR", "", "00");
            }
        }

        /// <summary>
        /// Expects header(4) data(n) LRC(2) CR LF. A 12-byte message, for example, gives header
        /// bytes 0-3, data bytes 4-7 (12-8=4) and LRC bytes 8-9 (12-4=8).
        /// </summary>
        private MeterEventArgs AsciiParseMessage(byte[] message)
        {
            string address;
            string header;
            string data;
            string LRC;
            // Eight bytes is the frame with no data: 4 header, 2 LRC, CR and LF. Anything shorter
            // becomes an error result.
            if (message.Length < 8)
            {
                return new MeterEventArgs("00", "ERRR", "", "00");
            }
            else
            {
                address = "00";
                header = AE.GetString(message, 0, 4);

                if (message.Length == 8)
                {
                    data = "";
                }
                else
                {
                    data = AE.GetString(message, 4, message.Length - 8);
                }
                LRC = AE.GetString(message, message.Length - 4, 2);
                // CalcLRC sums every byte except the last four (LRC, CR, LF), so for this protocol
                // the header is included from byte 0.
                string calc_LRC = CalcLRC(message);
                // The comparison is an exact string match against CalcLRC's uppercase hex, so a
                // lowercase checksum from the meter counts as a mismatch. Any mismatch turns the
                // whole result into the "ERRR" form.
                if (LRC != calc_LRC)
                {
                    address = "00";
                    header = "ERRR";
                    data = "";
                    LRC = "00";
                }
            }
            return new MeterEventArgs(address, header, data, LRC);
        }

        /// <summary>
        /// The frame overhead is 11 bytes: ':', 2 address, 4 header, 2 LRC, CR and LF. For a
        /// 15-byte message, the address is at bytes 1-2, the header at 3-6, data at 7-10 (15-11=4)
        /// and the LRC at 11-12.
        /// </summary>
        private MeterEventArgs Ascii485ParseMessage(byte[] message)
        {
            // ':NNSSSSDσCR'
            string address;
            string header;
            string data;
            string LRC;
            if (message.Length < 11)
            {
                return new MeterEventArgs("00", "ERRR", "", "00");
            }
            else
            {
                address = AE.GetString(message, 1,2);
                header = AE.GetString(message, 3, 4);
                data = AE.GetString(message, 7, message.Length - 11);
                LRC = AE.GetString(message, message.Length - 4, 2);
                // For this protocol CalcLRC starts at byte 1, so the leading ':' is left out of
                // the checksum.
                string calc_LRC = CalcLRC(message);
                if (LRC != calc_LRC)
                {
                    address = "00";
                    header = "ERRR";
                    data = "";
                    LRC = "00";
                }                                
            }
            return new MeterEventArgs(address, header, data, LRC);

        }

        /// <summary>
        /// RTU and ASCII Modbus replies are always reported as "ERRR" with an empty LRC, whatever
        /// bytes arrive.
        /// </summary>
        private MeterEventArgs RTUParseMessage(byte[] message)
        {
            return new MeterEventArgs("00", "ERRR", "","");
        }

        private MeterEventArgs AsciiModbusParseMessage(byte[] message)
        {
            return new MeterEventArgs("00", "ERRR", "","");
        }

        /// <summary>
        /// A bitwise CRC-16 with polynomial 0x1021 and start value 0xFFFF. Each input byte is XORed
        /// into the high byte, then eight shifts are applied, and the result is masked back to 16
        /// bits on every step.
        /// </summary>
        private static uint CalcAsciiCRC(byte[] cmnd)
        {
            uint crc = 0xFFFF;
            int j;
            for (int i = 0; i < cmnd.Length; i++)
            {
                crc ^= (ushort)(cmnd[i] << 8);
                for (j = 0; j < 8; j++)
                {
                    if ((crc & 0x8000) == 0x8000)
                    {
                        crc = ((crc << 1) ^ 0x1021) & 0xFFFF;
                    }
                    else
                    {
                        crc = (crc << 1) & 0xFFFF;
                    }
                }
            }
            // After the loop, each half of the CRC is adjusted so that neither byte is 0x0D or
            // 0x00: 0x0D becomes 0x0E and 0x00 becomes 0x01. The additions cannot carry past 16
            // bits.
            if ((crc & 0xFF00) == 0x0D00)
            {
                crc += 0x100;
            }
            if ((crc & 0x00FF) == 0x0D)
            {
                crc += 1;
            }
            if ((crc & 0xFF00) == 0x0)
            {
                crc += 0x100;
            }
            if ((crc & 0x00FF) == 0x0)
            {
                crc += 1;
            }
            return crc;
        }

        
         //<summary>
         //CalcLRC(string message) - Calculate the LRC for the message
         //</summary>
        public string CalcLRC(byte[] message)
        {
            byte LRC=0x00;
            string result;
            if (portParams.Ascii)
            {
                for (int i = 0; i < message.Length - 4; i++)
                {
                    LRC += message[i];
                }
            }
            if (portParams.Ascii485 || portParams.AsciiModbus)
            {
                for (int i = 1; i < message.Length - 4; i++)
                {
                    LRC += message[i];
                }
            }
            
            // Worked example: if the bytes sum to 0x1A3, LRC holds 0xA3, and negating gives 0x5D,
            // so the result is "5D". A sum of 0 gives 0, which is padded to "00".
            LRC = (byte)(-LRC);
            result = LRC.ToString("x");
            result=result.ToUpper();
            if (result.Length<2)
                result = "0" + result;
            return result;
        }


        //<summary>
        //Packs an ASCII command
        //</summary>
        private void QueueMeterCommand(string header, string value)
        {
            if (portParams.Ascii)
            {
                lock (mSendQueue) mSendQueue.Enqueue(PackAsciiCommand(header, value));
            }
            if (portParams.Ascii485)
            {
                lock (mSendQueue) mSendQueue.Enqueue(PackAscii485Command(header, value));
            }
            if (portParams.RTU)
            {
                lock (mSendQueue) mSendQueue.Enqueue(PackRTUModbusCommand(header, value));
            }
            if (portParams.AsciiModbus)
            {
                lock (mSendQueue) mSendQueue.Enqueue(PackAsciiModbusCommand(header, value));
            }
        }

        /// <summary>
        /// Builds header, value, LRC, CR, LF. Exactly five header characters are copied and the
        /// value starts at offset 5, so the header must be at least five characters long, and the
        /// length formula assumes exactly five. For example, a 5-char header with value "12.5"
        /// gives 13 bytes: LRC at 9-10, CR at 11, LF at 12.
        /// </summary>
        private byte[] PackAsciiCommand(string header, string value)
        {
            int packetLength;
            // Protocol Information for ASH
            string LRC = "00";
            //Put a '.' for the decimal if necessary
            value = value.Replace(decimalString, ".");
            // Calculate the length of the packet to send
            packetLength = header.Length + value.Length + 4; //Length + '!' 'Get' command + 2 bytes LRC + CR + LF
            //Create byte array of the proper length
            byte[] packet = new byte[packetLength];
            AE.GetBytes (header, 0, 5, packet, 0);
            AE.GetBytes (value, 0, value.Length, packet, 5);

            // At this point the LRC and CR/LF slots are still zero, but CalcLRC excludes the last
            // four bytes anyway, so only the header and value are summed.
            LRC = CalcLRC(packet);
            AE.GetBytes(LRC, 0, 2, packet, packetLength - 4);
            packet[packetLength - 2] = 0x0d;
            packet[packetLength - 1] = 0x0a;
            return packet;
        }

        /// <summary>
        /// Frame: ':', two address characters from AddressHex, a five-character header at 3-7, the
        /// value from offset 8, then LRC, CR, LF. With a 5-char header and an empty value the
        /// packet is 12 bytes and the LRC covers bytes 1-7.
        /// </summary>
        private byte[] PackAscii485Command(string header, string value)
        { 
            int packetLength;
            // Protocol Information for ASH
            string LRC = "00";
            //Put a '.' for the decimal if necessary
            value = value.Replace(decimalString, ".");
            // Calculate the length of the packet to send
            packetLength = 3 + header.Length + value.Length + 4; //+ ':' + 2 bytes Address + Length + 'Get' command + 2 bytes LRC + CR + LF
            //Create byte array of the proper length
            byte[] packet = new byte[packetLength];
            packet[0]=(byte)':';
            AE.GetBytes(portParams.AddressHex, 0,2, packet, 1);
            AE.GetBytes(header, 0, 5, packet, 3);
            AE.GetBytes(value, 0, value.Length, packet, 8);
            LRC = CalcLRC(packet);
            AE.GetBytes(LRC, 0, 2, packet, packetLength - 4);
            packet[packetLength - 2] = 0x0d;
            packet[packetLength - 1] = 0x0a;
            return packet;
        }

        /// <summary>
        /// Produces the same framing as the Ascii485 packer. When only the RTU flag is set, CalcLRC
        /// sums nothing, so the checksum written is "00".
        /// </summary>
        private byte[] PackRTUModbusCommand(string header, string value)
        {
            int packetLength;
            // Protocol Information for ASH
            string LRC = "00";
            //Put a '.' for the decimal if necessary
            value = value.Replace(decimalString, ".");
            // Calculate the length of the packet to send
            packetLength = 3 + header.Length + value.Length + 4; //+ ':' + 2 bytes Address + Length + 'Get' command + 2 bytes LRC + CR + LF
            //Create byte array of the proper length
            byte[] packet = new byte[packetLength];
            packet[0] = (byte)':';
            AE.GetBytes(portParams.AddressHex, 0, 2, packet, 1);
            AE.GetBytes(header, 0, 5, packet, 3);
            AE.GetBytes(value, 0, value.Length, packet, 8);

            LRC = CalcLRC(packet);

            AE.GetBytes(LRC, 0, 2, packet, packetLength - 4);
            packet[packetLength - 2] = 0x0d;
            packet[packetLength - 1] = 0x0a;
            return packet;
        }

        /// <summary>
        /// Same layout as the Ascii485 packer. With the AsciiModbus flag set, CalcLRC skips the ':'
        /// at byte 0.
        /// </summary>
        private byte[] PackAsciiModbusCommand(string header, string value)
        {
            int packetLength;
            string LRC = "00";
            //Put a '.' for the decimal if necessary
            value = value.Replace(decimalString, ".");
            // Calculate the length of the packet to send
            packetLength = 3 + header.Length + value.Length + 4; //+ ':' + 2 bytes Address + Length + 'Get' command + 2 bytes LRC + CR + LF
            //Create byte array of the proper length
            byte[] packet = new byte[packetLength];
            packet[0] = (byte)':';
            AE.GetBytes(portParams.AddressHex, 0, 2, packet, 1);
            AE.GetBytes(header, 0, 5, packet, 3);
            AE.GetBytes(value, 0, value.Length, packet, 8);
            LRC = CalcLRC(packet);
            AE.GetBytes(LRC, 0, 2, packet, packetLength - 4);
            packet[packetLength - 2] = 0x0d;
            packet[packetLength - 1] = 0x0a;
            return packet;
        }
        //Pack and csend standard meter commands
        public void SendMeter(string cmnd, string mValue)
        {
            if (mPort.IsOpen)
            {
                portParams.Poll = false;
                // The queue count drops only after the send thread's post-write pause, so these
                // loops also cover the meter's reply time. They exit early if the port closes.
                while (SendQueueCount != 0 && mPort.IsOpen)
                {
                    Thread.Sleep(50);
                }
                Thread.Sleep(portParams.SleepTime);
                QueueMeterCommand(cmnd, mValue);
                while (SendQueueCount != 0 && mPort.IsOpen)
                {
                    Thread.Sleep(50);
                }
                Thread.Sleep(portParams.SleepTime);
                portParams.Poll = true;
            }
        }

        /// <summary>
        /// WriteMeter  Issues a '!' command to write to volatile memory
        /// </summary>
        /// <param name="cmnd"></param>
        /// <param name="mValue"></param>
        public void WriteMeter(string cmnd, string mValue)
        {
            if (mPort.IsOpen)
            {
                // Unlike SendMeter and WriteFactoryMeter, this saves the previous Poll value so it
                // can be restored afterwards.
                Boolean oldPortStatus = portParams.Poll;
                portParams.Poll = false;
                while (SendQueueCount != 0 && mPort.IsOpen)
                {
                    Thread.Sleep(50);
                }
                Thread.Sleep(portParams.SleepTime);
                QueueMeterCommand("!" + cmnd, mValue);
                while (SendQueueCount != 0 && mPort.IsOpen)
                {
                    Thread.Sleep(50);
                }
                Thread.Sleep(portParams.SleepTime);
                portParams.Poll = oldPortStatus;        //Restore loop polling if it was on before
            }
        }
        //Read a value            
        public void ReadMeter(string cmnd, string mValue)
        {
            if (mPort.IsOpen)
            {
                QueueMeterCommand("?" + cmnd, mValue);
            }
            while (SendQueueCount != 0 && mPort.IsOpen)
            {
                Thread.Sleep(50);
            }
            Thread.Sleep(portParams.SleepTime);
        }

        /// <summary>
        /// ReadFactoryMeter  Calls the meter with '%' command protocol.  For
        /// Reading values like, product code and manufacture date that come
        /// from the nonvolatile data section '@'
        /// </summary>
        /// <param name="cmnd"></param>
        /// <param name="mValue"></param>
        public void ReadFactoryMeter(string cmnd, string mValue)
        {
            if (mPort.IsOpen)
            {
                QueueMeterCommand("%" + cmnd, mValue);
            }
            while (SendQueueCount != 0 && mPort.IsOpen)
            {
                Thread.Sleep(50);
            }
            Thread.Sleep(portParams.SleepTime);
        }
        
        /// <summary>
        /// WriteFactoryMeter queues a '~' command to write meter nonvolatile
        /// data like, Product Code, Serial Number and Manufacturing Date.
        /// </summary> 
        /// <param name="cmnd"></param>
        /// <param name="mValue"></param>
        public void WriteFactoryMeter(string cmnd, string mValue)
        {
            if (mPort.IsOpen)
            {
                portParams.Poll = false;
                while (SendQueueCount != 0 && mPort.IsOpen)
                {
                    Thread.Sleep(50);
                }
                Thread.Sleep(portParams.SleepTime);
                QueueMeterCommand("~" + cmnd, mValue);
                while (SendQueueCount != 0 && mPort.IsOpen)
                {
                    Thread.Sleep(50);
                }
                Thread.Sleep(portParams.SleepTime);
                portParams.Poll = true;
            }
        }


        /// <summary>
        /// Holds the four parsed parts of a reply. Data is converted for display in the current
        /// culture.
        /// </summary>
        public class MeterEventArgs : EventArgs
        {
            private string mAddress;
            private string mHeader;
            private string mData;
            private string mLRC;

            public MeterEventArgs(string address, string header, string data, string lrc)
            {
                mAddress = address;
                mHeader = header;
                // Commas are turned into ';' before '.' becomes the culture's separator. That way,
                // under a culture whose separator is ',', original field commas and converted
                // decimal points remain distinguishable. For example, "1.5,2" becomes "1,5;2"
                // there.
                data = data.Replace(",", ";");
                mData = data.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                mLRC = lrc;
            }
            public string Address { get { return mAddress; } }
            public string Header { get { return mHeader; } }
            public string Data { get { return mData; } }
            public string LRC { get { return mLRC; } }
        }
    }
}
