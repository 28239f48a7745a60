namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Describes the input for image exporting process.
    public interface IImageExportOptions : IRevitAdapter
    {
        string FilePath { get; set; }

        ExportRange ExportRange { get; set; }

        ZoomFitType ZoomType { get; set; }

        int PixelSize { get; set; }
    }
}
