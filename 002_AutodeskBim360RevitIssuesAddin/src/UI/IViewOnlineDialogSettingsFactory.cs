/*
 * Builds view-online dialog settings from the initial state the dialog should open with.
 */
using Autodesk.Bim360.Revit.Issues.Addin.Browsing;

namespace Autodesk.Bim360.Revit.Issues.Addin.UI;

public interface IViewOnlineDialogSettingsFactory
{
    IDialogSettings Create(ViewOnlineInitialState viewOnlineInitialState);
}
