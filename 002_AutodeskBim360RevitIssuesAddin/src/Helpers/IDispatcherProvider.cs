/*
 * Sets up, then hands out, the dispatcher adapter through ResolveDispatcher.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

public interface IDispatcherProvider
{
    void Initialize();
    IDispatcherAdapter ResolveDispatcher();
}
