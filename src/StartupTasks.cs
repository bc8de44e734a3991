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

        // No line of the source shows what start-up work this does, so it has none.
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

    // No line of the source shows what this sets up, so it has no duty.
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
