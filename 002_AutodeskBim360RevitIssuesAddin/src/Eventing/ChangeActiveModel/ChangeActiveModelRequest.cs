using Autodesk.Bim360.RevitAPI.Adapters.DB;
namespace Autodesk.Bim360.Revit.Issues.Addin.Eventing.ChangeActiveModel
{
    /// <summary>
    /// Signals to <see cref="ChangeActiveModelHandler"/> that the end user has changed the seleted back end file model entity to use.
    /// </summary>
    public class ChangeActiveModelRequest : BaseRequest
    {
        /// <summary>
        /// Gets the active document.
        /// </summary>
        public IDocument Document { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeActiveModelRequest"/> class.
        /// </summary>
        /// <param name="document">The active document.</param>
        public ChangeActiveModelRequest(IDocument document) : base(true)
        {
            Document = document;
        }
    }
}
