/*
 * Shows a device's identity values (firmware version, serial number, date and type) and lets the
 * user write a serial number, date and type back. The constructor subscribes handlers to the
 * shared meter's events and issues one round of reads with port polling turned off. Each handler
 * writes a reported value into a control through CallBackLib. The Sync button clears those
 * controls and repeats the reads on a worker thread. Dispose removes the same handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeterParameters;
using FlowClass;
using CallBackLib;
using FentaVia.MFPort;
using System.Threading;

namespace Factory
{
    /// <summary>
    /// The meter and parameter objects come from the FlowClass passed to the constructor, so their
    /// state is shared with the rest of the program.
    /// </summary>
    public class Factory : Form
    {
        private CallBackLib.CallBackLib cLib;
        private FlowClass.FlowClass fc;
        private Meter meter;
        private MeterParameters.MeterParameters mp;
        /// <summary>
        /// Worker from the latest Sync click; null until the first click.
        /// </summary>
        private Thread ParamsThread;
        /// <summary>
        /// Set while a mouse button is held on either radio button; radioButton_KeyPress reads it.
        /// </summary>
        private bool mouseDown = false;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox serialNumberBox;
        private System.Windows.Forms.Button factoryWriteButton;
        private System.Windows.Forms.RadioButton controllerRadioButton;
        private System.Windows.Forms.RadioButton meterRadioButton;
        private System.Windows.Forms.Label manufactureNumberLabel;
        private System.Windows.Forms.Label dateLabel;
        private System.Windows.Forms.Label firmwareVersionLabel;
        private System.Windows.Forms.Label serialNumberLabel;
        private System.Windows.Forms.Button factoryResetButton;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem factoryParametersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tuneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem analogToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tempCompToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem factoryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userToolStripMenuItem;
        private System.Windows.Forms.Button syncButton;
        private System.Windows.Forms.ToolTip factoryToolTip;
        private System.Windows.Forms.Label hostVerLabel;

        public Factory(FlowClass.FlowClass fc, string productVersion)
        {
            this.fc = fc;
            this.meter = fc.Meter;
            this.mp = fc.Mp;
            cLib = new CallBackLib.CallBackLib();
            InitializeComponent();

            string[] verNumbers = productVersion.Split('.');
            hostVerLabel.Text = "Host Ver " + verNumbers[0] + "." + verNumbers[1];

            // Shows the stored type until the device reports its own through meter_TypeEvent.
            if (mp.User.IsController)
            {
                cLib.SetRadioButtonCheck(this.controllerRadioButton, true);
                cLib.SetRadioButtonCheck(this.meterRadioButton, false);
            }
            else
            {
                cLib.SetRadioButtonCheck(this.controllerRadioButton, false);
                cLib.SetRadioButtonCheck(this.meterRadioButton, true);
            }

            // Dispose removes these same handler pairs; the events belong to the meter held by fc.
            meter.VersionNumberEvent += new MeterDelegate(meter_VersionNumberEvent);
            meter.SerialNumberEvent += new MeterDelegate(meter_SerialNumberEvent);
            meter.ManufactureNumberEvent += new MeterDelegate(meter_ManufactureNumberEvent);
            meter.DateEvent += new MeterDelegate(meter_DateEvent);
            meter.TypeEvent += new MeterDelegate(meter_TypeEvent);

            // Polling is switched off only for these four reads and switched back on after them.
            mp.PortHost.Poll = false;
            meter.ReadMeter("Vern", "");
            meter.ReadMeter("Srnm", "");
            meter.ReadMeter("Date", "");
            meter.ReadMeter("Type", "");
            mp.PortHost.Poll = true;
        }

        #region Events
        /// <summary>
        /// Only the exact strings "Controller" and "Meter" change anything. Any other value, such
        /// as "Not Set", leaves the buttons and mp.User.IsController as they were, so after Sync
        /// both stay unchecked.
        /// </summary>
        void meter_TypeEvent(object sender, MFPort.MeterEventArgs e)
        {
            if (e.Data == "Controller")
            {
                cLib.SetRadioButtonCheck(this.controllerRadioButton, true);
                cLib.SetRadioButtonCheck(this.meterRadioButton, false);
                mp.User.IsController = true;
            }
            if (e.Data == "Meter")
            {
                cLib.SetRadioButtonCheck(this.controllerRadioButton, false);
                cLib.SetRadioButtonCheck(this.meterRadioButton, true);
                mp.User.IsController = false;
            }
        }

        void meter_DateEvent(object sender, MFPort.MeterEventArgs e)
        {
            cLib.SetLabelText(this.dateLabel, "");
            cLib.SetLabelText(this.dateLabel, "Date: " + e.Data);
        }

        void meter_ManufactureNumberEvent(object sender, MFPort.MeterEventArgs e)
        {
            cLib.SetLabelText(this.manufactureNumberLabel, "");
            cLib.SetLabelText(this.manufactureNumberLabel, "Manufacture Num: " + e.Data);
        }

        void meter_SerialNumberEvent(object sender, MFPort.MeterEventArgs e)
        {
            // The box gets the raw reported value with no prefix, unlike the labels.
            cLib.SetBoxText(this.serialNumberBox, e.Data);
        }

        void meter_VersionNumberEvent(object sender, MFPort.MeterEventArgs e)
        {
            cLib.SetLabelText(this.firmwareVersionLabel, "");            
            cLib.SetLabelText(this.firmwareVersionLabel, "Firmware Version: " + e.Data);

        }
        #endregion

        #region USER BUTTONS
        private void factoryWriteButton_Click(object sender, EventArgs e)
        {
        }
        private void factoryResetButton_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns true for digits, control characters such as backspace, '+' and '-'; letters
        /// return false.
        /// </summary>
        public bool IsIntegerDigit(char cf)
        {
            return Char.IsDigit(cf) || Char.IsControl(cf) || cf == '+' || cf == '-';

        }
        private void serialNumberBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter sends the box text as the serial number, then stamps the current local time,
            // formatted by DateTime.ToString in the current culture.
            if (e.KeyChar == '\r')
            {
                meter.SendMeter("~IDSN", serialNumberBox.Text);
                meter.SendMeter("~DATE", DateTime.Now.ToString());
            }
            // Runs on every key, Enter included, so the text stays crimson after it is sent.
            serialNumberBox.ForeColor = System.Drawing.Color.Crimson;
        }
        /// <summary>
        /// The type is only sent here. Both buttons are cleared, so neither shows a choice until a
        /// Type report sets one.
        /// </summary>
        private void controllerRadioButton_Click(object sender, EventArgs e)
        {
            meter.SendMeter("~TYPE", "Controller");
            controllerRadioButton.Checked = false;
            meterRadioButton.Checked = false;
        }

        private void meterRadioButton_Click(object sender, EventArgs e)
        {
            meter.SendMeter("~TYPE", "Meter");
            controllerRadioButton.Checked = false;
            meterRadioButton.Checked = false;
        }

        private void radioButton_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
        }

        private void radioButton_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }
        /// <summary>
        /// Shared by both radio buttons: pressing '0' while the mouse is held on one sends "Not
        /// Set" and clears both buttons.
        /// </summary>
        private void radioButton_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '0' && mouseDown == true)
            {
                meter.SendMeter("~TYPE", "Not Set");
                controllerRadioButton.Checked = false;
                meterRadioButton.Checked = false;
            }
        }
        #endregion

        #region FACTORY MENU STRIP
        private void userToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void tuneToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void analogToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void tempCompToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void factoryToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        #endregion

        private void syncButton_Click(object sender, EventArgs e)
        {
            if (ParamsThread != null)
                ParamsThread.Join();    // the last Sync's reads end first: both would turn the poll on and off
            // Clears the old values first, so a field that gets no new report stays blank after
            // the sync.
            cLib.SetRadioButtonCheck(this.controllerRadioButton, false);
            cLib.SetRadioButtonCheck(this.meterRadioButton, false);
            cLib.SetLabelText(this.firmwareVersionLabel, "");
            cLib.SetLabelText(this.dateLabel, "");
            cLib.SetLabelText(this.manufactureNumberLabel, "");
            cLib.SetBoxText(this.serialNumberBox, "");
            // Reads run off the UI thread. The Join above still blocks the UI thread until any
            // earlier worker has finished.
            ParamsThread = new Thread(new ParameterizedThreadStart(GetParams));
            ParamsThread.Start(fc);
        }

        /// <summary>
        /// The argument is the same FlowClass the form holds. ReadMeter results are not used here;
        /// the displayed values come from the meter event handlers. This read order differs from
        /// the constructor's: Type comes before Date.
        /// </summary>
        private void GetParams(object flowobject)
        {
            FlowClass.FlowClass flow = (FlowClass.FlowClass)flowobject;
            flow.Mp.PortHost.Poll = false;
            flow.Meter.ReadMeter("Vern", "");
            flow.Meter.ReadMeter("Srnm", "");
            flow.Meter.ReadMeter("Type", "");
            flow.Meter.ReadMeter("Date", "");
            flow.Mp.PortHost.Poll = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The meter lives on in fc, so without these removals its events would keep calling
            // this form's handlers after it is disposed.
            meter.VersionNumberEvent -= new MeterDelegate(meter_VersionNumberEvent);
            meter.SerialNumberEvent -= new MeterDelegate(meter_SerialNumberEvent);
            meter.ManufactureNumberEvent -= new MeterDelegate(meter_ManufactureNumberEvent);
            meter.DateEvent -= new MeterDelegate(meter_DateEvent);
            meter.TypeEvent -= new MeterDelegate(meter_TypeEvent);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Only the Sync button starts out usable. The serial box and both radio buttons are
        /// disabled, and the write and reset buttons, the manufacture label and the menu are
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialNumberBox = new System.Windows.Forms.TextBox();
            this.factoryWriteButton = new System.Windows.Forms.Button();
            this.controllerRadioButton = new System.Windows.Forms.RadioButton();
            this.meterRadioButton = new System.Windows.Forms.RadioButton();
            this.manufactureNumberLabel = new System.Windows.Forms.Label();
            this.dateLabel = new System.Windows.Forms.Label();
            this.firmwareVersionLabel = new System.Windows.Forms.Label();
            this.serialNumberLabel = new System.Windows.Forms.Label();
            this.factoryResetButton = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.factoryParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tuneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.analogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempCompToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.factoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.syncButton = new System.Windows.Forms.Button();
            this.factoryToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.hostVerLabel = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialNumberBox
            // 
            this.serialNumberBox.Enabled = false;
            this.serialNumberBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.serialNumberBox.Location = new System.Drawing.Point(94, 42);
            this.serialNumberBox.MaxLength = 26;
            this.serialNumberBox.Name = "serialNumberBox";
            this.serialNumberBox.Size = new System.Drawing.Size(145, 20);
            this.serialNumberBox.TabIndex = 1;
            this.serialNumberBox.Text = "serial number";
            this.factoryToolTip.SetToolTip(this.serialNumberBox, "Serial numbers can include numbers and letters.");
            this.serialNumberBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.serialNumberBox_KeyPress);
            // 
            // factoryWriteButton
            // 
            this.factoryWriteButton.Enabled = false;
            this.factoryWriteButton.Location = new System.Drawing.Point(12, 142);
            this.factoryWriteButton.Name = "factoryWriteButton";
            this.factoryWriteButton.Size = new System.Drawing.Size(86, 25);
            this.factoryWriteButton.TabIndex = 18;
            this.factoryWriteButton.Text = "Factory Write";
            this.factoryToolTip.SetToolTip(this.factoryWriteButton, "Writes factory parameters to a save area.");
            this.factoryWriteButton.UseVisualStyleBackColor = true;
            this.factoryWriteButton.Visible = false;
            this.factoryWriteButton.Click += new System.EventHandler(this.factoryWriteButton_Click);
            // 
            // controllerRadioButton
            // 
            this.controllerRadioButton.AutoSize = true;
            this.controllerRadioButton.Enabled = false;
            this.controllerRadioButton.Location = new System.Drawing.Point(245, 27);
            this.controllerRadioButton.Name = "controllerRadioButton";
            this.controllerRadioButton.Size = new System.Drawing.Size(69, 17);
            this.controllerRadioButton.TabIndex = 19;
            this.controllerRadioButton.Text = "Controller";
            this.factoryToolTip.SetToolTip(this.controllerRadioButton, "Checked if Controller with valve.");
            this.controllerRadioButton.UseVisualStyleBackColor = true;
            this.controllerRadioButton.Click += new System.EventHandler(this.controllerRadioButton_Click);
            this.controllerRadioButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseDown);
            this.controllerRadioButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButton_KeyPress);
            this.controllerRadioButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseUp);
            // 
            // meterRadioButton
            // 
            this.meterRadioButton.AutoSize = true;
            this.meterRadioButton.Enabled = false;
            this.meterRadioButton.Location = new System.Drawing.Point(245, 45);
            this.meterRadioButton.Name = "meterRadioButton";
            this.meterRadioButton.Size = new System.Drawing.Size(52, 17);
            this.meterRadioButton.TabIndex = 20;
            this.meterRadioButton.Text = "Meter";
            this.factoryToolTip.SetToolTip(this.meterRadioButton, "Check if meter only, no valve.");
            this.meterRadioButton.UseVisualStyleBackColor = true;
            this.meterRadioButton.Click += new System.EventHandler(this.meterRadioButton_Click);
            this.meterRadioButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseDown);
            this.meterRadioButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButton_KeyPress);
            this.meterRadioButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.radioButton_MouseUp);
            // 
            // manufactureNumberLabel
            // 
            this.manufactureNumberLabel.AutoSize = true;
            this.manufactureNumberLabel.Location = new System.Drawing.Point(12, 118);
            this.manufactureNumberLabel.Name = "manufactureNumberLabel";
            this.manufactureNumberLabel.Size = new System.Drawing.Size(65, 13);
            this.manufactureNumberLabel.TabIndex = 26;
            this.manufactureNumberLabel.Text = "ManNumber";
            this.factoryToolTip.SetToolTip(this.manufactureNumberLabel, "Internal quality control number.");
            this.manufactureNumberLabel.Visible = false;
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.Location = new System.Drawing.Point(12, 95);
            this.dateLabel.Name = "dateLabel";
            this.dateLabel.Size = new System.Drawing.Size(33, 13);
            this.dateLabel.TabIndex = 24;
            this.dateLabel.Text = "Date:";
            this.factoryToolTip.SetToolTip(this.dateLabel, "Calibration date of meter.");
            // 
            // firmwareVersionLabel
            // 
            this.firmwareVersionLabel.AutoSize = true;
            this.firmwareVersionLabel.Location = new System.Drawing.Point(12, 71);
            this.firmwareVersionLabel.Name = "firmwareVersionLabel";
            this.firmwareVersionLabel.Size = new System.Drawing.Size(71, 13);
            this.firmwareVersionLabel.TabIndex = 22;
            this.firmwareVersionLabel.Text = "Firmware Ver:";
            this.factoryToolTip.SetToolTip(this.firmwareVersionLabel, "Firmware version number of meter.");
            // 
            // serialNumberLabel
            // 
            this.serialNumberLabel.AutoSize = true;
            this.serialNumberLabel.Location = new System.Drawing.Point(12, 45);
            this.serialNumberLabel.Name = "serialNumberLabel";
            this.serialNumberLabel.Size = new System.Drawing.Size(76, 13);
            this.serialNumberLabel.TabIndex = 27;
            this.serialNumberLabel.Text = "Serial Number:";
            // 
            // factoryResetButton
            // 
            this.factoryResetButton.Enabled = false;
            this.factoryResetButton.Location = new System.Drawing.Point(134, 143);
            this.factoryResetButton.Name = "factoryResetButton";
            this.factoryResetButton.Size = new System.Drawing.Size(71, 23);
            this.factoryResetButton.TabIndex = 28;
            this.factoryResetButton.Text = "Reset All";
            this.factoryToolTip.SetToolTip(this.factoryResetButton, "Reads from a save area and reset all values to factory values.");
            this.factoryResetButton.UseVisualStyleBackColor = true;
            this.factoryResetButton.Visible = false;
            this.factoryResetButton.Click += new System.EventHandler(this.factoryResetButton_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Enabled = false;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.factoryParametersToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(321, 24);
            this.menuStrip1.TabIndex = 29;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // factoryParametersToolStripMenuItem
            // 
            this.factoryParametersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userToolStripMenuItem,
            this.tuneToolStripMenuItem,
            this.calibrationToolStripMenuItem,
            this.analogToolStripMenuItem,
            this.tempCompToolStripMenuItem,
            this.factoryToolStripMenuItem});
            this.factoryParametersToolStripMenuItem.Enabled = false;
            this.factoryParametersToolStripMenuItem.Name = "factoryParametersToolStripMenuItem";
            this.factoryParametersToolStripMenuItem.Size = new System.Drawing.Size(120, 20);
            this.factoryParametersToolStripMenuItem.Text = "Factory Parameters";
            this.factoryParametersToolStripMenuItem.Visible = false;
            // 
            // userToolStripMenuItem
            // 
            this.userToolStripMenuItem.Name = "userToolStripMenuItem";
            this.userToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.userToolStripMenuItem.Text = "User";
            this.userToolStripMenuItem.ToolTipText = "Factory user parameters.";
            this.userToolStripMenuItem.Click += new System.EventHandler(this.userToolStripMenuItem_Click);
            // 
            // tuneToolStripMenuItem
            // 
            this.tuneToolStripMenuItem.Name = "tuneToolStripMenuItem";
            this.tuneToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tuneToolStripMenuItem.Text = "Tune";
            this.tuneToolStripMenuItem.ToolTipText = "Factory tuning parameters.";
            this.tuneToolStripMenuItem.Click += new System.EventHandler(this.tuneToolStripMenuItem_Click);
            // 
            // calibrationToolStripMenuItem
            // 
            this.calibrationToolStripMenuItem.Name = "calibrationToolStripMenuItem";
            this.calibrationToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.calibrationToolStripMenuItem.Text = "Calibration";
            this.calibrationToolStripMenuItem.ToolTipText = "Factory flow calibration parameters.";
            this.calibrationToolStripMenuItem.Click += new System.EventHandler(this.calibrationToolStripMenuItem_Click);
            // 
            // analogToolStripMenuItem
            // 
            this.analogToolStripMenuItem.Name = "analogToolStripMenuItem";
            this.analogToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.analogToolStripMenuItem.Text = "Analog";
            this.analogToolStripMenuItem.ToolTipText = "Factory analog parameters.";
            this.analogToolStripMenuItem.Click += new System.EventHandler(this.analogToolStripMenuItem_Click);
            // 
            // tempCompToolStripMenuItem
            // 
            this.tempCompToolStripMenuItem.Name = "tempCompToolStripMenuItem";
            this.tempCompToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tempCompToolStripMenuItem.Text = "Temp Comp";
            this.tempCompToolStripMenuItem.ToolTipText = "Factory temperature compensation parameters.";
            this.tempCompToolStripMenuItem.Click += new System.EventHandler(this.tempCompToolStripMenuItem_Click);
            // 
            // factoryToolStripMenuItem
            // 
            this.factoryToolStripMenuItem.Name = "factoryToolStripMenuItem";
            this.factoryToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.factoryToolStripMenuItem.Text = "Factory";
            this.factoryToolStripMenuItem.ToolTipText = "Factory factory parameters.";
            this.factoryToolStripMenuItem.Click += new System.EventHandler(this.factoryToolStripMenuItem_Click);
            // 
            // syncButton
            // 
            this.syncButton.Location = new System.Drawing.Point(245, 118);
            this.syncButton.Name = "syncButton";
            this.syncButton.Size = new System.Drawing.Size(58, 24);
            this.syncButton.TabIndex = 30;
            this.syncButton.Text = "Sync";
            this.factoryToolTip.SetToolTip(this.syncButton, "Read factory ID values from meter.");
            this.syncButton.UseVisualStyleBackColor = true;
            this.syncButton.Click += new System.EventHandler(this.syncButton_Click);
            // 
            // factoryToolTip
            // 
            this.factoryToolTip.ToolTipTitle = "Factory Help";
            // 
            // hostVerLabel
            // 
            this.hostVerLabel.AutoSize = true;
            this.hostVerLabel.Location = new System.Drawing.Point(12, 18);
            this.hostVerLabel.Name = "hostVerLabel";
            this.hostVerLabel.Size = new System.Drawing.Size(48, 13);
            this.hostVerLabel.TabIndex = 31;
            this.hostVerLabel.Text = "Host Ver";
            // 
            // Factory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(321, 170);
            this.Controls.Add(this.hostVerLabel);
            this.Controls.Add(this.syncButton);
            this.Controls.Add(this.factoryResetButton);
            this.Controls.Add(this.serialNumberLabel);
            this.Controls.Add(this.manufactureNumberLabel);
            this.Controls.Add(this.dateLabel);
            this.Controls.Add(this.firmwareVersionLabel);
            this.Controls.Add(this.meterRadioButton);
            this.Controls.Add(this.controllerRadioButton);
            this.Controls.Add(this.factoryWriteButton);
            this.Controls.Add(this.serialNumberBox);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Factory";
            this.Text = "Factory Settings";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
