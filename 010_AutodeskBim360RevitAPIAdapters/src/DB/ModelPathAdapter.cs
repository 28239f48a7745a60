/*
 * Wraps a Revit ModelPath as IModelPath. The GUIDs and path flags pass straight through from
 * Revit. Dispose disposes the wrapped ModelPath itself, so whoever disposes the adapter also ends
 * the life of the Revit object.
 */
using Autodesk.Revit.DB;
using FluentReflection;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public sealed class ModelPathAdapter : RevitAdapter<ModelPath>, IModelPath
    {
        public ModelPathAdapter(ModelPath instance) : base(instance)
        {
        }

        public void Dispose()
        {
            Instance.Dispose();
        }

        public Guid GetProjectGUID()
        {
            return Instance.GetProjectGUID();
        }

        public Guid GetModelGUID()
        {
            return Instance.GetModelGUID();
        }

        public string GetFolderId()
        {
            // GetFolderId is looked up by name through FluentReflection at run time, so the
            // compiler does not check that the method exists.
            return Instance.Method("GetFolderId").Invoke<string>();
        }

        public string CentralServerPath => Instance.CentralServerPath; 

        public bool Empty => Instance.Empty;

        public bool ServerPath => Instance.ServerPath; 

        public bool CloudPath => Instance.CloudPath; 
    }
}
