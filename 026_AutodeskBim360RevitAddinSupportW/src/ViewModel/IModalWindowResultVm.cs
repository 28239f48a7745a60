/*
 * Viewmodel contract that exposes a settable, nullable dialog result.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Wpf.ViewModel;

public interface IModalWindowResultVm
{
    bool? DialogResult { get; set; }
}
