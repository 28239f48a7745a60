/*
 * A ChildWindow whose context-help hook returns true and does nothing else.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Autodesk.UI.Windows;

namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.View;

[ExcludeFromCodeCoverage]
public class AutodeskChildWindow : ChildWindow
{
    protected override bool OnContextHelp()
    {
        return true;
    }
}
