/*
 * Disposable transaction that is started with a name and then committed.
 */
using System;
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface ITransaction : IDisposable
    {
        void Start(string name);
        void Commit();
    }
}
