namespace Autodesk.Bim360.RevitAPI.Adapters
{
    /// <summary>
    /// Base interface for all adapters of Revit API objects
    /// </summary>
    public interface IRevitAdapter
    {
        T ToRevit<T>() where T : class;
    }
}
