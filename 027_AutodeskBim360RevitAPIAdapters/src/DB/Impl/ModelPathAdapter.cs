/*
 * Exposes a Revit model path's location details (central server path, cloud and server flags,
 * region, model and project GUIDs) through IModelPath by reading each one straight from the
 * wrapped instance. Disposing the adapter disposes that wrapped path, so the adapter should not be
 * used afterward.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    using DB = Autodesk.Revit.DB;

    [ExcludeFromCodeCoverage]
    public sealed class ModelPathAdapter : RevitAdapter<DB.ModelPath>, IModelPath
    {
        public ModelPathAdapter(DB.ModelPath instance) : base (instance)
        {
        }

        // There is no need to check if the Revit element is valid
        public string CentralServerPath => Instance.CentralServerPath;

        public bool CloudPath => Instance.CloudPath;

        public bool Empty => Instance.Empty;

        public bool ServerPath => Instance.ServerPath;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public Guid GetModelGUID()
        {
            return Instance.GetModelGUID();
        }

        public Guid GetProjectGUID()
        {
            return Instance.GetProjectGUID();
        }

        /// <summary>
        /// Only the public Dispose call reaches here, always with disposing true, and it passes
        /// disposal on to the wrapped Revit path.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (disposing)
                Instance.Dispose();
        }

        public string Region => Instance.Region;
    }
}
