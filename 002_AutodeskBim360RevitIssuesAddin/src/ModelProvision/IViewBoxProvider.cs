/*
 * Looks up a UV bounding box for a document URN and viewable id.
 */
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;

public interface IViewBoxProvider
{
    IBoundingBoxUV GetViewBoxForDocumentAndViewable(string documentUrn, string viewableId);
}
