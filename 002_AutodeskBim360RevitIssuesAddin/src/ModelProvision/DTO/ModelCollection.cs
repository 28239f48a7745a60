using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Bim360.Revit.Issues.Addin.ModelProvision.DTO
{
    /// <summary>
    /// A model as the page sees it: an id, a name and its known properties (see <see cref="KnownModelProperties"/>).
    /// </summary>
    public class Model
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public IList<ModelProperty> Properties { get; set; } = new List<ModelProperty>();
    }

    /// <summary>
    /// The models sent to the page, or the error that stopped them from loading.
    /// </summary>
    public class ModelCollection
    {
        public IList<Model> Models { get; set; } = new List<Model>();
        public ModelError Error { get; set; }
    }

    public class RelatedModelDto : ModelDto
    {
        public RelatedModelDto() { }

        public RelatedModelDto(RelatedModelProps relatedModelProps) : base(relatedModelProps)
        {
            IsSelected = relatedModelProps.IsSelected;
        }

        public bool IsSelected { get; set; }
    }

    public static class ModelPropsConverter
    {
        /// <summary>
        /// Converts model props to the page's <see cref="Model"/>; without a <paramref name="modelSource"/>
        /// the source follows the props' <see cref="ModelType"/>.
        /// </summary>
        public static Model ConvertToModel(IssueModelProps props, ModelSource? modelSource)
        {
            var source = modelSource ?? (props.ModelType == ModelType.DesktopConnector ? ModelSource.DesktopConnector : ModelSource.LocalFile);
            var versionNumber = props.VersionNumber;
            if (string.IsNullOrEmpty(versionNumber) && !string.IsNullOrEmpty(props.VersionId))
            {
                versionNumber = props.VersionId.Split('=').Last();
            }

            var properties = new Dictionary<string, string>
            {
                [KnownModelProperties.DisplayName] = props.FileName,
                [KnownModelProperties.ForgeHubId] = props.PermanentId?.AccountId,
                [KnownModelProperties.ForgeProjectId] = props.PermanentId?.ProjectId,
                [KnownModelProperties.ForgeItemId] = props.PermanentId?.ModelUrn,
                [KnownModelProperties.ForgeVersionNumber] = versionNumber,
                [KnownModelProperties.ForgeVersionId] = props.VersionId,
                [KnownModelProperties.ModelSource] = source.ToString(),
            };

            return new Model
            {
                Id = props.PermanentId?.ModelUrn,
                Name = props.FileName,
                Properties = properties.Select(p => new ModelProperty { Name = p.Key, Value = p.Value }).ToList(),
            };
        }
    }
}
