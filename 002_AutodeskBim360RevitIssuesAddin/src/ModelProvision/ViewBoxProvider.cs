using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Bim360.RevitAPI.Adapters.Factories;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    /// <summary>
    /// Provides the view box for a given document.
    /// </summary>
    public class ViewBoxProvider : IViewBoxProvider
    {
        private readonly IBoundingBoxUVAdapterFactory _boundingBoxUVAdapterFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewBoxProvider"/> class.
        /// </summary>
        /// <param name="boundingBoxUVAdapterFactory">A factory for <see cref="IBoundingBoxUV"/> adapter configuration.</param>
        public ViewBoxProvider(IBoundingBoxUVAdapterFactory boundingBoxUVAdapterFactory)
        {
            _boundingBoxUVAdapterFactory = boundingBoxUVAdapterFactory;
        }

        /// <inheritdoc />
        public IBoundingBoxUV GetViewBoxForDocumentAndViewable(string documentUrn, string viewableId)
        {
            return _boundingBoxUVAdapterFactory.Create(0, 0, 296.9683333333333, 209.97333333333333);
        }
    }
}
