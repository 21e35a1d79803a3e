/*
 * Edits a meter's settings from a small form. The constructor hooks handlers to the meter's
 * events, turns polling off while the send queue drains, then starts ParamsThread, which runs
 * GetParameters to queue a batch of reads. Replies come back as events whose handlers store values
 * in mp, write them into the controls through cLib, and enable or disable the setpoint controls by
 * device type and setpoint source. Key handlers filter typed characters, turn the box crimson, and
 * on Enter pass its text to WriteMeter. Dispose removes the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using FentaVia.MFPort;
using MeterParameters;

namespace C50User485
  {
  public class MeterSettings : Form
    {
    private System.ComponentModel.IContainer components;

    private Button zeroButton;
    private Button defaultZeroButton;
    private Label currentGasLabel;
    private ToolTip toolTip1;
    private TextBox setpointRAMBox;
    private TextBox setpointROMBox;
    private Label label1;
    private Label label2;
    private TextBox spanBox;
    private Label label3;
    private TextBox addressBox;
    private Label label4;
    private Label label5;
    private ComboBox setpointSourceComboBox;
    private Label label6;
    
    private Meter meter;
    /// <summary>
    /// Shared settings model: handlers store replies in it, and its PortHost fields carry the Poll
    /// flag, the address and the counter.
    /// </summary>
    private MeterParameters.MeterParameters mp;
    private CallBackLib.CallBackLib cLib = new CallBackLib.CallBackLib();
    /// <summary>
    /// Gas index recorded by meter_GasSpanEvent and read by meter_GasNameEvent; it is zero until a
    /// gas span reply arrives.
    /// </summary>
    private int currentGasIndex;
    
    /// <summary>
    /// Thread running GetParameters; the address handler joins it before starting a replacement, so
    /// this form runs one batch of reads at a time.
    /// </summary>
    private Thread ParamsThread;

    public MeterSettings(Meter meter, MeterParameters.MeterParameters mp, int left, int top)
      {
      this.meter = meter;
      this.mp = mp;

      InitializeComponent();

      // StartPosition is Manual in InitializeComponent, so these coordinates take effect; the form
      // opens 400 pixels right of the given left edge.
      this.Left = left + 400;
      this.Top = top;
      this.Text = "Adjustments";
      cLib.SetLabelText(currentGasLabel, mp.User.GasName);

      this.meter.GasIndexEvent   += new MeterDelegate(meter_GasIndexEvent);
      this.meter.GasNameEvent    += new MeterDelegate(meter_GasNameEvent);
      this.meter.GasSpanEvent    += new MeterDelegate(meter_GasSpanEvent);
      this.meter.GasFullScaleEvent+= new MeterDelegate(meter_GasFullScaleEvent);
      this.meter.FactoryGasFullScaleEvent += new MeterDelegate(meter_FactoryGasFullScaleEvent);
      this.meter.FullScaleEvent   += new MeterDelegate(meter_FullScaleEvent);
      this.meter.DeviceAddressEvent  += new MeterDelegate(meter_DeviceAddressEvent);
      this.meter.TypeEvent  += new MeterDelegate(meter_TypeEvent);
      this.meter.FlowSetpointDacEvent += new MeterDelegate(meter_FlowSetpointDacEvent);
      this.meter.SetpointFlashEvent += new MeterDelegate(meter_SetpointFlashEvent);
      this.meter.SetpointRamEvent += new MeterDelegate(meter_SetpointRamEvent);
      this.meter.SpanEvent += new MeterDelegate(meter_SpanEvent);
      // GasSpanEvent has two handlers, which run in subscription order: meter_GasSpanEvent records
      // the index, then meter_SpanEvent fills spanBox.
      this.meter.GasSpanEvent += new MeterDelegate(meter_SpanEvent);
      this.meter.SetpointSourceEvent  += new MeterDelegate(meter_SetpointSourceEvent);

      // The two checks are independent, so the setpoint boxes stay enabled only for a Controller
      // whose source is Digital; later type and source replies can change this.
      if (this.mp.ID.Type != "Controller")
        {
        setpointRAMBox.Enabled = false;
        setpointROMBox.Enabled = false;
        }

      if (this.mp.User.SetpointSource != "Digital")
        {
        setpointRAMBox.Enabled = false;
        setpointROMBox.Enabled = false;
        }

      // With polling off, waits until the send queue is empty or the port closes, checking every
      // 100 ms, then waits SleepTime more.
      mp.PortHost.Poll = false;
      while (meter.SendQueueCount != 0 && meter.IsOpen)
          Thread.Sleep(100);
      Thread.Sleep(mp.PortHost.SleepTime);
      
      addressBox.Text = mp.PortHost.Address;
      
      ParamsThread = new Thread(new ThreadStart(GetParameters));

      while (meter.SendQueueCount != 0 && meter.IsOpen)
          Thread.Sleep(100);
      Thread.Sleep(mp.PortHost.SleepTime);

      mp.PortHost.Poll = true;
      ParamsThread.Start();    // after the poll is back on: the reads turn it off and on themselves

      }

    /// <summary>
    /// Stores the reported source; the setpoint boxes are enabled only when it is not Analog and
    /// IsController, as last set by meter_TypeEvent, is true. Non-controllers show "none" in the
    /// combo box.
    /// </summary>
    private void meter_SetpointSourceEvent(Object sender, MFPort.MeterEventArgs e)
      {
      this.mp.User.SetpointSource = e.Data;
      if (mp.User.SetpointSource == "Analog")
        {
        cLib.SetTextBoxEnable(this.setpointRAMBox, false);
        cLib.SetTextBoxEnable(this.setpointROMBox, false);
        }
      else
        {
        cLib.SetTextBoxEnable(this.setpointRAMBox, mp.User.IsController);
        cLib.SetTextBoxEnable(this.setpointROMBox, mp.User.IsController);
        }
      if (mp.User.IsController)
        {
        cLib.SetComboBoxText(this.setpointSourceComboBox, e.Data);
        }
      else
        {
        cLib.SetComboBoxText(this.setpointSourceComboBox, "none");
        }
      }

    /// <summary>
    /// Records the reported type and derives IsController from it. A controller gets its setpoint
    /// boxes enabled for any source but Analog, unlike the constructor, which requires Digital; any
    /// other type disables both boxes and the source combo box.
    /// </summary>
    private void meter_TypeEvent(Object sender, MFPort.MeterEventArgs e)
      {
      this.mp.ID.Type = e.Data;
      if (mp.ID.Type == "Controller")
        {
        mp.User.IsController = true;

        if (mp.User.SetpointSource == "Analog")
          {
          cLib.SetTextBoxEnable(this.setpointRAMBox, false);
          cLib.SetTextBoxEnable(this.setpointROMBox, false);
          }
        else
          {
          cLib.SetTextBoxEnable(this.setpointRAMBox, true);
          cLib.SetTextBoxEnable(this.setpointROMBox, true);
          }

        cLib.SetComboBoxEnable(this.setpointSourceComboBox, true);
        }
      else
        {
        mp.User.IsController = false;
        cLib.SetTextBoxEnable(this.setpointRAMBox, false);
        cLib.SetTextBoxEnable(this.setpointROMBox, false);
        cLib.SetComboBoxEnable(this.setpointSourceComboBox, false);
        }
      }


    private void meter_DeviceAddressEvent(Object sender, MFPort.MeterEventArgs e)
      {
      // Round-trips the reply through an integer so the address text is normalized, e.g. "007"
      // becomes "7".
      mp.PortHost.Address = Convert.ToInt32(e.Data).ToString();
      cLib.SetBoxText(this.addressBox, mp.PortHost.Address);
      }

    /// <summary>
    /// Formats a numeric string using the current culture. A negative places picks decimals by
    /// magnitude: 1234.7 gives "1235.", 123.456 gives "123.5", 12.3456 gives "12.35", and smaller
    /// or negative values get three decimals. Otherwise places is the fixed count, so 2 turns 5
    /// into "5.00".
    /// </summary>
    private string MeterFormatter(string value, int places)
      {
      double mvalue = Convert.ToDouble(value);
      if (places < 0)
        {
        if (mvalue >= 1000.0)
          {
          return (Convert.ToInt32(mvalue)).ToString() + ".";
          }
        else if (mvalue >= 100.0)
          {
          return mvalue.ToString("F1");
          }
        else if (mvalue >= 10.0)
          {
          return mvalue.ToString("F2");
          }
        else
          {
          return mvalue.ToString("F3");
          }
        }
      else
        {
        return mvalue.ToString("F" + places.ToString());
        }
      }

    /// <summary>
    /// Drops the reply's first character before showing it; this handler also runs for
    /// GasSpanEvent.
    /// </summary>
    private void meter_SpanEvent(object sender, MFPort.MeterEventArgs e)
      {
      cLib.SetBoxText(this.spanBox, e.Data.Substring(1));
      }

    private void meter_FlowSetpointDacEvent(Object sender, MFPort.MeterEventArgs e)
      {
      }

    /// <summary>
    /// Names the gas by the reply's index into mp.Cali.GasName, then requests the factory Gasf
    /// value for mp.User.GasNameIndex, the stored index rather than the one just received.
    /// </summary>
    private void meter_GasIndexEvent(Object sender, MFPort.MeterEventArgs e)
      {
      int gasi = Convert.ToInt32(e.Data);
      cLib.SetLabelText(currentGasLabel, this.mp.Cali.GasName[gasi]);
      this.meter.ReadFactoryMeter("Gasf", mp.User.GasNameIndex);
      }

    private void meter_FullScaleEvent(Object sender, MFPort.MeterEventArgs e)
      {
      }

    private void meter_FactoryGasFullScaleEvent(Object sender, MFPort.MeterEventArgs e)
      {
      }

    private void meter_GasFullScaleEvent(Object sender, MFPort.MeterEventArgs e)
      {
      }

    private void meter_GasSpanEvent(Object sender, MFPort.MeterEventArgs e)
      {
      currentGasIndex = Convert.ToInt32(this.mp.User.GasNameIndex);
      }

    private void meter_GasNameEvent(Object sender, MFPort.MeterEventArgs e)
      {
      // Uses the index stored by the latest gas span reply, not this reply's data.
      cLib.SetLabelText(currentGasLabel, this.mp.Cali.GasName[currentGasIndex]);
      }


    public bool IsDecimalDigit(char cf)
      {
      // Control characters are accepted so that Backspace and Enter get through.
      return (char.IsDigit(cf) ||
        char.IsControl(cf) ||
        (cf == '.') ||
        (cf == ','));
      }

    private void zeroButton_Click(object sender, EventArgs e)
      {
      // Both zero buttons send a command with empty data; the tooltip warns that zeroing needs no
      // flow through the meter.
      meter.WriteMeter("Zero", "");
      }

    private void defaultZeroButton_Click(object sender, EventArgs e)
      {
      meter.WriteMeter("Rezr", "");
      }

    private void resetButton_Click(object sender, EventArgs e)
      {
      DialogResult result;
      result = MessageBox.Show("Reset to Factory Default Values?", "Factory Reset", MessageBoxButtons.YesNo);
      if (result == DialogResult.Yes)
        {
        meter.WriteMeter("Rsfy", "");
        }
      }

    private void label2_Click(object sender, EventArgs e)
      {

      }

    private void meter_SetpointRamEvent(Object sender, MFPort.MeterEventArgs e)
      {
      cLib.SetBoxText(this.setpointRAMBox, MeterFormatter(e.Data, -1));
      }

    private void meter_SetpointFlashEvent(Object sender, MFPort.MeterEventArgs e)
      {
      cLib.SetBoxText(this.setpointROMBox, MeterFormatter(e.Data, -1));
      }

    public bool IsFloatDigit(char cf)
      {
      // Checks one character at a time, so text such as "1-2.3" still passes and is sent as typed.
      return char.IsDigit(cf) ||
            char.IsControl(cf) ||
            (cf == '.') ||
            (cf == '+') ||
            (cf == '-') ||
            (cf == ',');
      }

    private void setpointRAMBox_KeyPress(object sender, KeyPressEventArgs e)
      {
      // Enter sends the box's current text; Enter is a control character, so the filter below
      // keeps it, and every key, Enter included, turns the text crimson.
      if (e.KeyChar == '\r')
        {
        meter.WriteMeter("Setr", this.setpointRAMBox.Text);
        }

      if (!IsFloatDigit(e.KeyChar))
        {
        e.Handled = true;
        }
      this.setpointRAMBox.ForeColor = Color.Crimson;
      }

    private void setpointROMBox_KeyPress(object sender, KeyPressEventArgs e)
      {
      if (e.KeyChar == '\r')
        {
        meter.WriteMeter("Setf", setpointROMBox.Text);
        }

      if (!IsFloatDigit(e.KeyChar))
        {
        e.Handled = true;
        }
      this.setpointROMBox.ForeColor = Color.Crimson;
      }

    private void spanBox_KeyPress(object sender, KeyPressEventArgs e)
      {
      if (e.KeyChar == '\r')
        {
        meter.WriteMeter("Span", spanBox.Text);
        }

      if (!IsFloatDigit(e.KeyChar))
        {
        e.Handled = true;
        }
      this.spanBox.ForeColor = Color.Crimson;
      }


    private void addressBox_KeyPress(object sender, KeyPressEventArgs e)
      {
      if (e.KeyChar == '\r')
        {
        // Join blocks the UI thread until the previous reads and their queue drain have finished.
        if (ParamsThread != null)
          ParamsThread.Join();    // the last address's reads end first: both would turn the poll on and off
        // An empty box falls back to address 1; other keys allow only digits, and MaxLength caps
        // entry at three.
        if (this.addressBox.Text.Length < 1)
          {
          this.addressBox.Text = "1";
          }
        this.addressBox.ForeColor = Color.Black;
        mp.PortHost.Address = this.addressBox.Text;
        mp.PortHost.Counter = 0;
        Thread.Sleep(10);
        ParamsThread = new Thread(new ThreadStart(GetParameters));
        ParamsThread.Start();
        }
      else
        {
        bool ret = char.IsDigit(e.KeyChar) ||
          char.IsControl(e.KeyChar);
        if (!ret)
          {
          e.Handled = true;
          }
        this.addressBox.ForeColor = Color.Crimson;
        }
      }

    /// <summary>
    /// Runs on ParamsThread and does nothing if the port is closed. Poll stays false from before
    /// the first read is queued until the queue has drained after the last one, and the replies
    /// arrive through the meter events handled above.
    /// </summary>
    private void GetParameters()
      {

      if (meter.IsOpen)
        {

        ////turn off polling.
        mp.PortHost.Poll = false;
        while (meter.SendQueueCount != 0 && meter.IsOpen)
            Thread.Sleep(100);
        Thread.Sleep(mp.PortHost.SleepTime);

        meter.ReadMeter("Type", "");
        meter.ReadMeter("Span", "");
        meter.ReadMeter("Unts", "");
        meter.ReadMeter("Gnam", "");
        meter.ReadMeter("Inpt", "");
        meter.ReadMeter("Setr", "");
        meter.ReadMeter("Fscl", "");
        meter.ReadMeter("Setf", "");
        meter.ReadMeter("Setp", "");

        while (meter.SendQueueCount != 0 && meter.IsOpen)
            Thread.Sleep(100);
        Thread.Sleep(mp.PortHost.SleepTime);
        ////turn on polling
        mp.PortHost.Poll = true;
        }
      }

    private void MeterSettings_Load(object sender, EventArgs e)
      {

      }

    private void setpointSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
      {
      // Sends the selected text, Digital or Analog, as the Inpt value.
      meter.WriteMeter("Inpt", setpointSourceComboBox.Text);
      }



    #region Windows Form Designer generated code

    /// <summary>
    /// Unsubscribing with new delegate objects works because delegate equality compares target and
    /// method; the handlers are removed whether or not disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
      {
      if (disposing && (components != null))
        {
        components.Dispose();
        }
      this.meter.GasIndexEvent   -= new MeterDelegate(meter_GasIndexEvent);
      this.meter.GasNameEvent    -= new MeterDelegate(meter_GasNameEvent);
      this.meter.GasSpanEvent    -= new MeterDelegate(meter_GasSpanEvent);
      this.meter.GasFullScaleEvent-= new MeterDelegate(meter_GasFullScaleEvent);
      this.meter.FactoryGasFullScaleEvent -= new MeterDelegate(meter_FactoryGasFullScaleEvent);
      this.meter.FullScaleEvent   -= new MeterDelegate(meter_FullScaleEvent);
      this.meter.DeviceAddressEvent  -= new MeterDelegate(meter_DeviceAddressEvent);
      this.meter.TypeEvent  -= new MeterDelegate(meter_TypeEvent);
      this.meter.FlowSetpointDacEvent -= new MeterDelegate(meter_FlowSetpointDacEvent);
      this.meter.SetpointFlashEvent -= new MeterDelegate(meter_SetpointFlashEvent);
      this.meter.SetpointRamEvent -= new MeterDelegate(meter_SetpointRamEvent);
      this.meter.SpanEvent -= new MeterDelegate(meter_SpanEvent);
      this.meter.GasSpanEvent -= new MeterDelegate(meter_SpanEvent);
      this.meter.SetpointSourceEvent  -= new MeterDelegate(meter_SetpointSourceEvent);
      base.Dispose(disposing);
      }
    
    /// <summary>
    /// Designer layout: addressBox is limited to three characters, and the combo box offers Digital
    /// and Analog, starting at Digital.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.zeroButton = new System.Windows.Forms.Button();
        this.defaultZeroButton = new System.Windows.Forms.Button();
        this.currentGasLabel = new System.Windows.Forms.Label();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.setpointRAMBox = new System.Windows.Forms.TextBox();
        this.setpointROMBox = new System.Windows.Forms.TextBox();
        this.spanBox = new System.Windows.Forms.TextBox();
        this.addressBox = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.setpointSourceComboBox = new System.Windows.Forms.ComboBox();
        this.label6 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // zeroButton
        // 
        this.zeroButton.Location = new System.Drawing.Point(18, 122);
        this.zeroButton.Name = "zeroButton";
        this.zeroButton.Size = new System.Drawing.Size(58, 23);
        this.zeroButton.TabIndex = 3;
        this.zeroButton.Text = "Zero";
        this.toolTip1.SetToolTip(this.zeroButton, "Click button for new zero flow value.  \r\nWarning  make sure there is no flow thro" +
                "ugh meter.");
        this.zeroButton.UseVisualStyleBackColor = true;
        this.zeroButton.Click += new System.EventHandler(this.zeroButton_Click);
        // 
        // defaultZeroButton
        // 
        this.defaultZeroButton.Location = new System.Drawing.Point(109, 122);
        this.defaultZeroButton.Name = "defaultZeroButton";
        this.defaultZeroButton.Size = new System.Drawing.Size(75, 23);
        this.defaultZeroButton.TabIndex = 4;
        this.defaultZeroButton.Text = "Default Zero";
        this.toolTip1.SetToolTip(this.defaultZeroButton, "Restore factory zero setting.");
        this.defaultZeroButton.UseVisualStyleBackColor = true;
        this.defaultZeroButton.Click += new System.EventHandler(this.defaultZeroButton_Click);
        // 
        // currentGasLabel
        // 
        this.currentGasLabel.AutoSize = true;
        this.currentGasLabel.Location = new System.Drawing.Point(23, 15);
        this.currentGasLabel.Name = "currentGasLabel";
        this.currentGasLabel.Size = new System.Drawing.Size(60, 13);
        this.currentGasLabel.TabIndex = 7;
        this.currentGasLabel.Text = "Gas Name:";
        // 
        // setpointRAMBox
        // 
        this.setpointRAMBox.Location = new System.Drawing.Point(22, 58);
        this.setpointRAMBox.Name = "setpointRAMBox";
        this.setpointRAMBox.Size = new System.Drawing.Size(54, 20);
        this.setpointRAMBox.TabIndex = 8;
        this.toolTip1.SetToolTip(this.setpointRAMBox, "Volatile setpoint value.  This value will be lost on power down.\r\nValue can be ch" +
                "anged with no wear to the flash memory.");
        this.setpointRAMBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.setpointRAMBox_KeyPress);
        // 
        // setpointROMBox
        // 
        this.setpointROMBox.Location = new System.Drawing.Point(109, 58);
        this.setpointROMBox.Name = "setpointROMBox";
        this.setpointROMBox.Size = new System.Drawing.Size(61, 20);
        this.setpointROMBox.TabIndex = 9;
        this.toolTip1.SetToolTip(this.setpointROMBox, "Non volatile setpoint.  This value will be the setpoint on power up.  \r\nChanging t" +
                "his value will wear out flash memory.");
        this.setpointROMBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.setpointROMBox_KeyPress);
        // 
        // spanBox
        // 
        this.spanBox.Location = new System.Drawing.Point(22, 96);
        this.spanBox.Name = "spanBox";
        this.spanBox.Size = new System.Drawing.Size(54, 20);
        this.spanBox.TabIndex = 12;
        this.toolTip1.SetToolTip(this.spanBox, "A Factor that describes the ratio of indicated \r\nto actual flow ( a flow K factor" +
                ").");
        this.spanBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.spanBox_KeyPress);
        // 
        // addressBox
        // 
        this.addressBox.Location = new System.Drawing.Point(121, 96);
        this.addressBox.MaxLength = 3;
        this.addressBox.Name = "addressBox";
        this.addressBox.Size = new System.Drawing.Size(42, 20);
        this.addressBox.TabIndex = 14;
        this.addressBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        this.toolTip1.SetToolTip(this.addressBox, "Change node address to talk to a different meter on network.\r\n");
        this.addressBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.addressBox_KeyPress);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(24, 42);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(46, 13);
        this.label1.TabIndex = 10;
        this.label1.Text = "Setpoint";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(104, 42);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(96, 13);
        this.label2.TabIndex = 11;
        this.label2.Text = "Power Up Setpoint";
        this.label2.Click += new System.EventHandler(this.label2_Click);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(24, 81);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(32, 13);
        this.label3.TabIndex = 13;
        this.label3.Text = "Span";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(94, 80);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(117, 13);
        this.label4.TabIndex = 15;
        this.label4.Text = "Network Node Address";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(4, 158);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(207, 26);
        this.label5.TabIndex = 16;
        this.label5.Text = "Red numbers in box indicate editing mode.\r\nPress Enter to send to MFC/MFM.";
        // 
        // setpointSourceComboBox
        // 
        this.setpointSourceComboBox.FormattingEnabled = true;
        this.setpointSourceComboBox.Items.AddRange(new object[] {
            "Digital",
            "Analog"});
        this.setpointSourceComboBox.Location = new System.Drawing.Point(57, 214);
        this.setpointSourceComboBox.MaxDropDownItems = 3;
        this.setpointSourceComboBox.Name = "setpointSourceComboBox";
        this.setpointSourceComboBox.Size = new System.Drawing.Size(67, 21);
        this.setpointSourceComboBox.TabIndex = 17;
        this.setpointSourceComboBox.Text = "Digital";
        this.toolTip1.SetToolTip(this.setpointSourceComboBox, "Set point source.");
        this.setpointSourceComboBox.SelectedIndexChanged += new System.EventHandler(this.setpointSourceComboBox_SelectedIndexChanged);
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(64, 198);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(46, 13);
        this.label6.TabIndex = 18;
        this.label6.Text = "Setpoint";
        // 
        // MeterSettings
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(212, 245);
        this.Controls.Add(this.label6);
        this.Controls.Add(this.setpointSourceComboBox);
        this.Controls.Add(this.label5);
        this.Controls.Add(this.label4);
        this.Controls.Add(this.addressBox);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.spanBox);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.setpointROMBox);
        this.Controls.Add(this.setpointRAMBox);
        this.Controls.Add(this.currentGasLabel);
        this.Controls.Add(this.defaultZeroButton);
        this.Controls.Add(this.zeroButton);
        this.Name = "MeterSettings";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Adjustments";
        this.Load += new System.EventHandler(this.MeterSettings_Load);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
    #endregion

    }

  }
