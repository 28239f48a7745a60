/*
 * Wraps a UI dispatcher: BeginInvoke queues a delegate with arguments and returns a Task, while
 * Invoke takes a plain Action.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Autodesk.Bim360.Revit.Issues.Addin.Helpers;

public interface IDispatcherAdapter
{
    Task BeginInvoke(Delegate method, params object[] args);
    void Invoke(System.Action callback);
}
