using System;
using System.Windows;

namespace App
{
    internal static class StartupTasks
    {
        [STAThread]
        internal static void Main()
        {
            new Application().Run(new MainWindow());
        }

        // Nothing further to set up at start-up.
        internal static void Initialize()
        {
        }

        /// <summary>
        /// The licence or trial check, once the main window has loaded.
        /// </summary>
        internal static void RunAfterLoad()
        {
            LicenseManager.CheckLicense();
        }
    }

    // Sets nothing up; MainWindow constructs it at start-up.
    internal sealed class ApplicationBootstrapper
    {
    }

    internal static class ApplicationHelper
    {
        internal static void Shutdown()
        {
            Application.Current.Shutdown();
        }
    }
}
