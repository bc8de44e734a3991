// Stand-in for the FirstFloor.ModernUI control library, which no package registry serves here.
// It holds only the members that the program calls, as plain WPF controls without the library's styling.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Windows.Controls")]
[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Presentation")]

namespace FirstFloor.ModernUI.Presentation
{
    public class LinkGroup
    {
        public string DisplayName { get; set; }
    }
}

namespace FirstFloor.ModernUI.Windows.Controls
{
    using FirstFloor.ModernUI.Presentation;

    public class ModernWindow : Window
    {
        public ObservableCollection<LinkGroup> MenuLinkGroups { get; } = new ObservableCollection<LinkGroup>();
    }

    public class ModernTab : Control
    {
    }

    public class ModernButton : Button
    {
    }
}
