namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.RemovePushPin
{
    /// <summary>
    /// A request for removing a <see cref="IPushPin"/>.
    /// </summary>
    public class RemovePushPinRequest : BaseRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RemovePushPinRequest"/> class.
        /// </summary>
        /// <param name="identifier">The id of the <see cref="IPushPin"/>.</param>
        public RemovePushPinRequest(string identifier) : base(false)
        {
            Identifier = identifier;
        }

        /// <summary>
        /// Gets the id of the <see cref="IPushPin"/>.
        /// </summary>
        public string Identifier { get; }
    }
}
