/*
 * Main window that wires up the downloader view model and startup services, and guards shutdown.
 * The constructor sets the global HTTP connection limit, binds to the shared downloader view
 * model, clears one menu group's name and runs setup; deferred startup work is queued once loaded.
 * On closing, a video whose status matches an embedded string triggers a Yes/No prompt, where No
 * cancels closing.
 */
using FirstFloor.ModernUI.Windows.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Threading;
using YouViewer;

namespace App
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public sealed partial class MainWindow : ModernWindow
    {
        private DownloaderViewModel viewModel = DownloaderViewModel.Instance();
        private AboutViewModel aboutViewModel = AboutViewModel.GetInstance();

        public MainWindow()
        {
            InitializeComponent();

            // Set before any requests, since existing ServicePoints keep their old limit.
            ServicePointManager.DefaultConnectionLimit = ProductInfo.DefaultConnectionLimit;
            new ApplicationBootstrapper();
            DataContext = viewModel;
            // The menu group index comes from embedded data; an out-of-range value throws during
            // construction.
            MenuLinkGroups[EmbeddedDataReader.ReadInt32(44)].DisplayName = "";
            LicenseManager.EnsureDataDirectories();
            StartupTasks.Initialize();
        }

        /// <summary>
        /// Returns the path unchanged so callers can create and use it in one expression.
        /// </summary>
        internal static string EnsureDirectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool hasActiveDownloads = false;

            // The first match is enough to prompt, so the scan stops there.
            foreach (VideoInfoViewModel v in viewModel.Videos)
            {
                if (v.Status == EmbeddedStringReader.ReadString(1))
                {
                    hasActiveDownloads = true;
                    break;
                }
            }

            if (hasActiveDownloads)
            {
                MessageBoxResult result = MessageBox.Show(
                    EmbeddedStringReader.ReadString(24),
                    EmbeddedStringReader.ReadString(256), MessageBoxButton.YesNo, MessageBoxImage.Exclamation);

                if (result == MessageBoxResult.No)
                {
                    // The window stays open and downloads are not stopped.
                    e.Cancel = true;
                    return;
                }
            }

            DownloadManager.Stop();
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            Action ac = delegate { StartupTasks.RunAfterLoad(); };
            // Input priority runs after pending render work, so the window appears first.
            Dispatcher.BeginInvoke(DispatcherPriority.Input, ac);
        }

    }
}
