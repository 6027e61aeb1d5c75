/*
 * Starts the application through the base class login and returns its integer result as the
 * process exit code; the MainFunction override shows the main window modally.
 */
using System;
using System.Windows.Forms;
using ApplicationBase;
using DBAL;
using DAL;
using DAL.Masterdaten;
using DAL.Firmendaten;

namespace GalleLin
{
    public class GalleLin: ApplicationBase.ApplicationBase
    {
        [STAThread]
        private static int Main()
        {
            GalleLin MLS = new GalleLin();

            int Result = MLS.StartUpLogin();

            MLS.Dispose();

            return Result;
        }

        public override int MainFunction(MasterDaten md, BenutzerItemView Benutzer)
        {
            // A Retry dialog result yields 1; any other result, such as OK or Cancel, yields 0.
            if (new MainWindow(_Server.CurrentDatabase, md, Benutzer).ShowDialog() == DialogResult.Retry)
                return 1;

            return 0;
        }
    }

    public class FirmaControls : ApplicationBase.ApplicationControls
    {
        /// <summary>
        /// Starts as null and is not assigned in this class.
        /// </summary>
        public FirmenDaten  FirmenDaten = null;
    }
}
