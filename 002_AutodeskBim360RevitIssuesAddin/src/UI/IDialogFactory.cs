/*
 * Creates a browser dialog from the given dialog settings.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IDialogFactory
{
    IBrowserDialog Create(IDialogSettings settings);
}
