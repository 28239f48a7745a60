/*
 * Contract holding the current UI application wrapper, which may be null; pushing a value returns
 * an IDisposable tied to that push.
 */
using System;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitUIApplicationContext
    {
        IRevitCurrentUIApplication? Current { get; }
        IDisposable PushCurrentApplication(IRevitCurrentUIApplication? input);
    }
}
