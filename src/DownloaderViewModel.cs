using System.Collections.ObjectModel;
using App;

namespace YouViewer
{
    /// <summary>
    /// The download list that the main window and the list page show.
    /// </summary>
    public sealed class DownloaderViewModel
    {
        private static DownloaderViewModel instance = null;

        private DownloaderViewModel() { }

        public static DownloaderViewModel Instance()
        {
            if (instance == null)
            {
                instance = new DownloaderViewModel();
            }
            return instance;
        }

        public ObservableCollection<VideoInfoViewModel> Videos { get; } = new ObservableCollection<VideoInfoViewModel>();

        public DownloadQuality IndividualDownloadQ { get; set; }
    }

    public sealed class VideoInfoViewModel
    {
        public string Status { get; set; }
    }

    /// <summary>
    /// An item of the quality list.
    /// </summary>
    public sealed class DownloadQuality
    {
    }

    internal static class DownloadManager
    {
        /// <summary>
        /// Marks every running video in the list as stopped.
        /// </summary>
        internal static void Stop()
        {
            foreach (VideoInfoViewModel v in DownloaderViewModel.Instance().Videos)
            {
                if (v.Status == EmbeddedStringReader.ReadString(1))
                {
                    v.Status = "Stopped";
                }
            }
        }
    }
}
