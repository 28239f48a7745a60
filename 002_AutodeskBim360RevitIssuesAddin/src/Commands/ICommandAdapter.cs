/*
 * Revit-independent contract a command implements to run and to report whether it is currently
 * available.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;

namespace Autodesk.Bim360.Revit.Issues.Addin.Commands
{
    public interface ICommandAdapter
    {
        Result Execute( IExternalCommandData commandData );

        bool IsCommandAvailable( IUIApplication application );
    }
}
