// Stands in for WPF's PresentationFramework at run time: pages, windows and controls as plain objects. Nothing is drawn;
// an element counts as loaded once it is placed as the content of a page or a window, and a window shown as a dialog
// returns at once (no user to close it). Compiled XAML can't be loaded here, so LoadComponent says so.
using System.Reflection;

[assembly: AssemblyVersion("8.0.0.0")]

namespace System.Windows
{
    public class SizeChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SizeChangedEventHandler(object sender, SizeChangedEventArgs e);

    public class FrameworkElement : UIElement
    {
        private bool _loaded;

        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public object DataContext { get; set; }

        public event RoutedEventHandler Loaded;
        public event SizeChangedEventHandler SizeChanged;

        internal void OnPlaced()
        {
            if (_loaded)
            {
                return;
            }

            _loaded = true;
            Loaded?.Invoke(this, new RoutedEventArgs { Source = this });
        }

        internal static void Place(object content)
        {
            if (content is FrameworkElement element)
            {
                element.OnPlaced();
            }
        }
    }

    public class Window : Controls.ContentControl
    {
        public string Title { get; set; }
        public Window Owner { get; set; }
        public bool? DialogResult { get; set; }
        public bool IsVisible { get; private set; }

        public event EventHandler Closed;

        public static Window GetWindow(DependencyObject dependencyObject) => dependencyObject as Window;

        public void Show()
        {
            IsVisible = true;
            OnPlaced();
            Place(Content);
        }

        /// <summary>Opens the window; with no user to close it, it returns at once with the result set so far.</summary>
        public bool? ShowDialog()
        {
            Show();
            return DialogResult;
        }

        public void Close()
        {
            IsVisible = false;
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Application
    {
        public static void LoadComponent(object component, Uri resourceLocator) =>
            throw new NotSupportedException($"The WPF stand-in loads no compiled XAML ({resourceLocator}) for {component?.GetType().Name}.");
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    public class ContentControl : Control
    {
        private object _content;

        public object Content
        {
            get => _content;
            set
            {
                _content = value;
                Place(value);
            }
        }
    }

    public class Page : FrameworkElement
    {
        private object _content;

        public object Content
        {
            get => _content;
            set
            {
                _content = value;
                Place(value);
            }
        }
    }

    public class Label : ContentControl
    {
    }

    public class Image : FrameworkElement
    {
        public Media.ImageSource Source { get; set; }
    }

    public class Button : Primitives.ButtonBase
    {
    }
}

namespace System.Windows.Controls.Primitives
{
    public abstract class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;
    }
}
