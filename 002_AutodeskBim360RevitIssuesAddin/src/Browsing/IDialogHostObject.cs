using System;
using Autodesk.Extensions;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Indicates that the class is a valid host object in the context of a web dialog window in the Add-In.
    /// </summary>
    public interface IDialogHostObject
    {
        /// <summary>
        /// Gets Dialog identifier.
        /// </summary>
        Guid Id { get; }
    }
}
