/*
 * Tests Get_Code, ConfigInfo loading, frmMain's save-and-reload round trip and input check, and
 * frmBatchTypeSelect's start-up choice. Each test starts and ends with setting.xml deleted from
 * the start-up folder, and the batch-type tests first write the INI key TYPE/Idx. Calls that
 * block, Application.Run or a modal message box, are driven by Application.Idle handlers
 * registered before the call. Those handlers find open forms by name and close them so the call
 * returns.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CommonDA;
using Xunit;

namespace BELNOREX.Tests
{
    // ConfigInfo keeps static fields and setting.xml, so these tests share one class and run in turn.
    public class BELNOREXTests : IDisposable
    {
        private const string IniPath = @"C:\\BatchTypeSelect.ini";
        /// <summary>
        /// The constructor and Dispose delete this file so no test sees settings left by another.
        /// </summary>
        private static readonly string SettingPath = Path.Combine(Application.StartupPath, "setting.xml");

        // The INI file is reached as frmBatchTypeSelect reaches it.
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public BELNOREXTests()
        {
            // File.Delete does not throw when the file is absent, so a first run needs no
            // existence check.
            File.Delete(SettingPath);
        }

        public void Dispose()
        {
            File.Delete(SettingPath);
        }

        private static Control Find(Form form, string name)
        {
            return form.Controls[name];
        }

        private static Form OpenForm(string name)
        {
            foreach (Form form in Application.OpenForms)
            {
                // Matching the type name as well lets the message-box test find the dialog by its
                // class name "MessageBoxForm".
                if (form.Name == name || form.GetType().Name == name) return form;
            }
            return null;
        }

        // Runs action once, in the first idle moment in which due() holds.
        private static void OnIdle(Func<bool> due, Action action)
        {
            // Declared before the lambda so the lambda can unsubscribe itself. It is removed
            // before action runs, so action fires at most once even if it pumps messages.
            EventHandler handler = null;
            handler = (s, e) =>
            {
                if (!due()) return;
                Application.Idle -= handler;
                action();
            };
            Application.Idle += handler;
        }

        // Reads frmMain's title once it is open, then closes it.
        private static void CloseMainWhenOpen(Action<string> title)
        {
            OnIdle(() => OpenForm("frmMain") != null, () =>
            {
                Form main = OpenForm("frmMain");
                title(main.Text);
                main.Close();
            });
        }

        [Fact]
        public void GetCode_TakesTheBracketedCode_AndNoneWithoutBrackets()
        {
            Assert.Equal("USAR1", CommonVB.clsCommonVB.Get_Code("[USAR1] 유비케어"));
            Assert.Equal("", CommonVB.clsCommonVB.Get_Code("유비케어"));
        }

        [Fact]
        public void LoadSettings_WithoutSettingFile_ThrowsAndKeepsTheValues()
        {
            // Known values are set first so the test can show that LoadSettings leaves them
            // unchanged when it throws for the missing file.
            ConfigInfo._Timer = 1800000;
            ConfigInfo._backupDeleteIntevar = 60;

            Assert.ThrowsAny<IOException>(() => ConfigInfo.LoadSettings());
            Assert.Equal(1800000, ConfigInfo._Timer);
            Assert.Equal(60, ConfigInfo._backupDeleteIntevar);
        }

        [Fact]
        public void FrmMain_Save_StoresBothNumbers_AndANewStartShowsThem()
        {
            using (Form first = new frmMain(clsOCSType.Ucare))
            {
                first.Show();
                Find(first, "txtTimer").Text = "600000";
                Find(first, "txtBackupDeleteIntevar").Text = "30";
                ((Button)Find(first, "btnSave")).PerformClick();
            }
            // Overwriting with 1 means the second form can only show 600000 and 30 if they come
            // back from setting.xml.
            ConfigInfo._Timer = 1;
            ConfigInfo._backupDeleteIntevar = 1;

            using (Form second = new frmMain(clsOCSType.Ucare))
            {
                second.Show();
                Assert.Equal("600000", Find(second, "txtTimer").Text);
                Assert.Equal("30", Find(second, "txtBackupDeleteIntevar").Text);
            }
        }

        [Fact]
        public void FrmMain_SaveWithTextThatIsNotANumber_SavesNothing()
        {
            ConfigInfo._Timer = 1800000;
            ConfigInfo._backupDeleteIntevar = 60;
            bool messageShown = false;

            using (Form main = new frmMain(clsOCSType.Ucare))
            {
                main.Show();
                Find(main, "txtTimer").Text = "삼십분";
                Find(main, "txtBackupDeleteIntevar").Text = "30";
                // Registered before PerformClick because MessageBox.Show blocks inside the click
                // handler until the dialog closes. Closing it here lets the click return.
                OnIdle(() => OpenForm("MessageBoxForm") != null, () =>
                {
                    messageShown = true;
                    OpenForm("MessageBoxForm").Close();
                });
                ((Button)Find(main, "btnSave")).PerformClick();
            }

            Assert.True(messageShown);
            Assert.Equal(1800000, ConfigInfo._Timer);
            Assert.Equal(60, ConfigInfo._backupDeleteIntevar);
            // The file was deleted in the constructor, so its absence shows saveSettings never
            // ran.
            Assert.False(File.Exists(SettingPath));
        }

        [Fact]
        public void BatchTypeSelect_WithASavedPosition_OpensMainForThatSystemAtOnce()
        {
            // The expected titles show a saved index n opening frmMain for clsOCSType value n+1: 2
            // gives ETech (3) and 6 gives Usaran (7).
            WritePrivateProfileString("TYPE", "Idx", "2", IniPath);
            string title = null;
            // Registered before Application.Run, which blocks. The handler records frmMain's title
            // and closes it.
            CloseMainWhenOpen(text => title = text);

            Application.Run(new frmBatchTypeSelect());

            Assert.Equal("BELNOREX - ETech", title);
        }

        [Fact]
        public void BatchTypeSelect_WithNoSavedPosition_StaysUp_AndAPickSavesIt()
        {
            // An empty Idx stands for no saved position.
            WritePrivateProfileString("TYPE", "Idx", "", IniPath);
            string title = null;
            bool mainOpenAtStart = true;
            Form select = new frmBatchTypeSelect();
            // Waits until the selection form is visible, then records whether frmMain opened on
            // its own before picking index 6 and pressing OK.
            OnIdle(() => select.Visible, () =>
            {
                mainOpenAtStart = OpenForm("frmMain") != null;
                CloseMainWhenOpen(text => title = text);
                ((ComboBox)Find(select, "cboOCS")).SelectedIndex = 6;
                ((Button)Find(select, "btnOK")).PerformClick();
            });

            Application.Run(select);

            StringBuilder saved = new StringBuilder(255);
            // Reads Idx back to show the pick was stored as its combo index.
            GetPrivateProfileString("TYPE", "Idx", "", saved, 255, IniPath);
            Assert.False(mainOpenAtStart);
            Assert.Equal("BELNOREX - Usaran", title);
            Assert.Equal("6", saved.ToString());
        }
    }
}
