namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     The element that represents a material used in documents.
    public interface IMaterial : IElement, IRevitAdapter
    {
        IColor? Color { get; }

        int Transparency { get; }
    }
}
