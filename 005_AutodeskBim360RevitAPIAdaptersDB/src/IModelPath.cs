/*
 * Disposable model path carrying project and model GUIDs, a folder id and a central server path.
 * Its Empty, ServerPath and CloudPath flags tell its kind.
 */
using System;


namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface IModelPath : IDisposable,IRevitAdapter
    {
        string CentralServerPath { get; }
        Guid GetProjectGUID();
        Guid GetModelGUID();
        string GetFolderId();
        bool Empty { get; }
        bool ServerPath { get; }
        bool CloudPath { get; }
    }
}
