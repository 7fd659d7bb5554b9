/*
 * Lets the user pick one of seven OCS types, maps the pick to a CommonDA.clsOCSType value and
 * opens frmMain with it. The chosen combo index is stored under section TYPE, key Idx, of an INI
 * file through the kernel32 profile-string calls. On load the stored index is read back, and when
 * it selects an item the OK handler runs at once, so a saved choice skips the prompt. Otherwise
 * the form waits for a pick and a button press.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BELNOREX
{
    public class frmBatchTypeSelect : Form
    {
        /*
        서버 엔진 형상관리 
        USAR1    유비케어
        DRBIT    닥터비트
        NGTE5    엔지테크
        CWIT1    중외정보        
        HOSPC    병원과컴퓨터
        JNIT1    전능아이티(DB)
        USAR2    의사랑(역순)
        */

        private ComboBox cboOCS;
        private Button btnOK;
        private IContainer components = null;

        /// <summary>
        /// The load handler reads this INI file and btnOK_Click writes it; it holds only the combo
        /// index, not the code.
        /// </summary>
        private string FilePath = @"C:\\BatchTypeSelect.ini";
        public frmBatchTypeSelect()
        {
            InitializeComponent();
        }

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        private void frmBatchTypeSelect_Load(object sender, EventArgs e)
        {
            // The saved value is a position in this list, so reordering or inserting items makes
            // an old stored index select a different OCS type.
            cboOCS.Items.Add("[USAR1] 유비케어");
            cboOCS.Items.Add("[DRBIT] 닥터비트");
            cboOCS.Items.Add("[NGTE5] 엔지테크");
            cboOCS.Items.Add("[CWIT1] 중외정보");
            cboOCS.Items.Add("[HOSPC] 병원과컴퓨터");
            cboOCS.Items.Add("[JNIT1] 전능아이티(DB)");
            cboOCS.Items.Add("[USAR2] 의사랑(역순)");

            try
            {
                StringBuilder temp = new StringBuilder(255);
                // With no file or key the default "" comes back and Convert.ToInt32 throws, and an
                // index above 6 throws on assignment; both land in the empty catch and leave the
                // form waiting for a manual pick.
                GetPrivateProfileString("TYPE", "Idx", "", temp, 255, this.FilePath);

                cboOCS.SelectedIndex = Convert.ToInt32(temp.ToString());

                // A stored -1 is accepted but clears the selection, so this check skips the
                // automatic call.
                if (cboOCS.SelectedIndex > -1)
                {
                    // Null sender and arguments are harmless because the handler reads neither.
                    btnOK_Click(null, null);
                }
            }
            catch
            {
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CommonDA.clsOCSType clsOCS = CommonDA.clsOCSType.None;

            if (cboOCS.SelectedIndex < 0)
            {
                MessageBox.Show("선택해!!");
                return;
            }
            // The code Get_Code returns for the trimmed item text selects the enum value; any code
            // not listed falls to None.
            switch (CommonVB.clsCommonVB.Get_Code(cboOCS.Text.Trim()))
            {
                case "USAR1":
                    clsOCS = CommonDA.clsOCSType.Ucare;
                    break;
                case "DRBIT":
                    clsOCS = CommonDA.clsOCSType.DrBit;
                    break;
                case "NGTE5":
                    clsOCS = CommonDA.clsOCSType.ETech;
                    break;
                case "CWIT1":
                    clsOCS = CommonDA.clsOCSType.CwIT;
                    break;
                case "HOSPC":
                    clsOCS = CommonDA.clsOCSType.HospC;
                    break;
                case "JNIT1":
                    clsOCS = CommonDA.clsOCSType.Jeonung;
                    break;
                case "USAR2":
                    clsOCS = CommonDA.clsOCSType.Usaran;
                    break;
                default:
                    clsOCS = CommonDA.clsOCSType.None;
                    break;
            }

            // The index is saved before frmMain opens, so the next start selects it again.
            WritePrivateProfileString("TYPE", "Idx", cboOCS.SelectedIndex.ToString(), this.FilePath);
            Form frmFormMain = new frmMain(clsOCS);
            this.Hide();
            // ShowDialog blocks until frmMain closes; this form stays hidden meanwhile, then closes
            // and so ends the program.
            frmFormMain.ShowDialog();
            this.Close();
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
            this.cboOCS = new ComboBox();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // cboOCS
            // 
            this.cboOCS.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboOCS.Font = new Font("굴림체", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            this.cboOCS.FormattingEnabled = true;
            this.cboOCS.Location = new Point(57, 7);
            this.cboOCS.Name = "cboOCS";
            this.cboOCS.Size = new Size(121, 20);
            this.cboOCS.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(57, 33);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(121, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "선택";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // frmBatchTypeSelect
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(229, 70);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cboOCS);
            this.MinimizeBox = false;
            this.Name = "frmBatchTypeSelect";
            this.Text = "OCS 선택";
            this.Load += new EventHandler(this.frmBatchTypeSelect_Load);
            this.ResumeLayout(false);
        }
    }
}
