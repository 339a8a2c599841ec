/*
 * Starts the application with visual styles on and runs the main screen, passing the first
 * command-line argument as a file path, or null when there is none.
 */
using System;
using System.Windows.Forms;

namespace CE99
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。引数があればデータファイルとして開く。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainScreen(args.Length > 0 ? args[0] : null));
        }
    }
}
