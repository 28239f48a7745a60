/*
 * Enters contextual reflection and returns an IDisposable that the caller disposes when done.
 */
namespace Autodesk.Bim360.Revit.Addin.Support.Revit.Remoting;

using System.Runtime.Loader;

public interface IContextScopeProvider
{
    IDisposable EnterContextualReflection();
}
