/*
 * Starts the program: Main sets the WinForms rendering defaults, runs Initialize, and opens FMain
 * only when Initialize returns 0. Initialize loads AlriLor.cfg into GConfigure, then builds
 * GCrypto and the shared GContainer managers from the values just loaded, so Load must run first.
 * The assembly attribute lets the AlriLor.Tests assembly reach internal types such as GConfigure
 * and GContainer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlriLor.RENSANEX.Common.Utility;
using AlriLor.RENSANEX.Database;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen;

[assembly: InternalsVisibleTo("AlriLor.Tests")]

namespace AlriLor
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // A nonzero result ends Main before any window exists.
            if (Initialize() != 0)
                return;

            Application.Run(new FMain());
        }

        /// <summary>
        /// 설정을 읽고 전역 객체를 만든다.
        /// </summary>
        public static int Initialize()
        {
            if (GApplication.Initialize() != 0)
                return -1;

            // getApplicationPath trims the trailing separator, so exactly one backslash joins the
            // folder and the file name.
            GConfigure.Load(FileHelper.getApplicationPath() + "\\AlriLor.cfg");
            // Uses the key GConfigure.Load just read; if that entry or the file is missing, the
            // key is an empty string.
            GCrypto.Initialize(GConfigure.BLOWFISH_KEY);

            GContainer.M_SCR = new ScreenManager();
            GContainer.M_DB_MS = new DatabaseManager { DbType = DatabaseManager.DatabaseType.SQLSERVER, ConnectionString = GConfigure.MS_DB_CONNECTION_STRING };
            GContainer.M_DB_SQL = new DatabaseManager { DbType = DatabaseManager.DatabaseType.SQLITE, ConnectionString = GConfigure.SQL_DB_CONNECTION_STRING };
            GContainer.M_DB_PG = new DatabaseManager { DbType = DatabaseManager.DatabaseType.POSTGRE, ConnectionString = GConfigure.PG_DB_CONNECTION_STRING };
            return 0;
        }
    }
}
