/*
 * Starts the Windows Forms app only when the process has administrator rights; otherwise it asks
 * the shell to relaunch the same executable elevated, and this instance then returns from Main.
 * The elevated instance passes the IsAdministrator check and shows frmBatchTypeSelect.
 */
using System;
using System.Windows.Forms;
using System.Security.Principal;
using System.Diagnostics;

namespace BELNOREX
{
    static class Program
    {
        /// <summary>
        /// 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (!IsAdministrator())
            {
                try
                {
                    ProcessStartInfo procStartInfo = new ProcessStartInfo();
                    // The "runas" verb only raises the elevation prompt through shell execution,
                    // so this must stay true.
                    procStartInfo.UseShellExecute = true;
                    procStartInfo.FileName = Application.ExecutablePath;
                    procStartInfo.WorkingDirectory = Environment.CurrentDirectory;
                    procStartInfo.Verb = "runas";
                    Process.Start(procStartInfo);

                }
                catch (Exception ex)
                {
                    // If the prompt is declined, Process.Start throws, the message goes to the
                    // console, and Main returns without opening a window.
                    Console.WriteLine(ex.Message);
                }
            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new frmBatchTypeSelect());
            }
        }

        public static bool IsAdministrator()
        {
            WindowsIdentity current = WindowsIdentity.GetCurrent();
            if (current != null)
            {
                WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
                // The check uses the current token, so an administrator account running without
                // elevation returns false here.
                return windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            return false;
        }
    }
}
