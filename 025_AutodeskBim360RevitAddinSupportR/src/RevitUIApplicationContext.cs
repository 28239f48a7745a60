/*
 * Keeps the current UI application on an async-call-context stack. Current is the top item, or
 * null when nothing has been pushed; ScopedRevitEventQueue pushes one around each unit of work and
 * disposes the returned handle with using.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Context;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitUIApplicationContext : IRevitUIApplicationContext
{
    private readonly AsyncCallContextStack<IRevitCurrentUIApplication> _currentApplicationStack = new();

    public IRevitCurrentUIApplication Current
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

    public IDisposable PushCurrentApplication(IRevitCurrentUIApplication input)
    {
        var result = _currentApplicationStack.Push(input!);
        return result;
    }
}
