using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.ComponentModel;
using System.Diagnostics;
using System.Security.Authentication;
using FirstFloor.ModernUI.Windows.Controls;
using FirstFloor.ModernUI.Presentation;
using YouViewer;

namespace App
{
    public sealed class ModernTabView : UserControl, IComponentConnector
    {
        internal ModernTab MainTab;
        private bool _contentLoaded;
        public ModernTabView()
        {
            this.InitializeComponent();
        }
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (this._contentLoaded)
            {
                return;
            }
            this._contentLoaded = true;
            var resourceLocator = new Uri(EmbeddedStringReader.ReadString(3146),
                UriKind.Relative);
            Application.LoadComponent(this,
                resourceLocator);
        }
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId,
            object target)
        {
            if (connectionId == 1)
            {
                this.MainTab = (ModernTab)target;
                return;
            }
            this._contentLoaded = true;
        }
    }
}
