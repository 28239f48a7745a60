/*
 * Wraps a remote object, together with its context scope provider, as a typed TPlugin.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

public interface IRemoteAdapterFactory<out TPlugin>
{
    TPlugin Create(object remote, IContextScopeProvider scopeProvider);
}
