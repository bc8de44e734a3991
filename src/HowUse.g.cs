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
    /// HowUse
    /// </summary>
    public sealed class EditorPanelTwo : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector {
        
        #line 9 "..\..\HowUse.xaml"
        internal System.Windows.Controls.RichTextBox SecondaryNoteBox;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        public EditorPanelTwo() {
            InitializeComponent();
            string baseDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string documentPath = System.IO.Path.Combine(baseDirectory, EmbeddedStringReader.ReadString(2659));
            RichTextBoxExtensions.LoadRtfFile(SecondaryNoteBox, documentPath);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = EmbeddedDataReader.ReadInt32(300) != 0;
            System.Uri resourceLocator = new System.Uri(EmbeddedStringReader.ReadString(2534), (System.UriKind)EmbeddedDataReader.ReadInt32(304));
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            if (connectionId == EmbeddedDataReader.ReadInt32(308)) {
                SecondaryNoteBox = ((System.Windows.Controls.RichTextBox)(target));
                return;
            }
            _contentLoaded = EmbeddedDataReader.ReadInt32(312) != 0;
        }
    }
}
