/*
 * Plain settable holder for a coordination space's name, model set id, model folder path and
 * folder urn.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class RelatedCoordinationSpace
    {
        public string Name { get; set; }

        public string ModelSetId { get; set; }

        public string ModelFolderPath { get; set; }

        public string FolderUrn { get; set; }
    }
}
