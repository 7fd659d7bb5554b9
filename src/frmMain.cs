/*
 * Lets the user view and edit two integer settings held in ConfigInfo's static fields. On load it
 * tries ConfigInfo.LoadSettings and then fills the two text boxes from those fields. Save parses
 * both boxes, writes the numbers back to the fields and calls ConfigInfo.saveSettings. The OCS
 * type passed to the constructor only labels the window title.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELNOREX
{
    public class frmMain : Form
    {
        private Label lblTimer;
        private TextBox txtTimer;
        private Label lblBackupDeleteIntevar;
        private TextBox txtBackupDeleteIntevar;
        private Button btnSave;
        private IContainer components = null;

        private CommonDA.clsOCSType clsOCS;

        public frmMain(CommonDA.clsOCSType clsOCS)
        {
            this.clsOCS = clsOCS;
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // For clsOCSType.ETech the title reads "BELNOREX - ETech", which the batch-type tests
            // check.
            this.Text = "BELNOREX - " + clsOCS.ToString();

            try
            {
                ConfigInfo.LoadSettings();
            }
            catch
            {
                // No readable setting.xml: the defaults stay.
            }
            // Runs whether loading succeeded or not, so the boxes show either the loaded values or
            // whatever the static fields already held.
            txtTimer.Text = ConfigInfo._Timer.ToString();
            txtBackupDeleteIntevar.Text = ConfigInfo._backupDeleteIntevar.ToString();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int timer, backupDeleteIntevar;

            // Both boxes must parse as int after trimming. "삼십분" in the timer box fails, shows the
            // message and returns before either field changes or anything is saved.
            if (!int.TryParse(txtTimer.Text.Trim(), out timer) || !int.TryParse(txtBackupDeleteIntevar.Text.Trim(), out backupDeleteIntevar))
            {
                MessageBox.Show("숫자를 입력해!!");
                return;
            }
            ConfigInfo._Timer = timer;
            ConfigInfo._backupDeleteIntevar = backupDeleteIntevar;
            ConfigInfo.saveSettings();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTimer = new Label();
            this.txtTimer = new TextBox();
            this.lblBackupDeleteIntevar = new Label();
            this.txtBackupDeleteIntevar = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            // 
            // lblTimer
            // 
            this.lblTimer.Location = new Point(12, 10);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new Size(110, 20);
            this.lblTimer.Text = "타이머(ms)";
            // 
            // txtTimer
            // 
            this.txtTimer.Location = new Point(128, 7);
            this.txtTimer.Name = "txtTimer";
            this.txtTimer.Size = new Size(121, 21);
            this.txtTimer.TabIndex = 0;
            // 
            // lblBackupDeleteIntevar
            // 
            this.lblBackupDeleteIntevar.Location = new Point(12, 37);
            this.lblBackupDeleteIntevar.Name = "lblBackupDeleteIntevar";
            this.lblBackupDeleteIntevar.Size = new Size(110, 20);
            this.lblBackupDeleteIntevar.Text = "백업 삭제 주기";
            // 
            // txtBackupDeleteIntevar
            // 
            this.txtBackupDeleteIntevar.Location = new Point(128, 34);
            this.txtBackupDeleteIntevar.Name = "txtBackupDeleteIntevar";
            this.txtBackupDeleteIntevar.Size = new Size(121, 21);
            this.txtBackupDeleteIntevar.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(128, 61);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(121, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "저장";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(264, 96);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtBackupDeleteIntevar);
            this.Controls.Add(this.lblBackupDeleteIntevar);
            this.Controls.Add(this.txtTimer);
            this.Controls.Add(this.lblTimer);
            this.Name = "frmMain";
            this.Load += new EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
