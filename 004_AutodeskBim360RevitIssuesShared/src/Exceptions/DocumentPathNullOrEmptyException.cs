using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Exceptions
{
    /// <summary>
    /// An exception that represents the fact that the document has no path yet (it was never saved).
    /// </summary>
    [Serializable]
    public class DocumentPathNullOrEmptyException : Exception
    {
        private const string DefaultMessage = "The document has no path; it has not been saved.";

        public DocumentPathNullOrEmptyException() : base(DefaultMessage)
        {
        }

        public DocumentPathNullOrEmptyException(string message) : base(message)
        {
        }
    }
}
