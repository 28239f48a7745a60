/*
 * Keeps the running command's data on a call-context stack; Current reads the most recently pushed
 * entry and is null while nothing is pushed.
 */
using Autodesk.Extensions.Context;

namespace Autodesk.Bim360.Revit.Addin.Support.Revit;

internal class RevitCurrentCommandContext : IRevitCurrentCommandContext
{
    private readonly AsyncCallContextStack<IRevitCurrentCommandData> _currentCommandStack = new();

    public IRevitCurrentCommandData? Current
        => _currentCommandStack.TryGetTopContextualItem(out var result) ? result : null;

    public IDisposable PushCurrentCommandData(IRevitCurrentCommandData? input)
    {
        return _currentCommandStack.Push(input!);
    }
}
