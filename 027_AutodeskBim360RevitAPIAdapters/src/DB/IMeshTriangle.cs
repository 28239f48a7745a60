namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Represents a triangle having vertices stored in a Autodesk.Revit.DB.Mesh.
    public interface IMeshTriangle
    {
        uint get_Index( int idx );
    }
}
