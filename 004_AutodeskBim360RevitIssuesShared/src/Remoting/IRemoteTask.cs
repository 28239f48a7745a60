/*
 * Models a result produced in another domain: the task can be cancelled or disposed, or completed
 * by pushing its outcome into a source that takes a result, one or many exceptions, or
 * cancellation.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
  public interface IRemoteTaskCompletionSource<in T>
  {
    void SetResult(T result);

    void SetException(Exception exception);

    void SetException(Exception[] exception);

    void SetCanceled();
  }

  public interface IRemoteTask<out T> : IDisposable
  {
    void Cancel();

    void Complete(IRemoteTaskCompletionSource<T> completionSource);
  }
}
