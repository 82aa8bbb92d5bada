/*
 * Starts the application: visual styles are set, the trial and authentication check runs, and the
 * main form opens only when it passes, receiving the command-line arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("FileCompBackup.Tests")]

namespace FileCompBackup
{
    static class Program
    {
        /// <summary>
        /// 試供品（未認証）の確認を行ってからメイン画面を開く。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!trial_check())
            {
                return;
            }

            Application.Run(new Form1(args));
        }

        /// <summary>
        /// 認証・試供品の確認と通知。falseなら起動しない。
        /// </summary>
        internal static bool trial_check()
        {
            // The three calls run in order, init then authenticate then display, and the display
            // result decides whether startup continues.
            JalneVio.Form_Version.init_proc(Form1.root_path, "FileCompBackup", "2.05", string.Empty, string.Empty, string.Empty,
                                            100, 15, true, true, string.Empty);
            JalneVio.Form_Version.authentication_proc();
            return JalneVio.Form_Version.authentication_disp();
        }
    }
}
