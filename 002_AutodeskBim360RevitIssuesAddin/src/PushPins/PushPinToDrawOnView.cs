namespace Autodesk.Bim360.Revit.Issues.Addin.PushPins
{
    using Autodesk.Bim360.RevitAPI.Adapters.DB;

    /// <summary>
    /// Data that can be used when drawing an <see cref="IPushPin"/> on a <see cref="IView"/>
    /// </summary>
    public class PushPinToDrawOnView
    {
        /// <summary>
        /// The <see cref="IPushPin"/>'s position on the current <see cref="IView"/> <see cref="IView.Origin"/>
        /// </summary>
        public IXYZ PositionOnView { get;  }

        /// <summary>
        /// Gets the push pin.
        /// </summary>
        /// <value>
        /// The push pin.
        /// </value>
        public IPushPin PushPin { get; }

        /// <summary>
        /// Gets a value indicating whether this push pin was calculated from accurate values.
        /// On 2D views, U and V are only approximates of the true X and Y coordinates on the view.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this push pin has been calculated using accurate values; otherwise, <c>false</c>.
        /// </value>
        public bool IsAccurate { get;  }

        /// <summary>
        /// Initializes a new instance of the <see cref="PushPinToDrawOnView" /> class.
        /// </summary>
        /// <param name="pushPin">The push pin.</param>
        /// <param name="positionOnView">The position on view.</param>
        /// <param name="isAccurate">if set to <c>true</c> [is accurate].</param>
        public PushPinToDrawOnView(IPushPin pushPin, IXYZ positionOnView, bool isAccurate = true)
        {
            PushPin = pushPin;
            PositionOnView = positionOnView;
            IsAccurate = isAccurate;
        }
    }
}
