/*
 * Declares an empty pane class that has no members or behavior.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.UI
{
    #region Class BasePane

    public class BasePane
    {
    }

    #endregion Class BasePane
}
