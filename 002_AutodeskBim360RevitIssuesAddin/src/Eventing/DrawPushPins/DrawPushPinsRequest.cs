namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.DrawPushPins
{
    /// <summary>
    /// A request for redrawing the <see cref="IPushPin"/>s.
    /// </summary>
    public class DrawPushPinsRequest : BaseRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DrawPushPinsRequest"/> class.
        /// </summary>
        public DrawPushPinsRequest() : base(true)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="IPushPin"/>s should be hidden.
        /// </summary>
        public bool HidePushPins { get; set; }
    }
}
