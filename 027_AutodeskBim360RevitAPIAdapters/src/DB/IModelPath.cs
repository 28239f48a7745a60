namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Stores the path to a Revit document.
    public interface IModelPath : IDisposable
    {
        string? CentralServerPath { get; }

        bool CloudPath { get; } // ModelPathUtils.IsCloudPath(ModelPath)

        bool Empty { get; }

        bool ServerPath { get; }

        Guid GetModelGUID();

        Guid GetProjectGUID();

        string Region { get; }
    }
}
