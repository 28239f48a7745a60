namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.TogglePushpins
{
    /// <summary>
    /// A request for hiding/showing the <see cref="PushPins.IPushPin"/>s.
    /// </summary>
    public class TogglePushPinsRequest : IRequest
    {
        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="PushPins.IPushPin"/> are visible.
        /// </summary>
        public bool Visible { get; set; }
        
        /// <inheritdoc />
        public bool IsBatchable => false;
    }
}
