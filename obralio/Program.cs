/*
 * Creates the main form, has the shared settings restore it, runs the message loop, then saves the
 * settings.
 */
using System;
using System.Windows.Forms;

namespace obralio
{
    static class Program
    {
        /// <summary>
        /// 最近使ったファイルとウインドウ位置の記憶（起動時に復帰、終了時に保存）
        /// </summary>
        public static AppSettings appSetting = new AppSettings();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MasterForm form = new MasterForm();
            // Restoring before Run lets the form open at its remembered state.
            appSetting.Resume(form);
            Application.Run(form);
            // Runs only after the main form closes; an unhandled exception from Run skips the
            // save.
            appSetting.Save();
        }
    }
}
