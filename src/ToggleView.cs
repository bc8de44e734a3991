/*
 * Code-behind for a XAML UserControl. Its constructor only loads the markup through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using FirstFloor.ModernUI.Presentation;

namespace App
{
    public sealed partial class ToggleView : UserControl
    {
        public ToggleView()
        {
            InitializeComponent();
        }
    }
}
