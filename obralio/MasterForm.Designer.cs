namespace obralio
{
    partial class MasterForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(obralio.MasterForm));
            this.GrpBoxDeviceSetting = new System.Windows.Forms.GroupBox();
            this.PnlDeviceSetting = new System.Windows.Forms.Panel();
            this.LblOperation = new System.Windows.Forms.Label();
            this.LblSetting = new System.Windows.Forms.Label();
            this.LblPreview = new System.Windows.Forms.Label();
            this.LblCapture = new System.Windows.Forms.Label();
            this.LblVideoSource = new System.Windows.Forms.Label();
            this.LblDeviceInfo = new System.Windows.Forms.Label();
            this.RTxtBoxMessage = new System.Windows.Forms.RichTextBox();
            this.BtnMessageClear = new System.Windows.Forms.Button();
            this.BtnSnap = new System.Windows.Forms.Button();
            this.PnlCanvasDummy = new System.Windows.Forms.Panel();
            this.ChkBoxIntelMediaSDKH264Decoder = new System.Windows.Forms.CheckBox();
            this.checkBoxTBCenable = new System.Windows.Forms.CheckBox();
            this.GrpBoxDeviceSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpBoxDeviceSetting
            // 
            this.GrpBoxDeviceSetting.Controls.Add(this.PnlDeviceSetting);
            this.GrpBoxDeviceSetting.Controls.Add(this.LblOperation);
            this.GrpBoxDeviceSetting.Controls.Add(this.LblSetting);
            this.GrpBoxDeviceSetting.Controls.Add(this.LblPreview);
            this.GrpBoxDeviceSetting.Controls.Add(this.LblCapture);
            this.GrpBoxDeviceSetting.Controls.Add(this.LblVideoSource);
            this.GrpBoxDeviceSetting.Controls.Add(this.LblDeviceInfo);
            this.GrpBoxDeviceSetting.Location = new System.Drawing.Point(18, 18);
            this.GrpBoxDeviceSetting.Margin = new System.Windows.Forms.Padding(4);
            this.GrpBoxDeviceSetting.Name = "GrpBoxDeviceSetting";
            this.GrpBoxDeviceSetting.Padding = new System.Windows.Forms.Padding(4);
            this.GrpBoxDeviceSetting.Size = new System.Drawing.Size(980, 675);
            this.GrpBoxDeviceSetting.TabIndex = 1;
            this.GrpBoxDeviceSetting.TabStop = false;
            this.GrpBoxDeviceSetting.Text = "Device Setting";
            // 
            // PnlDeviceSetting
            // 
            this.PnlDeviceSetting.AutoScroll = true;
            this.PnlDeviceSetting.Location = new System.Drawing.Point(12, 50);
            this.PnlDeviceSetting.Margin = new System.Windows.Forms.Padding(4);
            this.PnlDeviceSetting.Name = "PnlDeviceSetting";
            this.PnlDeviceSetting.Size = new System.Drawing.Size(958, 616);
            this.PnlDeviceSetting.TabIndex = 6;
            // 
            // LblOperation
            // 
            this.LblOperation.AutoSize = true;
            this.LblOperation.Location = new System.Drawing.Point(750, 27);
            this.LblOperation.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblOperation.Name = "LblOperation";
            this.LblOperation.Size = new System.Drawing.Size(76, 18);
            this.LblOperation.TabIndex = 5;
            this.LblOperation.Text = "Operation";
            // 
            // LblSetting
            // 
            this.LblSetting.AutoSize = true;
            this.LblSetting.Location = new System.Drawing.Point(648, 27);
            this.LblSetting.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblSetting.Name = "LblSetting";
            this.LblSetting.Size = new System.Drawing.Size(56, 18);
            this.LblSetting.TabIndex = 4;
            this.LblSetting.Text = "Setting";
            // 
            // LblPreview
            // 
            this.LblPreview.AutoSize = true;
            this.LblPreview.Location = new System.Drawing.Point(550, 27);
            this.LblPreview.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblPreview.Name = "LblPreview";
            this.LblPreview.Size = new System.Drawing.Size(64, 18);
            this.LblPreview.TabIndex = 3;
            this.LblPreview.Text = "Preview";
            this.LblPreview.Visible = false;
            // 
            // LblCapture
            // 
            this.LblCapture.AutoSize = true;
            this.LblCapture.Location = new System.Drawing.Point(478, 27);
            this.LblCapture.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblCapture.Name = "LblCapture";
            this.LblCapture.Size = new System.Drawing.Size(62, 18);
            this.LblCapture.TabIndex = 2;
            this.LblCapture.Text = "Capture";
            this.LblCapture.Visible = false;
            // 
            // LblVideoSource
            // 
            this.LblVideoSource.AutoSize = true;
            this.LblVideoSource.Location = new System.Drawing.Point(230, 27);
            this.LblVideoSource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblVideoSource.Name = "LblVideoSource";
            this.LblVideoSource.Size = new System.Drawing.Size(101, 18);
            this.LblVideoSource.TabIndex = 1;
            this.LblVideoSource.Text = "Video Source";
            // 
            // LblDeviceInfo
            // 
            this.LblDeviceInfo.AutoSize = true;
            this.LblDeviceInfo.Location = new System.Drawing.Point(9, 27);
            this.LblDeviceInfo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LblDeviceInfo.Name = "LblDeviceInfo";
            this.LblDeviceInfo.Size = new System.Drawing.Size(94, 18);
            this.LblDeviceInfo.TabIndex = 0;
            this.LblDeviceInfo.Text = "Device Info.";
            // 
            // RTxtBoxMessage
            // 
            this.RTxtBoxMessage.BackColor = System.Drawing.SystemColors.Control;
            this.RTxtBoxMessage.ForeColor = System.Drawing.Color.Black;
            this.RTxtBoxMessage.Location = new System.Drawing.Point(18, 702);
            this.RTxtBoxMessage.Margin = new System.Windows.Forms.Padding(4);
            this.RTxtBoxMessage.Name = "RTxtBoxMessage";
            this.RTxtBoxMessage.ReadOnly = true;
            this.RTxtBoxMessage.Size = new System.Drawing.Size(970, 148);
            this.RTxtBoxMessage.TabIndex = 2;
            this.RTxtBoxMessage.Text = "";
            // 
            // BtnMessageClear
            // 
            this.BtnMessageClear.Location = new System.Drawing.Point(876, 865);
            this.BtnMessageClear.Margin = new System.Windows.Forms.Padding(4);
            this.BtnMessageClear.Name = "BtnMessageClear";
            this.BtnMessageClear.Size = new System.Drawing.Size(112, 34);
            this.BtnMessageClear.TabIndex = 3;
            this.BtnMessageClear.Text = "Clear";
            this.BtnMessageClear.UseVisualStyleBackColor = true;
            this.BtnMessageClear.Click += new System.EventHandler(this.BtnMessageClear_Click);
            // 
            // BtnSnap
            // 
            this.BtnSnap.Enabled = false;
            this.BtnSnap.Location = new System.Drawing.Point(757, 865);
            this.BtnSnap.Margin = new System.Windows.Forms.Padding(4);
            this.BtnSnap.Name = "BtnSnap";
            this.BtnSnap.Size = new System.Drawing.Size(112, 34);
            this.BtnSnap.TabIndex = 4;
            this.BtnSnap.Text = "Snap";
            this.BtnSnap.UseVisualStyleBackColor = true;
            this.BtnSnap.Visible = false;
            this.BtnSnap.Click += new System.EventHandler(this.BtnSnap_Click);
            // 
            // PnlCanvasDummy
            // 
            this.PnlCanvasDummy.Location = new System.Drawing.Point(684, 865);
            this.PnlCanvasDummy.Margin = new System.Windows.Forms.Padding(4);
            this.PnlCanvasDummy.Name = "PnlCanvasDummy";
            this.PnlCanvasDummy.Size = new System.Drawing.Size(65, 34);
            this.PnlCanvasDummy.TabIndex = 8;
            this.PnlCanvasDummy.Visible = false;
            // 
            // ChkBoxIntelMediaSDKH264Decoder
            // 
            this.ChkBoxIntelMediaSDKH264Decoder.AutoSize = true;
            this.ChkBoxIntelMediaSDKH264Decoder.Checked = true;
            this.ChkBoxIntelMediaSDKH264Decoder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkBoxIntelMediaSDKH264Decoder.Location = new System.Drawing.Point(610, 865);
            this.ChkBoxIntelMediaSDKH264Decoder.Margin = new System.Windows.Forms.Padding(4);
            this.ChkBoxIntelMediaSDKH264Decoder.Name = "ChkBoxIntelMediaSDKH264Decoder";
            this.ChkBoxIntelMediaSDKH264Decoder.Size = new System.Drawing.Size(66, 22);
            this.ChkBoxIntelMediaSDKH264Decoder.TabIndex = 9;
            this.ChkBoxIntelMediaSDKH264Decoder.Text = "Intel";
            this.ChkBoxIntelMediaSDKH264Decoder.UseVisualStyleBackColor = true;
            this.ChkBoxIntelMediaSDKH264Decoder.Visible = false;
            this.ChkBoxIntelMediaSDKH264Decoder.CheckedChanged += new System.EventHandler(this.ChkBoxIntelMediaSDKH264Decoder_CheckedChanged);
            // 
            // checkBoxTBCenable
            // 
            this.checkBoxTBCenable.AutoSize = true;
            this.checkBoxTBCenable.Checked = true;
            this.checkBoxTBCenable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTBCenable.Location = new System.Drawing.Point(18, 865);
            this.checkBoxTBCenable.Name = "checkBoxTBCenable";
            this.checkBoxTBCenable.Size = new System.Drawing.Size(116, 22);
            this.checkBoxTBCenable.TabIndex = 10;
            this.checkBoxTBCenable.Text = "TBC enable";
            this.checkBoxTBCenable.UseVisualStyleBackColor = true;
            this.checkBoxTBCenable.Visible = false;
            this.checkBoxTBCenable.CheckedChanged += new System.EventHandler(this.checkBoxTBCenable_CheckedChanged);
            // 
            // MasterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(1015, 912);
            this.Controls.Add(this.checkBoxTBCenable);
            this.Controls.Add(this.ChkBoxIntelMediaSDKH264Decoder);
            this.Controls.Add(this.PnlCanvasDummy);
            this.Controls.Add(this.BtnSnap);
            this.Controls.Add(this.BtnMessageClear);
            this.Controls.Add(this.RTxtBoxMessage);
            this.Controls.Add(this.GrpBoxDeviceSetting);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MasterForm";
            this.Text = "HDCapture64 SDK";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MasterForm_FormClosing);
            this.Load += new System.EventHandler(this.MasterForm_Load);
            this.GrpBoxDeviceSetting.ResumeLayout(false);
            this.GrpBoxDeviceSetting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox GrpBoxDeviceSetting;
        private System.Windows.Forms.RichTextBox RTxtBoxMessage;
        private System.Windows.Forms.Label LblSetting;
        private System.Windows.Forms.Label LblPreview;
        private System.Windows.Forms.Label LblCapture;
        private System.Windows.Forms.Label LblVideoSource;
        private System.Windows.Forms.Label LblDeviceInfo;
        private System.Windows.Forms.Button BtnMessageClear;
        private System.Windows.Forms.Label LblOperation;
        private System.Windows.Forms.Button BtnSnap;
        private System.Windows.Forms.Panel PnlDeviceSetting;
        private System.Windows.Forms.Panel PnlCanvasDummy;
        private System.Windows.Forms.CheckBox ChkBoxIntelMediaSDKH264Decoder;
        private System.Windows.Forms.CheckBox checkBoxTBCenable;
    }
}
