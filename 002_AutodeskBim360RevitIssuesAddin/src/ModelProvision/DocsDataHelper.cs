/*
 * Unpacks an IssueModelProps into the project GUID, model urn, version urn, version number and
 * file path used for docs requests.
 */
using System;
using System.Globalization;
using Autodesk.Bim360.Revit.Issues.Shared.Extensions;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public static class DocsDataHelper
    {
        public static (Guid projectId, string modelUrn, string versionUrn, int versionNumber, string filePath) GetDocsData(IssueModelProps modelProps)
        {
            modelProps.IsNotNull(nameof(modelProps));

            // The version number is the text after the last '=', so "x=7" gives 7. A VersionId
            // without '=' is parsed whole, and an empty one leaves no parts, so indexing throws.
            var versionIdComponents = modelProps.VersionId.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

            return (
                Guid.Parse(modelProps.PermanentId.ProjectId.StripForgePrefix()),
                modelProps.PermanentId.ModelUrn,
                modelProps.VersionId,
                int.Parse(versionIdComponents[versionIdComponents.Length - 1], CultureInfo.InvariantCulture),
                modelProps.FilePath);
        }
    }
}
