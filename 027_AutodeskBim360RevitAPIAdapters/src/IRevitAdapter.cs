/*
 * Common adapter contract: ToRevit returns a reference-type object of the caller's chosen type,
 * such as ToRevit<VertexPosition>.
 */
namespace Autodesk.Bim360.RevitAPI.Adapters
{
    public interface IRevitAdapter
    {
        T ToRevit<T>() where T : class;
    }
}
