using Autodesk.Revit.DB;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class ElementAdapter<T> : RevitAdapter<T>, IElement where T: Element
    {
        public ElementAdapter(T instance) : base(instance)
        {
        }

        /// <summary>
        /// Unique identifier in the Revit session.
        /// </summary>
        public IElementId Id => new ElementIdAdapter(Instance.Id);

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
            var boundingBox = Instance.get_BoundingBox(view.ToRevit<View>());
            return boundingBox == null ? null : new BoundingBoxXYZAdapter(boundingBox);
        }
    }
}
