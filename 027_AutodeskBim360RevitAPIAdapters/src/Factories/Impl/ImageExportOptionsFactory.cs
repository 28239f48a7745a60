/*
 * Creates a new Revit ImageExportOptions with its default constructor and returns it wrapped in
 * its adapter, one new object per call.
 */
using System.Diagnostics.CodeAnalysis;

using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPI.Adapters.Factories.Impl
{
    [ExcludeFromCodeCoverage]
    public class ImageExportOptionsFactory : IImageExportOptionsFactory
    {
        public IImageExportOptions Create()
        {
            var revit = new Autodesk.Revit.DB.ImageExportOptions();
            return new ImageExportOptionsAdapter(revit);
        }
    }
}
