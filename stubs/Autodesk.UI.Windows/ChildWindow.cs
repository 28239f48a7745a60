// Stand-in for the maker's WPF child-window base class: a plain Window whose Help command (F1) asks OnContextHelp.
using System.Windows;
using System.Windows.Input;

namespace Autodesk.UI.Windows;

public class ChildWindow : Window
{
    public ChildWindow()
    {
        CommandBindings.Add(new CommandBinding(ApplicationCommands.Help, (_, e) => e.Handled = OnContextHelp()));
    }

    /// <summary>Called when the user asks for help; returns true when the request was handled.</summary>
    protected virtual bool OnContextHelp() => false;
}
