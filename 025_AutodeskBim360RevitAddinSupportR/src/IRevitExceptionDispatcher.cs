/*
 * Contract that receives a captured exception as ExceptionDispatchInfo, which keeps the original
 * stack trace if it is rethrown.
 */
using System.Runtime.ExceptionServices;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitExceptionDispatcher
    {
        void DispatchException(ExceptionDispatchInfo e);
    }
}
