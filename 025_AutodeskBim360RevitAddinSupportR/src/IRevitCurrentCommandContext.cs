/*
 * Contract holding the current command data, which may be null; pushing a value returns an
 * IDisposable tied to that push.
 */
using Autodesk.Bim360.RevitAPIUI.Adapters;
using System;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit
{
    public interface IRevitCurrentCommandContext
    {
        IRevitCurrentCommandData? Current { get; }
        IDisposable PushCurrentCommandData(IRevitCurrentCommandData? input);
    }
}
