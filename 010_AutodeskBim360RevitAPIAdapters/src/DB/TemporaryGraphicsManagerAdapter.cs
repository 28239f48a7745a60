/*
 * Wraps Revit's TemporaryGraphicsManager as ITemporaryGraphicsManager. AddControl unwraps the
 * control data and owner view id and returns Revit's integer index. RemoveControl and
 * UpdateControl take that same index to act on the control later.
 */
using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class TemporaryGraphicsManagerAdapter : RevitAdapter<TemporaryGraphicsManager>, ITemporaryGraphicsManager
    {
        public TemporaryGraphicsManagerAdapter(TemporaryGraphicsManager instance) : base(instance)
        {
        }

        public int AddControl(IInCanvasControlData data, IElementId ownerViewId)
        {
            return Instance.AddControl(data.ToRevit<InCanvasControlData>(), ownerViewId.ToRevit<ElementId>());
        }

        public void RemoveControl(int index)
        {
            Instance.RemoveControl(index);
        }

        public void UpdateControl(int index, IInCanvasControlData data)
        {
            Instance.UpdateControl(index, data.ToRevit<InCanvasControlData>());
        }
    }
}
