using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ViewAdapterBase<T> : RevitAdapter<T>, IView where T : View
    {
        private readonly AdapterCache<Document, IDocument> _documentAdapterCache;

        public ViewAdapterBase(T instance) : base(instance)
        {
            _documentAdapterCache = new AdapterCache<Document, IDocument>(d => new DocumentAdapter(d));
        }

        public IDocument Document => _documentAdapterCache.GetOrAdd(Instance.Document);

        /// <summary>
        /// Unique identifier in the Revit session.
        /// </summary>
        public IElementId Id => new ElementIdAdapter(Instance.Id);

        /// <summary>
        /// Unit vector (x- coordinate) normal to the direction audience would be viewing the scene if they were standing inside of the scene.  
        /// <para>This is the direction a viewer will see in the +x direction on their screen.</para>
        /// </summary>
        public IXYZ RightDirection => new XYZAdapter(Instance.RightDirection);

        /// <summary>
        /// Unit vector (z- coordinate) in the direction the viewer is looking.  For example, for a 3D camera view
        /// this is a vector pointing from the camera into the viewed scene.
        /// </summary>
        public IXYZ ViewDirection => new XYZAdapter(Instance.ViewDirection);

        public bool IsValidObject => Instance.IsValidObject;

        /// <summary>
        /// Retrieves the outline of this element in the designated view. If the view is null, the bounding box is in model coordinate system; otherwise, it is in view coordinate system.
        /// </summary>
        /// <param name="view">The view in which the bounding box is valid. If null, the bounding box is valid in the model.</param>
        /// <returns>The bounding volume of the element.</returns>
        public IBoundingBoxXYZ get_BoundingBox(IView view)
        {
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }
            return new BoundingBoxXYZAdapter(Instance.get_BoundingBox(view.ToRevit<View>()));
        }

        public IBoundingBoxXYZ get_BoundingBox()
        {
            return new BoundingBoxXYZAdapter(Instance.get_BoundingBox(ToRevit()));
        }

        /// <summary>
        /// Name of the view.
        /// </summary>
        public string Name => Instance.Name;

        /// <summary>
        /// True when the view is 3D.
        /// </summary>
        public bool Is3D => Instance is View3D;
    }
}
