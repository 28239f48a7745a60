/*
 * Keeps the current controlled UI application on an async-call-context stack. Current returns the
 * top item, or null when the stack holds nothing; PushCurrentApplication returns the disposable
 * from the stack's Push for the caller to dispose.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Context;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitUIControlledApplicationContext : IRevitUIControlledApplicationContext
{
    private readonly AsyncCallContextStack<IRevitCurrentUIControlledApplication> _currentApplicationStack = new();

    public IRevitCurrentUIControlledApplication Current
    {
        get
        {
            if (!_currentApplicationStack.TryGetTopContextualItem(out var result))
            {
                return null;
            }

            return result;
        }
    }

    public IDisposable PushCurrentApplication(IRevitCurrentUIControlledApplication input)
    {
        var result = _currentApplicationStack.Push(input!);
        return result;
    }
}
