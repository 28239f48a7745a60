namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing
{
    /// <summary>
    /// Base implementation shared by all request.
    /// </summary>
    public class BaseRequest : IRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseRequest"/> class.
        /// </summary>
        /// <param name="isBatchable">Flag representing whether a request should be executed in sequence with similar requests.</param>
        protected BaseRequest(bool isBatchable)
        {
            IsBatchable = isBatchable;
        }

        /// <inheritdoc/>
        public bool IsBatchable { get; }
    }
}
