/*
 * Data shapes for associated models, plus a result wrapper that carries either a list of models or
 * an error message.
 */
using System.Collections.Generic;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO
{
    public class AssociatedModelDto
    {
        public string DisplayName { get; set; }
        public string FolderPath { get; set; }
        public string RelativePath { get; set; }
        public string WorkspacePath { get; set; }
        public bool IsFolder { get; set; }
        public string AccountId { get; set; }
        public string ProjectId { get; set; }
        public string ItemId { get; set; }
        public string Region { get; set; }
        public string Error { get; set; }
    }

    /// <summary>
    /// Each constructor sets only one property and leaves the other null, so a caller can tell
    /// success from failure by which one is set.
    /// </summary>
    public class AssociatedModelResultsDto
    {
        public AssociatedModelResultsDto(IEnumerable<AssociatedModelDto> associatedModels)
        {
            AssociatedModels = associatedModels;
        }

        public AssociatedModelResultsDto(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public IEnumerable<AssociatedModelDto> AssociatedModels { get; }
        public string ErrorMessage { get; }
    }
}
