/*
 * Wraps the data Revit passes to a temporary graphics click, exposing the document as a new
 * DocumentAdapter on each read and the graphic's index unchanged.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using IRevitTemporaryGraphicsCommandData = Autodesk.Revit.UI.TemporaryGraphicsCommandData;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

namespace Autodesk.Bim360.RevitAPIUI.Adapters.Impl;

[ExcludeFromCodeCoverage]
public class TemporaryGraphicsCommandDataAdapter :RevitAdapter<IRevitTemporaryGraphicsCommandData>, ITemporaryGraphicsCommandData
{
    public TemporaryGraphicsCommandDataAdapter(IRevitTemporaryGraphicsCommandData instance):base(instance)
    {
        
    }

    #region ITemporaryGraphicsCommandData Members

    public IDocument? Document
    {
        get { return new DocumentAdapter(Instance.Document); }
    }

    public int Index
    {
        get { return Instance.Index; }
    }

    #endregion
}
