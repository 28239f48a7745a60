namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.SelectPushPin
{
    /// <summary>
    /// A request for selecting a <see cref="IPushPin"/>.
    /// </summary>
    public class SelectPushPinRequest : BaseRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectPushPinRequest"/> class.
        /// </summary>
        /// <param name="identifier">The id of the <see cref="IPushPin"/>.</param>
        public SelectPushPinRequest(string identifier) : base(true)
        {
            Identifier = identifier;
        }

        /// <summary>
        /// Gets the id of the <see cref="IPushPin"/>.
        /// </summary>
        public string Identifier { get; }
    }
}
