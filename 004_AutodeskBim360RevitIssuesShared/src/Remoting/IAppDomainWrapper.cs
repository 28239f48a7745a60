/*
 * Disposable wrapper exposing an AppDomain, its setup and Guid, and creating unwrapped instances
 * in it.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public interface IAppDomainWrapper : IDisposable
    {
        Guid Id { get; }

        AppDomainSetup Setup { get; }

        AppDomain Domain { get; }

        object CreateInstanceAndUnwrap(string assemblyFullName, string typeFullName);
    }
}
