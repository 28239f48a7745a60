/*
 * Holds what GetModelPropsLoadInfo produces for later loading: whether the model is in the cloud,
 * its PermanentId and its local path.
 */
namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision
{
    public class ModelPropsLoadInfo
    {
        public ModelPropsLoadInfo(bool isInCloud, PermanentId permanentId, string pathName)
        {
            IsInCloud = isInCloud;
            PermanentId = permanentId;
            PathName = pathName;
        }

        public bool IsInCloud { get; }

        public PermanentId PermanentId { get; }

        public string PathName { get; }
    }
}
