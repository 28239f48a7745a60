using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    public class InCanvasControlDataAdapter : RevitAdapter<InCanvasControlData>, IInCanvasControlData
    {
        public InCanvasControlDataAdapter(InCanvasControlData instance) : base(instance)
        {
        }

        public string ImagePath => Instance.ImagePath;

        // store arnd to maintain idempotent API funcs in term of type
        private IXYZ _position;
        public IXYZ Position
        {
            get
            {
                // pay the creation cost only as needed, 
                // then we dont need to create at each 
                // consecutive call or subsequent use
                if (_position == null)
                {
                    _position = new XYZAdapter(Instance.Position);
                }
                return _position;
            }
            set { Instance.Position = value.ToRevit<XYZ>(); _position = null; }
        }
    }
}
