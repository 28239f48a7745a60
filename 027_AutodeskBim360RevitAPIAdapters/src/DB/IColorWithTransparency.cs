namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     The color with transparency specification.
    public interface IColorWithTransparency : IRevitAdapter, IDisposable
    {
        uint GetBlue();

        uint GetGreen();

        uint GetRed();

        uint GetTransparency();
    }
}
