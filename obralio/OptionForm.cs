/*
 * Modal options dialog with a single Repeat checkbox. Callers read IsRepeat after the dialog
 * closes; OK or Enter closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace obralio
{
    /// <summary>
    /// オプション設定（Ctrl+O）
    /// </summary>
    public class OptionForm : Form
    {
        private System.Windows.Forms.CheckBox chkRepeat;
        private System.Windows.Forms.Button btnOK;

        public OptionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// デコード終了時に繰り返すかどうか
        /// </summary>
        public bool IsRepeat
        {
            // Reads the checkbox state live; nothing is cached.
            get { return chkRepeat.Checked; }
        }

        private void InitializeComponent()
        {
            this.chkRepeat = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkRepeat
            // 
            this.chkRepeat.AutoSize = true;
            this.chkRepeat.Location = new System.Drawing.Point(16, 16);
            this.chkRepeat.Name = "chkRepeat";
            this.chkRepeat.Size = new System.Drawing.Size(64, 17);
            this.chkRepeat.TabIndex = 0;
            this.chkRepeat.Text = "Repeat";
            this.chkRepeat.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(112, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // OptionForm
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(200, 84);
            this.Controls.Add(this.chkRepeat);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
