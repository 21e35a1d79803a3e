/*
 * Lists the machine's serial ports, lets the user pick one or type one, and opens the meter on it
 * with the shared port settings. The window closes itself only when the open succeeds.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace C50User485
{
    public class portWindow : Form
    {
        private FlowClass.FlowClass fc;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.ComboBox portComboBox;
        private System.Windows.Forms.Button openButton;

        public portWindow(FlowClass.FlowClass fc, int left, int top)
        {
            this.fc = fc;
            InitializeComponent();

            this.Left = left + 400;
            this.Top = top;
            portComboBox.Items.AddRange(SerialPort.GetPortNames());
            // This is preset to the stored name, which need not appear in the list, because the
            // combo box accepts typed text.
            portComboBox.Text = fc.Mp.PortHost.Name;
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            // The name is saved before Open, so it stays in the settings even when the open fails.
            // An IOException is shown in a box titled ComPort, and the window stays open for
            // another try.
            fc.Mp.PortHost.Name = portComboBox.Text;
            try
            {
                fc.Meter.Open(fc.Mp.PortHost);
                this.Close();
            }
            catch (IOException ex)
            {
                MessageBox.Show(ex.Message, "ComPort");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.portLabel = new System.Windows.Forms.Label();
            this.portComboBox = new System.Windows.Forms.ComboBox();
            this.openButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(12, 15);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(29, 13);
            this.portLabel.TabIndex = 0;
            this.portLabel.Text = "Port:";
            // 
            // portComboBox
            // 
            this.portComboBox.FormattingEnabled = true;
            this.portComboBox.Location = new System.Drawing.Point(47, 12);
            this.portComboBox.Name = "portComboBox";
            this.portComboBox.Size = new System.Drawing.Size(160, 21);
            this.portComboBox.TabIndex = 1;
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(213, 10);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(58, 23);
            this.openButton.TabIndex = 2;
            this.openButton.Text = "Open";
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // portWindow
            // 
            this.AcceptButton = this.openButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 45);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.portComboBox);
            this.Controls.Add(this.portLabel);
            this.MaximizeBox = false;
            this.Name = "portWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ComPort";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
