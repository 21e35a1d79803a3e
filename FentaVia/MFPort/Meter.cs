/*
 * Wraps one MFPort, passing its port settings and its send, read and write calls straight through,
 * and turns each message the port receives into a .NET event chosen by the message's
 * four-character header. Received messages come in through mf_MessageReceivedEvent. It sends
 * "Fctr" messages to ParseFactory and all others to Parse, and those raise one specific event
 * each. It then raises the general MessageEvent and signals meterWait. The meterWait handle is the
 * only state that callers share with the receive path: a caller can block on it until a response
 * has been fully handled. Dispose closes the port, then disposes the MFPort, then closes the wait
 * handle.
 */
namespace FentaVia.MFPort
{
	public partial class Meter : System.IDisposable
	{
		/// <summary>
		/// Close goes first because it forwards to mf.Close, which must run while mf is not yet
		/// disposed. meterWait is closed last, so the handle is still open while the port is being
		/// closed.
		/// </summary>
		public void Dispose() // dispose/GC
		{
			this.Close();
			mf.Dispose();
			meterWait.Close();
		}
/// <summary>
/// This meter class interfaces between the application and MFPort. It supports all constituent
/// commands & response messages unless noted. Events are declared and raised to crudely model
/// RX message "plumbing"; so the application need not have a big honkin' "switch"-statement.
/// This class also adds the following properties in support of the MeterParameters class.
/// </summary>
	#region Class member(declare section)
	public System.Threading.EventWaitHandle meterWait;
	/// <summary>
	/// Every property and command in this class reads or calls this one MFPort. Meter keeps no copy
	/// of port settings or message data of its own. The constructor subscribes to this object's
	/// MessageReceivedEvent, and that subscription is the only way responses reach Parse and
	/// ParseFactory.
	/// </summary>
	protected MFPort mf;
	//<PortClass>

    public MeterParameters.MeterParameters.PortParameters PortParams
	{
		// Reads and writes pass straight to mf, so a new value is seen by the MFPort at once. What
		// changing it does to an open port depends on MFPort alone. The same holds for every
		// forwarding property below.
		get { return mf.PortParams; }
		set { mf.PortParams  = value; }
	}
	public string Name 
	{
		get { return mf.Name; }
		set { mf.Name = value; }
	}
	public string Address 
	{
		get { return mf.Address; }
		set { mf.Address = value; }
	}
	public int BaudRate
	{
		get { return mf.BaudRate; }
		set { mf.BaudRate = value; }
	} 
	public System.IO.Ports.Parity Parity 
	{
		get { return mf.Parity; }
		set { mf.Parity  = value; }
	}
	public System.IO.Ports.StopBits StopBits 
	{
		get { return mf.StopBits; }
		set { mf.StopBits  = value; }
	}
	/// <summary>
	/// The four protocol flags below are forwarded one by one. Meter does not check whether they
	/// are consistent with each other; that is left to MFPort.
	/// </summary>
	public bool Ascii
	{
		get { return mf.Ascii; }
		set { mf.Ascii = value; }
	}
	public bool Ascii485
	{
		get { return mf.Ascii485; }
		set { mf.Ascii485 = value; }
	}
	public bool AsciiModbus
	{
		get { return mf.AsciiModbus; }
		set { mf.AsciiModbus = value; }
	}
	public bool RTUModbus
	{
		get { return mf.RTUModbus; }
		set { mf.RTUModbus = value; }
	}
	#endregion

	/// <summary>
	/// Handy constructor.
	/// </summary>
	/// <param name="portParams"></param>
	public Meter(MeterParameters.MeterParameters.PortParameters portParams)
	{
		// The handle is created signaled with AutoReset, so the first WaitOne returns at once.
		// After that, each Set lets exactly one waiting thread through and the handle resets by
		// itself. It is created before the subscription below, so the receive handler can never
		// see it null.
		meterWait = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.AutoReset);
		mf = new MFPort(portParams);
		// The MFPort is constructed before this line, so mf is never null when the handler is
		// attached. Without this subscription, none of the events declared below would ever be
		// raised.
		mf.MessageReceivedEvent += new MFPort.MessageReceivedHandler(mf_MessageReceivedEvent);
	}

	private void mf_MessageReceivedEvent(object sender, MFPort.MeterEventArgs e)
	{
		// For a factory message the real header is the first four characters of Data, so it must
		// be remapped before dispatch. Because of this check, Parse's own "Fctr" case is not
		// reached from this handler.
		if (e.Header == "Fctr")
			ParseFactory(e);
		else
			Parse(e);

		// MessageEvent gets the original, unremapped args, so a factory response shows header
		// "Fctr" here even though its specific event saw the inner header. It fires after the
		// specific event.
		this.OnMessageEvent(e);
		// Set comes last, so a thread waiting on meterWait resumes only after every subscriber has
		// run. If a subscriber throws, this line is not reached and the handle stays unsignaled.
		meterWait.Set();
	}

	public void SendQueueClear()
	{
		// Only forwards to mf. Meter keeps no queue of its own, and SendQueueCount below reads
		// mf's count.
		mf.SendQueueClear();
	}

	public int SendQueueCount
	{
		get { return mf.SendQueueCount; }
	}

	#region Port Stuff

	/// <summary>
	/// Gives direct access to the SerialPort that MFPort holds. Changes made through it bypass the
	/// forwarding properties above.
	/// </summary>
	public System.IO.Ports.SerialPort Port	// get the port class member
	{ get { return mf.Port; } }

	public string PortName	// set or get the Port number
	{ 
		get { return mf.PortName; }
		set { mf.PortName = value; }
	}
 
    public bool IsOpen		// true if open
	{ get { return mf.IsOpen; } }

	//</PortClass>
	#endregion Port A

    public string Header	// get Header of last message
    { get { return mf.Header; } }

	/// <summary>
	/// Header and Data read whatever mf last stored. For a factory response they hold the raw
	/// "Fctr" form, not the remapped header and data.
	/// </summary>
	public string Data		// get Data of last Message
	{ get { return mf.Data; } }

	/// <summary>
	/// Opening and closing are left entirely to MFPort. Meter itself keeps no open or closed state.
	/// </summary>
	public void Open(MeterParameters.MeterParameters.PortParameters portParams)
	{
		mf.Open(portParams); 
	}
	public void Close()
	{
		mf.Close(); 
	}

	/// <summary>
	/// Each send, read and write method below only forwards cmnd and data to the MFPort method of
	/// the same name. Any response arrives later through mf_MessageReceivedEvent, not as a return
	/// value.
	/// </summary>
	public void SendMeter(string cmnd, string data)		// Send command AND read meter response.
	{
		mf.SendMeter(cmnd, data);
	}
	public void WriteMeter(string cmnd, string data)		// Send command NO read.                   
	{
		mf.WriteMeter(cmnd, data);
	}
	public void ReadMeter(string cmnd, string data)		// Send command ONLY (READ COMMANDS).      
	{
		mf.ReadMeter(cmnd, data);
	}
	/// <summary>
	/// The factory variants also forward unchanged. Meter does nothing here to link a request to
	/// the "Fctr" response that ParseFactory handles.
	/// </summary>
	public void ReadFactoryMeter(string cmnd, string data)
	{
		mf.ReadFactoryMeter(cmnd, data);
	}
	public void WriteFactoryMeter(string cmnd, string data)
	{
		mf.WriteFactoryMeter(cmnd, data);
	}

	#region Parse
	// Parse the Response messages
	private void Parse(MFPort.MeterEventArgs meArgs)
	{
		// A C# switch on strings compares ordinally and is case-sensitive, so "Flow" matches but
		// "FLOW" falls to the default case.
		switch(meArgs.Header)
		{
			case "Flow":
				OnFlowEvent(meArgs);
				break;
			case "Fplt":
				OnFlowPlotsEvent(meArgs);
				break;
			case "Flsp":
				OnFlowSetpointEvent(meArgs);
				break;
			case "Fsdc":
				OnFlowSetpointDacEvent(meArgs);
				break;
			case "Flsd":
				OnFlowSetpointRDiffEvent(meArgs);
				break;
			case "Ttda":
				OnTotalDiffMaEvent(meArgs);
				break;
			case "Sinv":
				OnSetpointEvent(meArgs);
				break;
			case "Setp":
				OnSetpointActiveEvent(meArgs);
				break;
			case "Setf":
				OnSetpointFlashEvent(meArgs);
				break;
			case "Setr":
				OnSetpointRamEvent(meArgs);
				break;
			case "Seta":
				OnSetpointAnalogEvent(meArgs);
				break;
			case "Fscl":
				OnFullScaleEvent(meArgs);
				break;
			case "Unti":
				OnUnitIndexEvent(meArgs);
				break;
			case "Sini":
				OnSetpointIndexEvent(meArgs);
				break;
			case "Outi":
				OnOutputIndexEvent(meArgs);
				break;
			case "Vlvi":
				OnValveIndexEvent(meArgs);
				break;
			case "Vlvf":
				OnValveFlashEvent(meArgs);
				break;
			case "Vlvr":
				OnValveRamEvent(meArgs);
				break;
			case "Xwrd":
				OnPassWordEvent(meArgs);
				break;
			case "Gasi":
				OnGasIndexEvent(meArgs);
				break;
			case "Strm":
				OnStreamEvent(meArgs);
				break;
			case "Gnam":
				OnCrntGasNameEvent(meArgs);
				break;
			case "Unts":
				OnUnitsEvent(meArgs);
				break;
			case "Inpt":
				OnSetpointSourceEvent(meArgs);
				break;
			case "Vset":
				OnValveEvent(meArgs);
				break;
			case "Otpt":
				OnOutputSourceEvent(meArgs);
				break;
			case "Vern":
				OnVersionNumberEvent(meArgs);
				break;
			case "Srnm":
				OnSerialNumberEvent(meArgs);
				break;
			case "Mfgn":
				OnManufactureNumberEvent(meArgs);
				break;
			// Both spellings of the manufacture number header raise the same event, so its
			// subscribers cannot tell from the event which casing arrived without looking at
			// meArgs.Header.
			case "MFGN":
				OnManufactureNumberEvent(meArgs);
				break;
			// "Date" and "DATE" are different cases here and raise different events (OnDateEvent
			// and OnWriteDateEvent), as do "Type" and "TYPE".
			case "Date":
				OnDateEvent(meArgs);
				break;
			case "Type":
				OnTypeEvent(meArgs);
				break;
			case "Psfl":
				OnPassFailEvent(meArgs);
				break;
			case "Span":
				OnSpanEvent(meArgs);
				break;
			case "Sync":
				OnSyncEvent(meArgs);
				break;
			case "Sall":
				OnSyncAllEvent(meArgs);
				break;
			case "Syan":
				OnSyncAnalogEvent(meArgs);
				break;
			case "Sytn":
				OnSyncTuneEvent(meArgs);
				break;
			case "Syca":
				OnSyncCaliEvent(meArgs);
				break;
			case "Sytc":
				OnSyncTCEvent(meArgs);
				break;
			case "Rsfy":
				OnResetFactoryEvent(meArgs);
				break;
			case "Rcal":
				OnResetCaliEvent(meArgs);
				break;
			case "Rtun":
				OnResetTuneEvent(meArgs);
				break;
			case "Rana":
				OnResetAnalogEvent(meArgs);
				break;
			case "Rezr":
				OnResetZeroEvent(meArgs);
				break;
			case "Test":
				OnTestEvent(meArgs);
				break;
			case "Mark":
				OnMarkEvent(meArgs);
				break;
			case "Gasn":
				OnGasNameEvent(meArgs);
				break;
			case "Gask":
				OnGasKFactorEvent(meArgs);
				break;
			case "Gasd":
				OnGasDensityEvent(meArgs);
				break;
			case "Gasz":
				OnGasZeroEvent(meArgs);
				break;
			case "Gass":
				OnGasSpanEvent(meArgs);
				break;
			case "Gasf":
				OnGasFullScaleEvent(meArgs);
				break;
			case "Gpnt":
				OnGasPointsEvent(meArgs);
				break;
			case "Gasx":
				OnGasInfoEvent(meArgs);
				break;
			case "Gasp":
				OnGasParamsEvent(meArgs);
				break;
			// Headers containing brackets are matched literally like any other four characters. No
			// pattern matching is involved.
			case "Fl[]":
				OnFlowArrayEvent(meArgs);
				break;
			case "Df[]":
				OnDiffArrayEvent(meArgs);
				break;
			case "Gp[]":
				OnGasParamsArrayEvent(meArgs);
				break;
			case "Cflw":
				OnCaliFlowDataEvent(meArgs);
				break;
			case "Cdff":
				OnCaliDiffDataEvent(meArgs);
				break;
			case "Apkf":
				OnApplyKFactorEvent(meArgs);
				break;
			case "Tcmm":
				OnTCMinMaxEvent(meArgs);
				break;
			case "Tctm":
				OnTCTemperatureEvent(meArgs);
				break;
			case "Tcdd":
				OnTCDiffDeltaEvent(meArgs);
				break;
			case "Tcsm":
				OnTCSpanModifierEvent(meArgs);
				break;
			case "Tctb":
				OnTCTotalBVEvent(meArgs);
				break;
			case "Ppid":
				OnP_ControlEvent(meArgs);
				break;
			case "Ipid":
				OnI_ControlEvent(meArgs);
				break;
			case "Pdft":
				OnPredictorEvent(meArgs);
				break;
			case "Perc":
				OnPercentCutOffEvent(meArgs);
				break;
			case "Boxc":
				OnBoxCarEvent(meArgs);
				break;
			case "Pwmn":
				OnMinPWM_Event(meArgs);
				break;
			case "Pwmx":
				OnMaxPWM_Event(meArgs);
				break;
			case "Aotz":
				OnAnaOutZeroEvent(meArgs);
				break;
			case "Aots":
				OnAnaOutSpanEvent(meArgs);
				break;
			case "Ainz":
				OnAnaInZeroEvent(meArgs);
				break;
			case "Ains":
				OnAnaInSpanEvent(meArgs);
				break;
			case "Zo5_":
				OnOut5ZeroEvent(meArgs);
				break;
			case "Zo1_":
				OnOut1ZeroEvent(meArgs);
				break;
			case "Zo10":
				OnOut10ZeroEvent(meArgs);
				break;
			case "Zo20":
				OnOut20ZeroEvent(meArgs);
				break;
			case "Zo4_":
				OnOut4ZeroEvent(meArgs);
				break;
			case "So5_":
				OnOut5SpanEvent(meArgs);
				break;
			case "So10":
				OnOut10SpanEvent(meArgs);
				break;
			case "So20":
				OnOut20SpanEvent(meArgs);
				break;
			case "Zi5_":
				OnIn5ZeroEvent(meArgs);
				break;
			case "Zi1_":
				OnIn1ZeroEvent(meArgs);
				break;
			case "Zi10":
				OnIn10ZeroEvent(meArgs);
				break;
			case "Zi20":
				OnIn20ZeroEvent(meArgs);
				break;
			case "Zi4_":
				OnIn4ZeroEvent(meArgs);
				break;
			case "Si5_":
				OnIn5SpanEvent(meArgs);
				break;
			case "Si10":
				OnIn10SpanEvent(meArgs);
				break;
			case "Si20":
				OnIn20SpanEvent(meArgs);
				break;
			case "M5z_":
				OnMeasured5ZeroEvent(meArgs);
				break;
			case "M1z_":
				OnMeasured1ZeroEvent(meArgs);
				break;
			case "M10z":
				OnMeasured10ZeroEvent(meArgs);
				break;
			case "M20z":
				OnMeasured20ZeroEvent(meArgs);
				break;
			case "M4z_":
				OnMeasured4ZeroEvent(meArgs);
				break;
			case "M5s_":
				OnMeasured5SpanEvent(meArgs);
				break;
			case "M10s":
				OnMeasured10SpanEvent(meArgs);
				break;
			case "M20s":
				OnMeasured20SpanEvent(meArgs);
				break;
			case "IDSN":
				OnWriteSerialEvent(meArgs);
				break;
			case "DATE":
				OnWriteDateEvent(meArgs);
				break;
			case "TYPE":
				OnWriteTypeEvent(meArgs);
				break;
			case "FCTY":
				OnWriteFactoryEvent(meArgs);
				break;
			case "WRFL":
				OnWriteFlashEvent(meArgs);
				break;
			case "ERFL":
				OnEraseFlashEvent(meArgs);
				break;
			case "RDFL":
				OnReadFlashEvent(meArgs);
				break;
			case "Grph":
				OnGraphEvent(meArgs);
				break;
			case "Mbfg":
				OnModbusFlagEvent(meArgs);
				break;
			case "Addr":
				OnDeviceAddressEvent(meArgs);
				break;
			case "Baud":
				OnBaudRateEvent(meArgs);
				break;
			case "Prty":
				OnParityEvent(meArgs);
				break;
			case "Ctim":
				OnCharGapTimeEvent(meArgs);
				break;
			case "Mtim":
				OnMessageGapTimeEvent(meArgs);
				break;
			case "Xtim":
				OnXmitDlyTimeEvent(meArgs);
				break;
			case "Otim":
				OnMessageTimeOutEvent(meArgs);
				break;
			// This forwards to ParseFactory in case Parse is called with a "Fctr" header.
			// ParseFactory then redispatches on the inner header.
			case "Fctr":
				ParseFactory(meArgs);
				break;
			// Unrecognized headers are not dropped silently: they go to the error event with the
			// args unchanged.
			default:
				OnErrorEvent(meArgs);
				break;
		}
	}

	// Parse the Factory Response messages
	private void ParseFactory(MFPort.MeterEventArgs meterArgs)
	{   // Strip off the "XXXX" Id (this is a magic value that precedes every factory message)

		string address = meterArgs.Address;
		// Substring(0, 4) throws ArgumentOutOfRangeException if Data is shorter than four
		// characters, so a factory message must carry at least an inner header.
		string header = meterArgs.Data.Substring(0, 4); // Strip off Header
		// When Data is exactly four characters long, Substring(4) returns an empty string rather
		// than throwing, so the remapped data is empty.
		string data = meterArgs.Data.Substring(4);  // Strip off the "xxxx" that preceeds every factory function, to generate a remapped response.
		string lrc = meterArgs.LRC;
		// Address and LRC are copied unchanged from the original message. The LRC is not
		// recomputed for the shortened data, so it still belongs to the original frame.
		FentaVia.MFPort.MFPort.MeterEventArgs remappedArgs =
										new FentaVia.MFPort.MFPort.MeterEventArgs(address, header, data, lrc);
		// Most inner headers raise a factory-specific event. The communication-setting headers at
		// the end of this switch are the exception.
		switch (remappedArgs.Header)
		{
			case "Sinv":
				OnFactorySetpointEvent(remappedArgs);
				break;
			case "Unti":
				OnFactoryUnitIndexEvent(remappedArgs);
				break;
			case "Sini":
				OnFactorySetpointIndexEvent(remappedArgs);
				break;
			case "Outi":
				OnFactoryOutputIndexEvent(remappedArgs);
				break;
			case "Vlvi":
				OnFactoryValveIndexEvent(remappedArgs);
				break;
			case "Xwrd":
				OnFactoryPassWordEvent(remappedArgs);
				break;
			case "Gasi":
				OnFactoryGasIndexEvent(remappedArgs);
				break;
			case "Strm":
				OnFactoryStreamEvent(remappedArgs);
				break;
			case "Unts":
				OnFactoryUnitsEvent(remappedArgs);
				break;
			case "Vern":
				OnFactoryVersionNumberEvent(remappedArgs);
				break;
			case "Srnm":
				OnFactorySerialNumberEvent(remappedArgs);
				break;
			case "Mfgn":
				OnFactoryManufactureNumberEvent(remappedArgs);
				break;
			case "Date":
				OnFactoryDateEvent(remappedArgs);
				break;
			case "Type":
				OnFactoryTypeEvent(remappedArgs);
				break;
			case "Psfl":
				OnFactoryPassFailEvent(remappedArgs);
				break;
			case "Gasn":
				OnFactoryGasNameEvent(remappedArgs);
				break;
			case "Gask":
				OnFactoryGasKFactorEvent(remappedArgs);
				break;
			case "Gasd":
				OnFactoryGasDensityEvent(remappedArgs);
				break;
			case "Gasz":
				OnFactoryGasZeroEvent(remappedArgs);
				break;
			case "Gass":
				OnFactoryGasSpanEvent(remappedArgs);
				break;
			case "Gasf":
				OnFactoryGasFullScaleEvent(remappedArgs);
				break;
			case "Gpnt":
				OnFactoryGasPointsEvent(remappedArgs);
				break;
			case "Cflw":
				OnFactoryCaliFlowDataEvent(remappedArgs);
				break;
			case "Cdff":
				OnFactoryCaliDiffDataEvent(remappedArgs);
				break;
			case "Tcmm":
				OnFactoryTCMinMaxEvent(remappedArgs);
				break;
			case "Tctm":
				OnFactoryTCTemperatureEvent(remappedArgs);
				break;
			case "Tcdd":
				OnFactoryTCDiffDeltaEvent(remappedArgs);
				break;
			case "Tcsm":
				OnFactoryTCSpanModifierEvent(remappedArgs);
				break;
			case "Tctb":
				OnFactoryTCTotalBVEvent(remappedArgs);
				break;
			case "Ppid":
				OnFactoryP_ControlEvent(remappedArgs);
				break;
			case "Ipid":
				OnFactoryI_ControlEvent(remappedArgs);
				break;
			case "Pdft":
				OnFactoryPredictorEvent(remappedArgs);
				break;
			case "Perc":
				OnFactoryPercentCutOffEvent(remappedArgs);
				break;
			case "Boxc":
				OnFactoryBoxCarEvent(remappedArgs);
				break;
			case "Pwmn":
				OnFactoryMinPWM_Event(remappedArgs);
				break;
			case "Pwmx":
				OnFactoryMaxPWM_Event(remappedArgs);
				break;
			case "Zo5_":
				OnFactoryOut5ZeroEvent(remappedArgs);
				break;
			case "Zo1_":
				OnFactoryOut1ZeroEvent(remappedArgs);
				break;
			case "Zo10":
				OnFactoryOut10ZeroEvent(remappedArgs);
				break;
			case "Zo20":
				OnFactoryOut20ZeroEvent(remappedArgs);
				break;
			case "Zo4_":
				OnFactoryOut4ZeroEvent(remappedArgs);
				break;
			case "So5_":
				OnFactoryOut5SpanEvent(remappedArgs);
				break;
			case "So10":
				OnFactoryOut10SpanEvent(remappedArgs);
				break;
			case "So20":
				OnFactoryOut20SpanEvent(remappedArgs);
				break;
			case "Zi5_":
				OnFactoryIn5ZeroEvent(remappedArgs);
				break;
			case "Zi1_":
				OnFactoryIn1ZeroEvent(remappedArgs);
				break;
			case "Zi10":
				OnFactoryIn10ZeroEvent(remappedArgs);
				break;
			case "Zi20":
				OnFactoryIn20ZeroEvent(remappedArgs);
				break;
			case "Zi4_":
				OnFactoryIn4ZeroEvent(remappedArgs);
				break;
			case "Si5_":
				OnFactoryIn5SpanEvent(remappedArgs);
				break;
			case "Si10":
				OnFactoryIn10SpanEvent(remappedArgs);
				break;
			case "Si20":
				OnFactoryIn20SpanEvent(remappedArgs);
				break;
			case "M5z_":
				OnFactoryMeasured5ZeroEvent(remappedArgs);
				break;
			case "M1z_":
				OnFactoryMeasured1ZeroEvent(remappedArgs);
				break;
			case "M10z":
				OnFactoryMeasured10ZeroEvent(remappedArgs);
				break;
			case "M20z":
				OnFactoryMeasured20ZeroEvent(remappedArgs);
				break;
			case "M4z_":
				OnFactoryMeasured4ZeroEvent(remappedArgs);
				break;
			case "M5s_":
				OnFactoryMeasured5SpanEvent(remappedArgs);
				break;
			case "M10s":
				OnFactoryMeasured10SpanEvent(remappedArgs);
				break;
			case "M20s":
				OnFactoryMeasured20SpanEvent(remappedArgs);
				break;
			// From "Mbfg" through "Otim", factory responses raise the same events as ordinary
			// responses in Parse. Subscribers to, say, BaudRateEvent get both kinds and cannot
			// tell them apart by header.
			case "Mbfg":
				OnModbusFlagEvent(remappedArgs);
				break;
			case "Addr":
				OnDeviceAddressEvent(remappedArgs);
				break;
			case "Baud":
				OnBaudRateEvent(remappedArgs);
				break;
			case "Prty":
				OnParityEvent(remappedArgs);
				break;
			case "Ctim":
				OnCharGapTimeEvent(remappedArgs);
				break;
			case "Mtim":
				OnMessageGapTimeEvent(remappedArgs);
				break;
			case "Xtim":
				OnXmitDlyTimeEvent(remappedArgs);
				break;
			case "Otim":
				OnMessageTimeOutEvent(remappedArgs);
				break;
			// The error event gets the remapped args, so its header is the inner four characters,
			// not "Fctr".
			default:
				OnErrorEvent(remappedArgs);
				break;
		}
	}
	#endregion Parse

	#region Events

	//<okThisIsMyPlumbing>
	public event MeterDelegate MessageEvent;
	/// <summary>
	/// The null check means a message with no subscribers is simply skipped. Being virtual, a
	/// derived class can override this to intercept every message before subscribers see it.
	/// </summary>
	protected virtual void OnMessageEvent(MFPort.MeterEventArgs e)
	{
		if (MessageEvent != null)
			MessageEvent(this, e);
	}

	/// <summary>
	/// Every event from here on follows the same pattern: a public event plus a protected virtual
	/// On method that raises it only when it has subscribers. Each passes this Meter as the sender,
	/// not the MFPort.
	/// </summary>
	public event MeterDelegate FlowEvent;
	protected virtual void OnFlowEvent(MFPort.MeterEventArgs e)
	{
		if (FlowEvent != null)
			FlowEvent(this, e);
	}

	public event MeterDelegate FlowPlotsEvent;
	protected virtual void OnFlowPlotsEvent(MFPort.MeterEventArgs e)
	{
		if (FlowPlotsEvent != null)
			FlowPlotsEvent(this, e);
	}

	public event MeterDelegate FlowSetpointEvent;
	protected virtual void OnFlowSetpointEvent(MFPort.MeterEventArgs e)
	{
		if (FlowSetpointEvent != null)
			FlowSetpointEvent(this, e);
	}

	public event MeterDelegate FlowSetpointDacEvent;
	protected virtual void OnFlowSetpointDacEvent(MFPort.MeterEventArgs e)
	{
		if (FlowSetpointDacEvent != null)
			FlowSetpointDacEvent(this, e);
	}

	public event MeterDelegate FlowSetpointRDiffEvent;
	protected virtual void OnFlowSetpointRDiffEvent(MFPort.MeterEventArgs e)
	{
		if (FlowSetpointRDiffEvent != null)
			FlowSetpointRDiffEvent(this, e);
	}

	/// <summary>
	/// Raised by Parse for header "Ttda".
	/// </summary>
	public event MeterDelegate TotalDiffMaEvent;
	protected virtual void OnTotalDiffMaEvent(MFPort.MeterEventArgs e)
	{
		if (TotalDiffMaEvent != null)
			TotalDiffMaEvent(this, e);
	}

	/// <summary>
	/// Raised by Parse for header "Sinv". A "Sinv" that arrives inside a factory message raises
	/// FactorySetpointEvent instead, never this one.
	/// </summary>
	public event MeterDelegate SetpointEvent;
	protected virtual void OnSetpointEvent(MFPort.MeterEventArgs e)
	{
		if (SetpointEvent != null)
			SetpointEvent(this, e);
	}
	#endregion
}
}
