namespace C50User485
{
    partial class ManualCalibrationForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel flowPanel;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.Panel setpointPanel;
        private System.Windows.Forms.Panel fullScalePanel;
        private System.Windows.Forms.Label flowDisplayLabel;
        private System.Windows.Forms.Label setpointDisplayLabel;
        private System.Windows.Forms.Label setpointDisplay;
        private System.Windows.Forms.Label flowDisplay;
        private System.Windows.Forms.Label fullScaleDisplayLabel;
        private System.Windows.Forms.Label fullScaleDisplay;
        private System.Windows.Forms.Label flowUnitsDisplay;
        private System.Windows.Forms.Label setpointUnitsDisplay;
        private System.Windows.Forms.Label fullScaleUnitsDisplay;
        private System.Windows.Forms.ToolStripMenuItem portToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem getParametersToolStripMenuItem;
        private System.Windows.Forms.Label setpointSourceDisplay;
        private System.Windows.Forms.Label gasDisplay;
        private System.Windows.Forms.Label comPortCountLabel;
        private System.Windows.Forms.ToolStripMenuItem infoMenuItem;
        private System.Windows.Forms.OpenFileDialog SaveParamsDialog;
        private System.Windows.Forms.Label dacDisplay;
        private System.Windows.Forms.ToolStripMenuItem adjustMenuItem;
        private System.Windows.Forms.Button commLight;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label outputLabel;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowPanel = new System.Windows.Forms.Panel();
            this.outputLabel = new System.Windows.Forms.Label();
            this.gasDisplay = new System.Windows.Forms.Label();
            this.flowUnitsDisplay = new System.Windows.Forms.Label();
            this.flowDisplay = new System.Windows.Forms.Label();
            this.flowDisplayLabel = new System.Windows.Forms.Label();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.portToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.getParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.infoMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.adjustMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setpointPanel = new System.Windows.Forms.Panel();
            this.dacDisplay = new System.Windows.Forms.Label();
            this.setpointSourceDisplay = new System.Windows.Forms.Label();
            this.setpointUnitsDisplay = new System.Windows.Forms.Label();
            this.setpointDisplayLabel = new System.Windows.Forms.Label();
            this.setpointDisplay = new System.Windows.Forms.Label();
            this.fullScalePanel = new System.Windows.Forms.Panel();
            this.commLight = new System.Windows.Forms.Button();
            this.comPortCountLabel = new System.Windows.Forms.Label();
            this.fullScaleUnitsDisplay = new System.Windows.Forms.Label();
            this.fullScaleDisplayLabel = new System.Windows.Forms.Label();
            this.fullScaleDisplay = new System.Windows.Forms.Label();
            this.SaveParamsDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.flowPanel.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.setpointPanel.SuspendLayout();
            this.fullScalePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowPanel
            // 
            this.flowPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.flowPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flowPanel.Controls.Add(this.outputLabel);
            this.flowPanel.Controls.Add(this.gasDisplay);
            this.flowPanel.Controls.Add(this.flowUnitsDisplay);
            this.flowPanel.Controls.Add(this.flowDisplay);
            this.flowPanel.Controls.Add(this.flowDisplayLabel);
            this.flowPanel.Location = new System.Drawing.Point(8, 27);
            this.flowPanel.Name = "flowPanel";
            this.flowPanel.Size = new System.Drawing.Size(116, 64);
            this.flowPanel.TabIndex = 0;
            // 
            // outputLabel
            // 
            this.outputLabel.AutoSize = true;
            this.outputLabel.Location = new System.Drawing.Point(62, 4);
            this.outputLabel.Name = "outputLabel";
            this.outputLabel.Size = new System.Drawing.Size(36, 13);
            this.outputLabel.TabIndex = 3;
            this.outputLabel.Text = "Digital";
            this.outputLabel.Visible = false;
            // 
            // gasDisplay
            // 
            this.gasDisplay.Location = new System.Drawing.Point(0, 44);
            this.gasDisplay.Margin = new System.Windows.Forms.Padding(0);
            this.gasDisplay.Name = "gasDisplay";
            this.gasDisplay.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gasDisplay.Size = new System.Drawing.Size(110, 13);
            this.gasDisplay.TabIndex = 2;
            this.gasDisplay.Text = "gas";
            this.gasDisplay.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.toolTip1.SetToolTip(this.gasDisplay, "Gas name");
            // 
            // flowUnitsDisplay
            // 
            this.flowUnitsDisplay.AutoSize = true;
            this.flowUnitsDisplay.Location = new System.Drawing.Point(68, 28);
            this.flowUnitsDisplay.Name = "flowUnitsDisplay";
            this.flowUnitsDisplay.Size = new System.Drawing.Size(29, 13);
            this.flowUnitsDisplay.TabIndex = 0;
            this.flowUnitsDisplay.Text = "units";
            this.toolTip1.SetToolTip(this.flowUnitsDisplay, "Flow units");
            // 
            // flowDisplay
            // 
            this.flowDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.flowDisplay.Location = new System.Drawing.Point(0, 16);
            this.flowDisplay.Name = "flowDisplay";
            this.flowDisplay.Size = new System.Drawing.Size(76, 24);
            this.flowDisplay.TabIndex = 0;
            this.flowDisplay.Text = "0.000";
            this.flowDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.flowDisplay, "Flow value");
            // 
            // flowDisplayLabel
            // 
            this.flowDisplayLabel.AutoSize = true;
            this.flowDisplayLabel.Location = new System.Drawing.Point(0, 4);
            this.flowDisplayLabel.Name = "flowDisplayLabel";
            this.flowDisplayLabel.Size = new System.Drawing.Size(29, 13);
            this.flowDisplayLabel.TabIndex = 0;
            this.flowDisplayLabel.Text = "Flow";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.portToolStripMenuItem,
            this.getParametersToolStripMenuItem,
            this.infoMenuItem,
            this.adjustMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(385, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip1";
            // 
            // portToolStripMenuItem
            // 
            this.portToolStripMenuItem.Name = "portToolStripMenuItem";
            this.portToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.portToolStripMenuItem.Text = "ComPort";
            this.portToolStripMenuItem.ToolTipText = "Selects the RS232 port for this meter.";
            this.portToolStripMenuItem.Click += new System.EventHandler(this.portToolStripMenuItem_Click);
            // 
            // getParametersToolStripMenuItem
            // 
            this.getParametersToolStripMenuItem.Name = "getParametersToolStripMenuItem";
            this.getParametersToolStripMenuItem.Size = new System.Drawing.Size(99, 20);
            this.getParametersToolStripMenuItem.Text = "Get Parameters";
            this.getParametersToolStripMenuItem.ToolTipText = "Reads parameters from meter.\r\n";
            this.getParametersToolStripMenuItem.Click += new System.EventHandler(this.getParametersToolStripMenuItem_Click);
            // 
            // infoMenuItem
            // 
            this.infoMenuItem.Name = "infoMenuItem";
            this.infoMenuItem.Size = new System.Drawing.Size(40, 20);
            this.infoMenuItem.Text = "Info";
            this.infoMenuItem.Click += new System.EventHandler(this.infoMenuItem_Click);
            // 
            // adjustMenuItem
            // 
            this.adjustMenuItem.Name = "adjustMenuItem";
            this.adjustMenuItem.Size = new System.Drawing.Size(86, 20);
            this.adjustMenuItem.Text = "Adjustments";
            this.adjustMenuItem.Click += new System.EventHandler(this.adjustMenuItem_Click);
            // 
            // setpointPanel
            // 
            this.setpointPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.setpointPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.setpointPanel.Controls.Add(this.dacDisplay);
            this.setpointPanel.Controls.Add(this.setpointSourceDisplay);
            this.setpointPanel.Controls.Add(this.setpointUnitsDisplay);
            this.setpointPanel.Controls.Add(this.setpointDisplayLabel);
            this.setpointPanel.Controls.Add(this.setpointDisplay);
            this.setpointPanel.Location = new System.Drawing.Point(132, 27);
            this.setpointPanel.Name = "setpointPanel";
            this.setpointPanel.Size = new System.Drawing.Size(116, 64);
            this.setpointPanel.TabIndex = 2;
            // 
            // dacDisplay
            // 
            this.dacDisplay.AutoSize = true;
            this.dacDisplay.Location = new System.Drawing.Point(21, 44);
            this.dacDisplay.Name = "dacDisplay";
            this.dacDisplay.Size = new System.Drawing.Size(25, 13);
            this.dacDisplay.TabIndex = 7;
            this.dacDisplay.Text = "dac";
            this.toolTip1.SetToolTip(this.dacDisplay, "Valve drive indicator.");
            // 
            // setpointSourceDisplay
            // 
            this.setpointSourceDisplay.AutoSize = true;
            this.setpointSourceDisplay.Location = new System.Drawing.Point(62, 4);
            this.setpointSourceDisplay.Name = "setpointSourceDisplay";
            this.setpointSourceDisplay.Size = new System.Drawing.Size(36, 13);
            this.setpointSourceDisplay.TabIndex = 5;
            this.setpointSourceDisplay.Text = "Digital";
            this.toolTip1.SetToolTip(this.setpointSourceDisplay, "Setpoint Source");
            // 
            // setpointUnitsDisplay
            // 
            this.setpointUnitsDisplay.AutoSize = true;
            this.setpointUnitsDisplay.Location = new System.Drawing.Point(68, 28);
            this.setpointUnitsDisplay.Name = "setpointUnitsDisplay";
            this.setpointUnitsDisplay.Size = new System.Drawing.Size(29, 13);
            this.setpointUnitsDisplay.TabIndex = 4;
            this.setpointUnitsDisplay.Text = "units";
            this.toolTip1.SetToolTip(this.setpointUnitsDisplay, "Setpoint units");
            // 
            // setpointDisplayLabel
            // 
            this.setpointDisplayLabel.AutoSize = true;
            this.setpointDisplayLabel.Location = new System.Drawing.Point(0, 4);
            this.setpointDisplayLabel.Name = "setpointDisplayLabel";
            this.setpointDisplayLabel.Size = new System.Drawing.Size(46, 13);
            this.setpointDisplayLabel.TabIndex = 2;
            this.setpointDisplayLabel.Text = "Setpoint";
            // 
            // setpointDisplay
            // 
            this.setpointDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.setpointDisplay.Location = new System.Drawing.Point(0, 16);
            this.setpointDisplay.Name = "setpointDisplay";
            this.setpointDisplay.Size = new System.Drawing.Size(76, 24);
            this.setpointDisplay.TabIndex = 1;
            this.setpointDisplay.Text = "0.000";
            this.setpointDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.setpointDisplay, "Setpoint value");
            // 
            // fullScalePanel
            // 
            this.fullScalePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.fullScalePanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fullScalePanel.Controls.Add(this.commLight);
            this.fullScalePanel.Controls.Add(this.comPortCountLabel);
            this.fullScalePanel.Controls.Add(this.fullScaleUnitsDisplay);
            this.fullScalePanel.Controls.Add(this.fullScaleDisplayLabel);
            this.fullScalePanel.Controls.Add(this.fullScaleDisplay);
            this.fullScalePanel.Location = new System.Drawing.Point(257, 27);
            this.fullScalePanel.Name = "fullScalePanel";
            this.fullScalePanel.Size = new System.Drawing.Size(116, 64);
            this.fullScalePanel.TabIndex = 3;
            // 
            // commLight
            // 
            this.commLight.BackColor = System.Drawing.Color.Crimson;
            this.commLight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.commLight.Location = new System.Drawing.Point(88, 3);
            this.commLight.Name = "commLight";
            this.commLight.Size = new System.Drawing.Size(21, 14);
            this.commLight.TabIndex = 7;
            this.toolTip1.SetToolTip(this.commLight, "Communication status indicator.\r\nGreen if talking to MFC/MFM.");
            this.commLight.UseVisualStyleBackColor = false;
            // 
            // comPortCountLabel
            // 
            this.comPortCountLabel.AutoSize = true;
            this.comPortCountLabel.Location = new System.Drawing.Point(0, 44);
            this.comPortCountLabel.Name = "comPortCountLabel";
            this.comPortCountLabel.Size = new System.Drawing.Size(31, 13);
            this.comPortCountLabel.TabIndex = 6;
            this.comPortCountLabel.Text = "Com:";
            this.toolTip1.SetToolTip(this.comPortCountLabel, "Active port name");
            // 
            // fullScaleUnitsDisplay
            // 
            this.fullScaleUnitsDisplay.AutoSize = true;
            this.fullScaleUnitsDisplay.Location = new System.Drawing.Point(68, 28);
            this.fullScaleUnitsDisplay.Name = "fullScaleUnitsDisplay";
            this.fullScaleUnitsDisplay.Size = new System.Drawing.Size(29, 13);
            this.fullScaleUnitsDisplay.TabIndex = 5;
            this.fullScaleUnitsDisplay.Text = "units";
            this.toolTip1.SetToolTip(this.fullScaleUnitsDisplay, "Full Scale units");
            // 
            // fullScaleDisplayLabel
            // 
            this.fullScaleDisplayLabel.AutoSize = true;
            this.fullScaleDisplayLabel.Location = new System.Drawing.Point(0, 4);
            this.fullScaleDisplayLabel.Name = "fullScaleDisplayLabel";
            this.fullScaleDisplayLabel.Size = new System.Drawing.Size(50, 13);
            this.fullScaleDisplayLabel.TabIndex = 4;
            this.fullScaleDisplayLabel.Text = "FullScale";
            // 
            // fullScaleDisplay
            // 
            this.fullScaleDisplay.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fullScaleDisplay.Location = new System.Drawing.Point(0, 16);
            this.fullScaleDisplay.Name = "fullScaleDisplay";
            this.fullScaleDisplay.Size = new System.Drawing.Size(76, 24);
            this.fullScaleDisplay.TabIndex = 3;
            this.fullScaleDisplay.Text = "0.000";
            this.fullScaleDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.fullScaleDisplay, "Full Scale value");
            // 
            // SaveParamsDialog
            // 
            this.SaveParamsDialog.DefaultExt = "xml";
            this.SaveParamsDialog.FileName = "MeterParams";
            this.SaveParamsDialog.Title = "Save Meter Parameters";
            // 
            // ManualCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 99);
            this.Controls.Add(this.fullScalePanel);
            this.Controls.Add(this.setpointPanel);
            this.Controls.Add(this.flowPanel);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.MaximizeBox = false;
            this.Name = "C50User485";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manual Calibration Version 2.5x";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManualCalibrationForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ManualCalibrationForm_FormClosed);
            this.Load += new System.EventHandler(this.ManualCalibrationForm_Load);
            this.flowPanel.ResumeLayout(false);
            this.flowPanel.PerformLayout();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.setpointPanel.ResumeLayout(false);
            this.setpointPanel.PerformLayout();
            this.fullScalePanel.ResumeLayout(false);
            this.fullScalePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
