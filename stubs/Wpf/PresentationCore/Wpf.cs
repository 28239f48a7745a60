// Stands in for WPF's PresentationCore at run time: elements without rendering or input, routed-event arguments,
// and images read from their files.
using System.Reflection;
using System.Windows.Input;

[assembly: AssemblyVersion("8.0.0.0")]

namespace System.Windows
{
    public enum Visibility : byte
    {
        Visible = 0,
        Hidden = 1,
        Collapsed = 2,
    }

    public class RoutedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
        public object Source { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public abstract class Visual : DependencyObject
    {
    }

    public class UIElement : Visual
    {
        public bool AllowDrop { get; set; }
        public Visibility Visibility { get; set; }

        protected virtual void OnKeyUp(KeyEventArgs e)
        {
        }
    }
}

namespace System.Windows.Input
{
    public class KeyEventArgs : RoutedEventArgs
    {
        public KeyEventArgs(Key key) => Key = key;

        public Key Key { get; }
    }
}

namespace System.Windows.Automation
{
    public static class AutomationProperties
    {
        public static readonly DependencyProperty AutomationIdProperty =
            DependencyProperty.RegisterAttached("AutomationId", typeof(string), typeof(AutomationProperties), new PropertyMetadata(string.Empty));
    }
}

namespace System.Windows.Media
{
    public abstract class ImageSource : DependencyObject
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public abstract class BitmapSource : ImageSource
    {
    }

    /// <summary>An image read from its file when created (a missing file throws, as in WPF); not decoded.</summary>
    public sealed class BitmapImage : BitmapSource
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource ?? throw new ArgumentNullException(nameof(uriSource));
            Bytes = File.ReadAllBytes(uriSource.LocalPath);
        }

        public Uri UriSource { get; }

        internal byte[] Bytes { get; }
    }
}
