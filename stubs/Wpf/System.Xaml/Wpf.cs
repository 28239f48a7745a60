// Stands in for WPF's System.Xaml at run time: the interface that compiled XAML pages implement.
using System.Reflection;

[assembly: AssemblyVersion("8.0.0.0")]

namespace System.Windows.Markup
{
    public interface IComponentConnector
    {
        void Connect(int connectionId, object target);

        void InitializeComponent();
    }
}
