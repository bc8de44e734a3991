using System;
using System.IO;
using System.Reflection;
using System.Windows;

namespace App
{
    internal static class ValveCluster
    {
        internal static string c73e864363fd8ca71cc8c28230df743ae(int value, string format)
        {
            return value.ToString(format);
        }
    }

    internal static class MessageFormatter
    {
        internal static string c73e864363fd8ca71cc8c28230df743ae(string format, object arg0, object arg1)
        {
            return string.Format(format, arg0, arg1);
        }
    }

    internal static class DoubleMath
    {
        /// <summary>
        /// The pair's weighted sum: first * x + second * y.
        /// </summary>
        internal static double c73e864363fd8ca71cc8c28230df743ae(double first, double second, double x, double y)
        {
            return first * x + second * y;
        }
    }

    internal static class InstanceHolder51
    {
        internal static Exception c73e864363fd8ca71cc8c28230df743ae()
        {
            return new NotSupportedException();
        }
    }

    internal static class ControlInitializer
    {
        internal static void c73e864363fd8ca71cc8c28230df743ae(ToggleView view)
        {
            view.InitializeComponent();
        }
    }

    internal static class ComponentSetupOne
    {
        internal static void Invoke(EditorPanelOne panel)
        {
            panel.InitializeComponent();
        }
    }

    internal static class ComponentSetupTwo
    {
        internal static void Invoke(EditorPanelTwo panel)
        {
            panel.InitializeComponent();
        }
    }

    internal static class ResourceStreamSource
    {
        internal static Assembly Invoke()
        {
            return Assembly.GetExecutingAssembly();
        }
    }

    internal static class SingletonHolder18
    {
        internal static string Resolve(Assembly assembly)
        {
            return assembly.Location;
        }
    }

    internal static class SingletonHolder77
    {
        internal static string Invoke(string path)
        {
            return Path.GetDirectoryName(path);
        }
    }

    internal static class SpinnakerRoll
    {
        internal static string Invoke(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }
    }

    internal static class ResourceUriFactory
    {
        internal static Uri Invoke(string uriString, UriKind uriKind)
        {
            return new Uri(uriString, uriKind);
        }
    }

    internal static class ComponentLoader
    {
        internal static void Invoke(object component, Uri resourceLocator)
        {
            Application.LoadComponent(component, resourceLocator);
        }
    }
}

namespace YTUtils
{
    internal static class StringHelper
    {
        internal static bool c3424ac8c4eb5a35c8faaadb02e23dc30(string a, string b)
        {
            return string.Equals(a, b);
        }
    }
}
