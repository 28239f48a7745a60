using System;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.ExtensibleStorage
{
    /// <summary>
    /// Interface for Entity class
    /// </summary>
    public interface IEntity : IRevitAdapter
    {
        Guid SchemaGUID { get; }
        T Get<T>(IField field);
        void Set<T>(string fieldName, T value);
    }
}
