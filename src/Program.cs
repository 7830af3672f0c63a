using PrinoVex.Gadgets;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

// log4net reads its configuration from App.config when the first logger is asked for.
[assembly: log4net.Config.XmlConfigurator]

namespace PST_Upgrade
{
    /// <summary>
    /// A named mutex keeps a second launch from opening another main window.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// SetLastError = true is what lets Main see ERROR_ALREADY_EXISTS after a successful call.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, Boolean bInitialOwner, String lpName);

        [DllImport("kernel32.dll")]
        public static extern Boolean ReleaseMutex(IntPtr hMutex);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [STAThread]
        static void Main()
        {

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            IntPtr mutex = IntPtr.Zero;

            try
            {
                // Create a mutex.
                //
                // bInitialOwner = true requests initial ownership of the mutex object.
                // lpName = mutexName which identifies a named mutex.
                mutex = CreateMutex(IntPtr.Zero, true, "PST Upgrade");

                /*An error of ERROR_ALREADY_EXISTS = 183 is generated when a mutex object already exists for the current logged in user.*/
                if (mutex != IntPtr.Zero)
                {
                    // GetLastWin32Error is read at once so no later call overwrites the code; it
                    // is meaningful only because SetLastError = true is declared on CreateMutex.
                    int lastError = Marshal.GetLastWin32Error();

                    /*Close if a mutex object already exists.*/
                    if (lastError == 183)
                    {
                        Util.ShowAlert(Message.companyName, Message.productName, "There is already one instance of PST Upgrade running on the machine.", Choice.OK, IconType.INFORMATION);
                        // Returning still runs the finally block, which releases this handle even
                        // though this process did not get ownership.
                        return;
                    }
                }
                Application.Run(new MainFormPSTUpgrade());
                // Runs only after the main window has closed, ending any copies of the tool still
                // running.
                Util.FindAndKillProcess("PST Upgrade.exe");
            }
            catch (Exception ex)
            {
                RedemptionCls.m_objLog4Net.Error("Program class -> Main():" + ex.Message);
                RedemptionCls.m_objLog4Net.Error("StackTrace :" + ex.StackTrace);
            }
            finally
            {
                if (mutex != IntPtr.Zero)
                {
                    ReleaseMutex(mutex);
                }
            }
        }
    }
}
