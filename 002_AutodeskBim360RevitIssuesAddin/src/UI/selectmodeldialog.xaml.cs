using Autodesk.Bim360.Revit.Issues.Addin.Browsing;
using System.Windows;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    /// <summary>
    /// Interaction logic for BrowserDialog.xaml
    /// </summary>
    public partial class SelectModelDialog : Window
    {
    }
}
