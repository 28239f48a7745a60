/*
 * Manages in-canvas controls by integer index: AddControl returns the index that UpdateControl and
 * RemoveControl later take.
 */
using Revit = Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public interface ITemporaryGraphicsManager
    {  
        int AddControl(IInCanvasControlData data, IElementId ownerElementId);
        void RemoveControl(int index);        
        void UpdateControl(int index, IInCanvasControlData data);
    }
}
