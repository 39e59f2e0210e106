/*
 * Entry point: sets up WinForms rendering and the registry name, then runs the main form, created
 * through a splash window that is given the title text and a 2000 value.
 */
using System;
using System.Windows.Forms;

using LotusAPI;
using Abeo.Controls.Dialogs;
using WELDEFEN.App.RailInspection.UI;
using Abeo.Controls;

namespace WELDEFEN.App.RailInspection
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
            // Sets the registry key name under which the LotusAPI `Registry` stores this
            // application's values.
            Registry.SetApplicationName(@"WELDEFEN\App\RailInspection");

            var wnd = SplashWindow.CreateForm_<FormMain>(null, "레일 검사 시스템\nv1.0", true, 2000);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            Application.Run(wnd);
        }
    }
}
