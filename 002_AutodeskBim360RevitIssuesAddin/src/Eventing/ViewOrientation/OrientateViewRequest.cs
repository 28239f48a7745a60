using System;
using Autodesk.Bim360.Revit.Issues.Addin.PushPins;
using Autodesk.Bim360.RevitAPI.Adapters.DB;

namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ViewOrientation
{
    /// <summary>
    /// A request for orientating a view around a <see cref="IPushPin"/>.
    /// </summary>
    public class OrientateViewRequest : BaseRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrientateViewRequest"/> class.
        /// </summary>
        /// <param name="pushPin">The pushpin to orientate around.</param>
        /// <param name="view">The view to orientate.</param>
        /// <exception cref="ArgumentNullException">If the pushpin or view is null.</exception>
        public OrientateViewRequest(IPushPin pushPin, IView view) : base(true)
        {
            PushPin = pushPin ?? throw new ArgumentNullException(nameof(pushPin), "There must be a pushpin around which to orientate");
            View = view ?? throw new ArgumentNullException(nameof(view), "There must be a view in which to orientate");
        }

        /// <summary>
        /// Gets the <see cref="IPushPin"/> to use to orientate the <see cref="IView"/>. 
        /// </summary>
        public IPushPin PushPin { get; }

        /// <summary>
        /// Gets the <see cref="IView"/>.
        /// </summary>
        public IView View { get; }
    }
}
