/*
 * Data carrier with the Revit project's account and project IDs, its file path, name and parent
 * ID, and a list of selectable model folders.
 */
using Autodesk.Bim360.Revit.Issues.Addin.ModelProvision;
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Addin.Browsing
{
    public class GetCurrentProjectParamsDto
    {
        public string accountId { get; set; }
        public string projectId { get; set; }
        public string filePath { get; set; }
        public string fileName { get; set; }
        public string parentId { get; set; }
        public IList<SelectModelFolder> folders { get; set; }
    }
}
