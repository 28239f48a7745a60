namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage
{
    /// <summary>
    /// Interface for Schema class
    /// </summary>
    public interface ISchema : IRevitAdapter
    {
        IField GetField(string name);
    }
}
