/*
 * Exposes a typed, covariant instance from a disposable holder.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
  public interface ISponsor<out T> : IDisposable
  {
    T Instance { get; }
  }
}
