/*
 * Starts the application. It turns on DevExpress form skinning, registers the bonus skins, loads
 * the user settings and applies the "Office 2010 Black" skin. It then shows the splash screen and
 * runs frmMain until that form closes.
 */
using System;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraSplashScreen;

namespace ObsaNex.Windows
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.UserSkins.BonusSkins.Register();
            // Loaded before any form is built, so settings such as HauteurAntenne are ready when
            // the GPS controls read them.
            UserSettings.Load();
            UserLookAndFeel.Default.SetSkinStyle("Office 2010 Black"); 
            SplashScreenManager.ShowForm(typeof(ObsaNex.Windows.frmSplashScreen));
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());

        }
    }
}
