/*
 * Read-write wrapper over Revit image export options. The file path and pixel size pass straight
 * through. The two enum properties are converted in both directions by EnumConverter, between the
 * adapter enums and the Revit ones.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public sealed class ImageExportOptionsAdapter : RevitAdapter<RevitDB.ImageExportOptions>, IImageExportOptions
    {
        public ImageExportOptionsAdapter(RevitDB.ImageExportOptions instance) : base(instance)
        {
        }

        public string FilePath
        {
            get => Instance.FilePath;
            set => Instance.FilePath = value;
        }

        public ExportRange ExportRange
        {
            // The conversion runs on every get and set, so the wrapped Revit options stay the only
            // stored state.
            get => EnumConverter.Convert<RevitDB.ExportRange, ExportRange>(Instance.ExportRange);
            set => Instance.ExportRange = EnumConverter.Convert<ExportRange, RevitDB.ExportRange>(value);
        }

        public ZoomFitType ZoomType
        {
            get => EnumConverter.Convert<RevitDB.ZoomFitType, ZoomFitType>(Instance.ZoomType);
            set => Instance.ZoomType = EnumConverter.Convert<ZoomFitType, RevitDB.ZoomFitType>(value);
        }

        public int PixelSize
        {
            get => Instance.PixelSize;
            set => Instance.PixelSize = value;
        }
    }
}
