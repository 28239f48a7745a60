using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO;
namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    /// <summary>
    /// Represents the initial ViewOnline state that will be passed to the FORGE JavaScript ViewOnline UI.
    /// </summary>
    public class ViewOnlineInitialState
    {
        /// <summary>
        /// Sets the flag that indicates if the user has access to MC.
        /// </summary>
        public bool UserHasMcAccess { get; set; }
        /// <summary>
        /// Sets the flag that indicates if the project is an ACC project.
        /// </summary>
        public bool IsAccProject { get; set; }
    }
}
