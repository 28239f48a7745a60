/*
 * Wraps a document's temporary graphics manager. In-canvas controls are added, updated and removed
 * through the integer index that AddControl returns. Every control data argument is unwrapped to
 * its Revit object before the call is forwarded.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB;
using Autodesk.Extensions;
using RevitDB = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    [ExcludeFromCodeCoverage]
    public class TemporaryGraphicsManagerAdapter : RevitAdapter<Autodesk.Revit.DB.TemporaryGraphicsManager>, ITemporaryGraphicsManager
    {
        public TemporaryGraphicsManagerAdapter(RevitDB.TemporaryGraphicsManager instance) : base(instance)
        {
        }

        /// <summary>
        /// Both arguments are null-checked and unwrapped. The returned index is the handle to pass
        /// later to UpdateControl and RemoveControl.
        /// </summary>
        public int AddControl(IInCanvasControlData data, IElementId ownerViewId)
        {
            Check.IsNotNull(data, nameof(data));
            Check.IsNotNull(ownerViewId, nameof(ownerViewId));
            return Instance.AddControl(data.ToRevit<RevitDB.InCanvasControlData>(), ownerViewId.ToRevit<RevitDB.ElementId>());
        }

        /// <summary>
        /// The index is passed on as given, and Revit decides what happens for an index it does not
        /// know.
        /// </summary>
        public void RemoveControl(int index)
        {
            Instance.RemoveControl(index);
        }

        public void UpdateControl(int index, IInCanvasControlData data)
        {
            Check.IsNotNull(data, nameof(data));
            Instance.UpdateControl(index, data.ToRevit<RevitDB.InCanvasControlData>());
        }
    }
}
