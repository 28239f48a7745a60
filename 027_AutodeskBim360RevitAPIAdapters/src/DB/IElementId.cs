namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Class-safe wrapper type of 64-bit integer value, which provides the unique key
    //     of the element within the document.
    public interface IElementId : IRevitAdapter, IEquatable<IElementId>, IComparable<IElementId>
    {
        long Value { get; }
    }
}
