using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Windows.Shell;


namespace App {
    /// <summary>
    /// Aboutt
    /// </summary>
    public sealed class EditorPanelOne : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        #line 9 "..\..\Aboutt.xaml"
        internal System.Windows.Controls.RichTextBox PrimaryNoteBox;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        public EditorPanelOne() {
            InitializeComponent();
            string baseDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string documentPath = System.IO.Path.Combine(baseDirectory, EmbeddedStringReader.ReadString(2497));
            RichTextBoxExtensions.LoadRtfFile(PrimaryNoteBox, documentPath);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = EmbeddedDataReader.ReadInt32(284) != 0;
            System.Uri resourceLocator = new System.Uri(EmbeddedStringReader.ReadString(2372), (System.UriKind)EmbeddedDataReader.ReadInt32(288));
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            if (connectionId == EmbeddedDataReader.ReadInt32(292)) {
                PrimaryNoteBox = ((System.Windows.Controls.RichTextBox)(target));
                return;
            }
            _contentLoaded = EmbeddedDataReader.ReadInt32(296) != 0;
        }
    }
}
