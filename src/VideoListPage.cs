using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Windows.Markup;

using YouViewer;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Presentation;

namespace App
{
    public sealed class VideoListPage : UserControl, IComponentConnector, IStyleConnector
    {
        internal ComboBox QualityComboBox;
        internal TextBox InputTextBox;
        internal Button PrimaryButton;
        internal DockPanel ToolbarDockPanel;
        internal Button ClearButton;
        internal TextBlock StatusTextBlock;
        internal ModernButton ModernActionButton;
        internal System.Windows.Controls.DataGrid VideoListView;
        private bool _contentLoaded;
        private DownloaderViewModel viewModel = DownloaderViewModel.Instance();
        public VideoListPage()
        {
            this.InitializeComponent();
            this.DataContext = this.viewModel;
        }
        private void Quality_ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            DownloadQuality quality = comboBox.SelectedItem as DownloadQuality;
            DownloaderViewModel.Instance().IndividualDownloadQ
            = quality;
        }
        private void VideoListView_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                var border = VisualTreeHelper.GetChild(VideoListView, EmbeddedDataReader.ReadInt32(692)) as Decorator;
                if (border != null)
                {
                    var scrollViewer = border.Child as ScrollViewer;
                    if (scrollViewer != null)
                    {
                        var presenter = scrollViewer.Content as ItemsPresenter;
                        if (presenter != null)
                        {
                            double otherColumnsWidth = EmbeddedDataReader.ReadDouble(696);
                            for (int i = EmbeddedDataReader.ReadInt32(704); i < VideoListView.Columns.Count; i += EmbeddedDataReader.ReadInt32(708))
                            {
                                otherColumnsWidth += VideoListView.Columns[i].ActualWidth;
                            }
                            VideoListView.Columns[EmbeddedDataReader.ReadInt32(712)].Width = new DataGridLength(presenter.ActualWidth - otherColumnsWidth - EmbeddedDataReader.ReadDouble(716));
                        }
                    }
                }
            }
        }
        private void Delete_Clicked(object sender, RoutedEventArgs e)
        {
            var button = (Button)sender;
            if (button.DataContext is YouViewer.VideoInfoViewModel)
            {
                var video = (YouViewer.VideoInfoViewModel)button.DataContext;
                viewModel.Videos.Remove(video);
            }
        }
        private void ClearAll_Click(object sender, RoutedEventArgs e)
        {
            List<YouViewer.VideoInfoViewModel> toRemove = new List<YouViewer.VideoInfoViewModel>();
            foreach (YouViewer.VideoInfoViewModel item in viewModel.Videos)
            {
                if (!item.Status.Equals(EmbeddedStringReader.ReadString(1)))
                {
                    toRemove.Add(item);
                }
            }
            foreach (YouViewer.VideoInfoViewModel item in toRemove)
            {
                viewModel.Videos.Remove(item);
            }
            toRemove.Clear();
        }
        private void WebLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            var resourceLocator = new Uri(EmbeddedStringReader.ReadString(3031),
                UriKind.Relative);
            Application.LoadComponent(this,
                resourceLocator);
        }
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate CreateEventDelegate(Type delegateType,
            string handler)
        {
            return Delegate.CreateDelegate(delegateType,
                this,
                handler);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId,
            object target)
        {
            switch (connectionId - 1)
            {
                case 0:
                    this.QualityComboBox = (ComboBox)target;
                    this.QualityComboBox.SelectionChanged += new SelectionChangedEventHandler(Quality_ComboBox_SelectionChanged);
                    return;
                case 1:
                    this.InputTextBox = (TextBox)target;
                    return;
                case 2:
                    this.PrimaryButton = (Button)target;
                    return;
                case 3:
                    this.ToolbarDockPanel = (DockPanel)target;
                    return;
                case 4:
                    this.ClearButton = (Button)target;
                    this.ClearButton.Click += new RoutedEventHandler(ClearAll_Click);
                    return;
                case 5:
                    this.StatusTextBlock = (TextBlock)target;
                    return;
                case 6:
                    this.ModernActionButton = (ModernButton)target;
                    return;
                case 7:
                    this.VideoListView = (System.Windows.Controls.DataGrid)target;
                    this.VideoListView.SizeChanged += new SizeChangedEventHandler(VideoListView_SizeChanged);
                    // The rows' web links raise RequestNavigate, which bubbles up to the grid.
                    this.VideoListView.AddHandler(Hyperlink.RequestNavigateEvent, new RequestNavigateEventHandler(WebLink_RequestNavigate));
                    return;
                default:
                    this._contentLoaded = true;
                    return;
            }
        }
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IStyleConnector.Connect(int connectionId,
            object target)
        {
            if (connectionId != EmbeddedDataReader.ReadInt32(744))
            {
                return;
            }
            ((ModernButton)target).Click += new RoutedEventHandler(Delete_Clicked);
        }
    }
}
