/*
 * Turns parsed JSON:API documents into typed response objects for hubs, projects, folders, items,
 * versions, links, references, downloads and permissions. A lazily built singleton keeps a table
 * keyed by each response's runtime type, and Map runs the matching routine. That routine stores
 * the source document on the response and fills typed entities from Resources and, for some
 * responses, Included. Entity converters deserialize resource attributes with one shared
 * serializer setup, then copy the id and the extension's schema type, version and URI, choosing a
 * BIM 360 subclass when the schema type contains the BIM 360 marker. Later passes attach included
 * versions to items as tip versions, resolve reference endpoints by id, and parse paging links
 * into page number and limit.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Json.Resolvers;
using Autodesk.Forge.Dm.Client.Entities.Bim360;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Forge.Dm.Client.Entities.Responses;
using Autodesk.Http;
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Version = Autodesk.Forge.Dm.Client.Entities.Generic.Version;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Forge.Dm.Client.Internal
{
  /// <summary>
  /// Holds no per-call state, so one instance serves every caller; each mapping routine is static
  /// and works only on its arguments.
  /// </summary>
  internal class ForgeDmMapper
  {
    /// <summary>
    /// Registry from concrete response type to its mapping routine. It is filled once in the
    /// constructor and only read afterwards. Lookup uses the exact runtime type, so a subclass of a
    /// registered response is not found.
    /// </summary>
    private readonly Dictionary<Type, Action<ApiDocument, JsonApiResponse>> _documentMappers;

    /// <summary>
    /// Shared by every deserialization in this class: ConvertEntity, ConvertReferenceContents and
    /// ConvertReferenceListEntity. It is initialised from a static helper, so it exists before any
    /// mapping runs.
    /// </summary>
    private static readonly JsonSerializerSettings SerialiserSettings =
      CreateJsonSerializerSettings(new CamelCaseNamingStrategy());

    /// <summary>
    /// Nesting limit passed to the serializer settings. Newtonsoft raises a reader exception when a
    /// document is nested more than 32 levels deep.
    /// </summary>
    private const int DefaultMaxDepth = 32;

    // singleton
    private static readonly Lazy<ForgeDmMapper> _mapper = new Lazy<ForgeDmMapper>(() => new ForgeDmMapper());
    /// <summary>
    /// Lazy&lt;T&gt; with the default thread-safety mode runs the private constructor at most once,
    /// even when the first calls come from several threads.
    /// </summary>
    public static ForgeDmMapper Instance => _mapper.Value;
    /// <summary>
    /// Each lambda casts the untyped destination to its concrete type. The cast cannot fail,
    /// because Map only picks the lambda whose key equals destination.GetType().
    /// </summary>
    private ForgeDmMapper() {
      _documentMappers = new Dictionary<Type, Action<ApiDocument, JsonApiResponse>> {
        { typeof(GetHubsResponse), (src, dest) => MapToGetHubsResponse(src, (GetHubsResponse)dest) },
        { typeof(GetHubResponse), (src, dest) => MapToGetHubResponse(src, (GetHubResponse)dest) },
        { typeof(GetProjectsResponse), (src, dest) => MapToGetProjectsResponse(src, (GetProjectsResponse)dest) },
        { typeof(GetProjectResponse), (src, dest) => MapToGetProjectResponse(src, (GetProjectResponse)dest) },
        { typeof(GetFoldersResponse), (src, dest) => MapToGetFoldersResponse(src, (GetFoldersResponse)dest) },
        { typeof(GetFolderResponse), (src, dest) => MapToGetFolderResponse(src, (GetFolderResponse)dest) },
        { typeof(GetFolderContentsResponse), (src, dest) => MapToGetFolderContentsResponse(src, (GetFolderContentsResponse)dest) },
        { typeof(CreateFolderResponse), (src, dest) => MapToCreateFolderResponse(src, (CreateFolderResponse)dest) },
        { typeof(PatchFolderResponse), (src, dest) => MapToPatchFolderResponse(src, (PatchFolderResponse)dest) },
        { typeof(CreateItemResponse), (src, dest) => MapToCreateItemResponse(src, (CreateItemResponse)dest) },
        { typeof(PatchItemResponse), (src, dest) => MapToPatchItemResponse(src, (PatchItemResponse)dest) },
        { typeof(ListItemsResponse), (src, dest) => MapToListItemsResponse(src, (ListItemsResponse) dest) },
        { typeof(GetItemResponse), (src, dest) => MapToGetItemResponse(src, (GetItemResponse)dest) },
        { typeof(CreateStorageResponse), (src, dest) => MapToCreateStorageResponse(src, (CreateStorageResponse)dest) },
        { typeof(GetLinksResponse), (src, dest) => MapToGetLinksResponse(src, (GetLinksResponse)dest) },
        { typeof(GetRefsResponse), (src, dest) => MapToGetRefsResponse(src, (GetRefsResponse)dest) },
        { typeof(GetRefsEntitiesResponse), (src, dest) => MapToGetRefsEntitiesResponse(src, (GetRefsEntitiesResponse)dest) },
        { typeof(CreateVersionResponse), (src, dest) => MapToCreateVersionResponse(src, (CreateVersionResponse)dest) },
        { typeof(PatchVersionResponse), (src, dest) => MapToPatchVersionResponse(src, (PatchVersionResponse)dest) },
        { typeof(GetVersionsResponse), (src, dest) => MapToGetVersionsResponse(src, (GetVersionsResponse)dest) },
        { typeof(GetVersionResponse), (src, dest) => MapToGetVersionResponse(src, (GetVersionResponse)dest) },
        { typeof(PatchVersionLinkResponse), (src, dest) => MapToPatchVersionLinkResponse(src, (PatchVersionLinkResponse)dest) },
        { typeof(GetVersionDownloadFormatsResponse), (src, dest) => MapToGetVersionDownloadFormatsResponse(src, (GetVersionDownloadFormatsResponse)dest) },
        { typeof(CreateDownloadJobResponse), (src, dest) => MapToCreateDownloadJobResponse(src, (CreateDownloadJobResponse)dest) },
        { typeof(GetJobResponse), (src, dest) => MapToGetJobResponse(src, (GetJobResponse)dest) },
        { typeof(GetDownloadResponse), (src, dest) => MapToGetDownloadResponse(src, (GetDownloadResponse)dest) },
        { typeof(CheckPermissionsResponse), (src, dest) => MapToCheckPermissionsResponse(src, (CheckPermissionsResponse)dest) },
        { typeof(ListRefsResponse), (src, dest) => MapToListRefsResponse(src, (ListRefsResponse)dest) }
      };
    }

    /// <summary>
    /// Entry point for every response type. The caller creates an empty response of the wanted type
    /// and passes it in, and it is filled in place.
    /// </summary>
    public void Map(ApiDocument source, JsonApiResponse destination)
    {
      if (source == null) throw new ArgumentNullException(nameof(source));
      if (destination == null) throw new ArgumentNullException(nameof(destination));

      // Matches on the exact runtime type, not on assignability, so every new response class needs
      // its own entry in the constructor.
      if (_documentMappers.TryGetValue(destination.GetType(), out var mapper))
      {
        mapper(source, destination);
        return;
      }

      // Reached only when no entry exists for the destination type; the exception message names
      // that type.
      throw new InvalidOperationException("No mapping registered for ApiDocument -> " + destination.GetType().Name);
    }

    private static void MapToGetHubsResponse(ApiDocument source, GetHubsResponse dest)
    {
      // When Resources is null, Hubs stays null rather than becoming an empty array; the same
      // holds for the other list mappings that use ?.Select.
      dest.Hubs = source.Resources?.Select(ConvertHub).ToArray();
      dest.Document = source;
    }

    private static void MapToGetHubResponse(ApiDocument source, GetHubResponse dest)
    {
      // Single throws unless the document holds exactly one resource. Every single-entity mapping
      // below relies on that shape.
      dest.Hub = ConvertHub(source.Resources.Single());
      dest.Document = source;
    }

    private static void MapToGetFolderResponse(ApiDocument source, GetFolderResponse dest)
    {
      dest.Folder = ConvertFolder(source.Resources.Single());
      dest.Document = source;
    }

    private static void MapToGetFoldersResponse(ApiDocument source, GetFoldersResponse dest)
    {
      dest.Folders = source.Resources?.Select(ConvertFolder).ToArray();
      dest.Document = source;
    }

    private static void MapToGetProjectsResponse(ApiDocument source, GetProjectsResponse dest)
    {
      dest.Projects = source.Resources?.Select(ConvertProject).ToArray();
      dest.Document = source;
      // Each call returns null when the named link is missing or carries no usable page
      // parameters, so any of the four may be null independently.
      dest.NextPage = GetPageParams(source, "next");
      dest.PreviousPage = GetPageParams(source, "prev");
      dest.FirstPage = GetPageParams(source, "first");
      dest.LastPage = GetPageParams(source, "last");
    }

    private static void MapToGetProjectResponse(ApiDocument source, GetProjectResponse dest)
    {
      dest.Project = ConvertProject(source.Resources.Single());
      dest.Document = source;
    }

    private static void MapToGetItemResponse(ApiDocument source, GetItemResponse dest)
    {
      dest.Item = ConvertItem(source.Resources.Single());
      dest.Document = source;
      // Must run after Item is assigned, because it reads response.Item.Id to find the matching
      // included version.
      MapGetItemTipVersion(source, dest);
    }

    private static void MapToCreateStorageResponse(ApiDocument source, CreateStorageResponse dest)
    {
      dest.Document = source;
      // Storage creation reads only the identifier's id; attributes and the schema extension are
      // not parsed.
      dest.Id = ((ApiResourceIdentifier)source.Resources.Single()).Id;
    }

    private static void MapToGetFolderContentsResponse(ApiDocument source, GetFolderContentsResponse dest)
    {
      dest.Document = source;
      // Items and folders are told apart by their JSON:API type; any other type gives an entry
      // marked Unknown.
      dest.FolderContents = source.Resources?.Select(ConvertFolderContents).ToArray();
      dest.NextPage = GetPageParams(source, "next");
      dest.PreviousPage = GetPageParams(source, "prev");
      // Runs after FolderContents is set. It reads dest.FolderItems and requires Included to be
      // non-null, since it calls Where on it.
      MapFolderContentsIncluded(source, dest);
    }

    private static void MapToGetLinksResponse(ApiDocument source, GetLinksResponse dest)
    {
      dest.Document = source;
      dest.Links = source.Resources?.Select(ConvertLinkContents).ToArray();
    }

    private static void MapToGetRefsResponse(ApiDocument source, GetRefsResponse dest)
    {
      dest.Document = source;
      dest.References = source.Resources?.Select(ConvertReferenceContents).ToArray();

      // Included entries become the entities that references point at. A missing Included leaves
      // ReferenceEntities null.
      dest.ReferenceEntities = source.Included?.Select(ConvertReferenceEntity).ToArray();

      // Tip versions are attached before references are linked. Items reached through
      // References.From/To then already carry their tip version.
      MapRefEntitiesTipVersions(dest);
      MapRefEntitiesToReferences(dest);
    }

    private static void MapToGetRefsEntitiesResponse(ApiDocument source, GetRefsEntitiesResponse dest)
    {
      dest.Document = source;
      // Here the primary resources are the entities themselves, not relationship records, so they
      // go through ConvertReferenceEntity.
      dest.References = source.Resources?.Select(ConvertReferenceEntity).ToArray();

      MapRefsTipVersions(dest);
    }

    private static void MapToGetVersionResponse(ApiDocument source, GetVersionResponse dest)
    {
      dest.Document = source;
      dest.Version = ConvertVersion(source.Resources.Single());
    }

    private static void MapToGetVersionsResponse(ApiDocument source, GetVersionsResponse dest)
    {
      dest.Document = source;
      dest.Versions = source.Resources?.Select(ConvertVersion).ToArray();
      dest.NextPage = GetPageParams(source, "next");
      dest.PreviousPage = GetPageParams(source, "prev");
    }

    private static void MapToGetVersionDownloadFormatsResponse(ApiDocument source, GetVersionDownloadFormatsResponse dest)
    {
      dest.Document = source;

      // Formats come from the single resource's "formats" attribute; see MapFormatsFromDocument
      // for the empty and null cases.
      MapFormatsFromDocument(source, dest);
    }

    private static void MapToCreateDownloadJobResponse(ApiDocument source, CreateDownloadJobResponse dest)
    {
      dest.Document = source;
      dest.Download = ConvertDownloadJob(source.Resources.Single());
    }

    private static void MapToGetJobResponse(ApiDocument source, GetJobResponse dest)
    {
      dest.Document = source;
      dest.Job = ConvertDownloadJob(source.Resources.Single());
    }

    private static void MapToGetDownloadResponse(ApiDocument source, GetDownloadResponse dest)
    {
      dest.Document = source;
      dest.DownloadInfo = ConvertDownload(source.Resources.Single());
    }

    private static void MapToCreateFolderResponse(ApiDocument source, CreateFolderResponse dest)
    {
      dest.Document = source;
      dest.Folder = ConvertFolder(source.Resources.Single());
    }

    private static void MapToPatchFolderResponse(ApiDocument source, PatchFolderResponse dest)
    {
      dest.Document = source;
      dest.Folder = ConvertFolder(source.Resources.Single());
    }

    private static void MapToCreateItemResponse(ApiDocument source, CreateItemResponse dest)
    {
      dest.Document = source;
      dest.Item = ConvertItem(source.Resources.Single());
      // Included must hold exactly one resource. It is converted as a version, so it must carry an
      // "item" relationship, and it becomes the new item's tip version.
      dest.Item.TipVersion = ConvertVersion(source.Included.Single());
    }

    private static void MapToPatchItemResponse(ApiDocument source, PatchItemResponse dest)
    {
      dest.Document = source;
      dest.Item = ConvertItem(source.Resources.Single());
      dest.Item.TipVersion = ConvertVersion(source.Included.Single());
    }

    private static void MapToCreateVersionResponse(ApiDocument source, CreateVersionResponse dest)
    {
      dest.Document = source;
      dest.Version = ConvertVersion(source.Resources.Single());
    }

    private static void MapToPatchVersionResponse(ApiDocument source, PatchVersionResponse dest)
    {
      dest.Document = source;
      dest.Version = ConvertVersion(source.Resources.Single());
    }

    private static void MapToPatchVersionLinkResponse(ApiDocument source, PatchVersionLinkResponse dest)
    {
      dest.Document = source;
      dest.Link = ConvertLinkContents(source.Resources.Single());
    }

    private static void MapToCheckPermissionsResponse(ApiDocument source, CheckPermissionsResponse dest)
    {
      dest.Document = source;
      dest.PermissionsMap = ConvertPermissions(source.Resources.Single());
    }

    private static void MapToListRefsResponse(ApiDocument source, ListRefsResponse dest)
    {
      dest.Document = source;
      // Reference identifiers sit under the single resource's "resources" relationship, not in the
      // document's top-level data.
      dest.References = GetResourceIdentifierFromDocument(source).Select(ConvertReferenceListEntity).ToArray();

      // Runs after References is assigned, because it resolves each reference's From/To against
      // the included entities.
      ProcessListRefsIncludes(source, dest);
    }

    private static void MapToListItemsResponse(ApiDocument source, ListItemsResponse dest)
    {
      dest.Document = source;
      // Each identifier's metadata object is itself a full resource. ConvertItemFromJObject
      // re-reads it as one before converting it to an Item.
      dest.Items = GetMetadataFromDocument(source).Select(ConvertItemFromJObject).ToArray();

      ProcessListItemsIncludes(source, dest);
    }

    /// <summary>
    /// Shared conversion for attribute-based entities. It needs Attributes to contain the extension
    /// object with type, version and schema href. A missing schema entry throws
    /// NullReferenceException, and a non-absolute href throws UriFormatException. chooseType
    /// receives the schema type, so a caller can return a subclass of T.
    /// </summary>
    private static T ConvertEntity<T>(ApiResource source, Func<ApiResource, string, Type> chooseType)
      where T : ForgeEntity
    {
      var attributes = source.Attributes[Constants.ExtensionKey];

      var schemaType = attributes.Value<string>(Constants.ExtensionTypeKey);
      var schemaVersion = attributes.Value<string>(Constants.ExtensionVersionKey);
      var extensionUriString = attributes[Constants.ExtensionSchemaKey].Value<string>("href");
      // new Uri(string) accepts only absolute URIs, so the schema href must be absolute.
      var extensionUri = new Uri(extensionUriString);

      Type targetType = chooseType(source, schemaType);

      var attributesString = source.Attributes.ToString(Formatting.None);
      // The whole attributes object, extension included, is deserialized into the chosen type. The
      // cast throws InvalidCastException if chooseType returns a type not assignable to T.
      var entity = (T)JsonConvert.DeserializeObject(attributesString, targetType, SerialiserSettings);

      // These are assigned after deserialization, so they override any same-named values that came
      // from the attributes.
      entity.Id = ((ApiResourceIdentifier)source).Id;
      entity.SchemaType = schemaType;
      entity.SchemaVersion = schemaVersion;
      entity.SchemaUri = extensionUri;

      return entity;
    }

    internal static Hub ConvertHub(ApiResource source)
    {
      var result = ConvertEntity<Hub>(source, (_, _) => typeof(Hub));

      // If the schema type does not parse as a HubType, the hub is marked Unknown instead of
      // throwing.
      result.Type = Enum<HubType>.TryParse(result.SchemaType, out var hubType) ? hubType : HubType.Unknown;

      return result;
    }

    internal static Folder ConvertFolder(ApiResource source)
    {
      var result = ConvertEntity<Folder>(source, ChooseFolderType);

      // The parent relationship is optional. When it has data, Single requires exactly one
      // identifier.
      if (source.Relationships.TryGetValue("parent", out var parentRelationship) && parentRelationship.Data != null)
      {
        result.ParentFolderUrn = ForgeDmUrn.FromString(parentRelationship.Data.Single().Id);
      }

      var extensionData = source.GetExtensionData();
      // BIM 360 extras are filled only when the schema type has the BIM 360 marker and extension
      // data exists. The is-check guards against a plain Folder.
      if (IsBim360(result.SchemaType) && extensionData != null)
      {
        if (result is Bim360Folder bim360Folder)
        {
          // Each list falls back to an empty array when its key is absent, so callers never see
          // null here. Key lookup is case-sensitive.
          bim360Folder.Actions = extensionData.TryGetValue("actions", StringComparison.InvariantCulture, out var actions)
            ? actions.Values<string>().ToArray()
            : Array.Empty<string>();
          bim360Folder.AllowedTypes = extensionData.TryGetValue("allowedTypes", StringComparison.InvariantCulture, out var allowedTypes)
            ? allowedTypes.Values<string>().ToArray()
            : Array.Empty<string>();
          bim360Folder.VisibleTypes = extensionData.TryGetValue("visibleTypes", StringComparison.InvariantCulture, out var visibleTypes)
            ? visibleTypes.Values<string>().ToArray()
            : Array.Empty<string>();
          bim360Folder.NamingStandardIds = extensionData.TryGetValue(Constants.NamingStandardIdsKey, StringComparison.InvariantCulture, out var namingStandardIds)
            ? namingStandardIds.Values<string>().ToArray()
            : Array.Empty<string>();
        }
      }

      // WebView is null when the resource has no link under the web-view key; Project, Item and
      // Version use the same rule.
      result.WebView = source.Links.TryGetValue(Constants.WebViewKey, out var webViewLink)
        ? webViewLink.Href
        : null;

      return result;
    }

    /// <summary>
    /// Example: a schema type containing ":autodesk.bim360:" yields Bim360Folder; any other yields
    /// Folder.
    /// </summary>
    private static Type ChooseFolderType(ApiResource _, string schemaType)
    {
      return !IsBim360(schemaType)
        ? typeof(Folder)
        : typeof(Bim360Folder);
    }

    internal static Project ConvertProject(ApiResource source)
    {
      var result = ConvertEntity<Project>(source, ChooseProjectType);

      if (source.Relationships.TryGetValue("rootFolder", out var rootFolderRelationship) && rootFolderRelationship.Data != null)
      {
        result.RootFolderUrn = ForgeDmUrn.FromString(rootFolderRelationship.Data.Single().Id);
      }

      if (source.Relationships.TryGetValue("hub", out var hubRelationship) && hubRelationship.Data != null)
      {
        result.HubId = hubRelationship.Data.Single().Id;
      }

      // An unrecognised schema type becomes ProjectType.Unknown rather than failing.
      result.Type = Enum<ProjectType>.TryParse(result.SchemaType, out var projectType)
        ? projectType
        : ProjectType.Unknown;

      if (IsBim360(result.SchemaType))
      {
        if (result is Bim360Project bim360Project)
        {
          // These fields exist only on Bim360Project, which ChooseProjectType picks for the same
          // BIM 360 test. The is-check keeps this safe if the choice ever differs.
          bim360Project.BimProjectType = ExtractBimProjectType(source);

          if (source.Relationships.TryGetValue("issues", out var issuesContainerRelationship) &&
              issuesContainerRelationship.Data != null)
          {
            bim360Project.IssuesContainerId = issuesContainerRelationship.Data.Single().Id;
          }

          if (source.Relationships.TryGetValue("submittals", out var submittalsContainerRelationship) &&
              submittalsContainerRelationship.Data != null)
          {
            bim360Project.SubmittalsContainerId = submittalsContainerRelationship.Data.Single().Id;
          }
        }
      }

      result.WebView = source.Links.TryGetValue(Constants.WebViewKey, out var webViewLink)
        ? webViewLink.Href
        : null;

      return result;
    }

    private static Type ChooseProjectType(ApiResource _, string schema)
    {
      return !IsBim360(schema)
        ? typeof(Project)
        : typeof(Bim360Project);
    }

    /// <summary>
    /// Returns Unknown when there is no extension data. Otherwise the TryParse result is discarded
    /// and whatever value it wrote to the out variable is returned.
    /// </summary>
    private static BimProjectType ExtractBimProjectType(ApiResource source)
    {
      var extensionData = source.GetExtensionData();
      if (extensionData == null) return BimProjectType.Unknown;
      var projectTypeString = extensionData.Value<string>("projectType");
      _ = Enum<BimProjectType>.TryParse(projectTypeString, out var bimProjectType);
      return bimProjectType;
    }

    internal static Item ConvertItem(ApiResource source)
    {
      var result = ConvertEntity<Item>(source, (_, _) => typeof(Item));

      if (source.Relationships.TryGetValue("parent", out var parentRelationship) &&
          parentRelationship.Data != null)
      {
        result.ParentFolderUrn = ForgeDmUrn.FromString(parentRelationship.Data.Single().Id);
      }

      result.WebView = source.Links.TryGetValue(Constants.WebViewKey, out var webViewLink)
        ? webViewLink.Href
        : null;

      return result;
    }

    /// <summary>
    /// Serializing the JObject and reading it back through JsonApiReader yields a proper
    /// ApiResource. The using block disposes the reader once the item is built.
    /// </summary>
    internal static Item ConvertItemFromJObject(JObject source)
    {
      var sourceString = source.ToString(Formatting.None);
      using (var reader = new JsonApiReader(new JsonTextReader(new StringReader(sourceString))))
      {
        var apiResource = reader.ReadResource();
        return ConvertItem(apiResource);
      }
    }

    internal static Version ConvertVersion(ApiResource source)
    {
      var result = ConvertEntity<Version>(source, ChooseVersionType);

      // The "item" relationship is read without a check. Every version must carry it with exactly
      // one identifier, because tip-version matching keys on ItemUrn.
      result.ItemUrn = ForgeDmUrn.FromString(source.Relationships["item"].Data.Single().Id);

      // The storage URL is read from relationship metadata even when Data is null. The
      // null-conditional chain leaves StorageUrl null if the metadata or its link is absent.
      if (source.Relationships.TryGetValue(Constants.StorageKey, out var storageRelationship))
      {
        if (storageRelationship.Data != null)
        {
          result.StorageId = storageRelationship.Data.Single().Id;
        }
        result.StorageUrl = storageRelationship.Metadata?["link"]
          ?.Value<string>("href");
      }

      if (source.Relationships.TryGetValue("derivatives", out var derivativesRelationship) && derivativesRelationship.Data != null)
      {
        result.DerivativesId = derivativesRelationship.Data.Single().Id;
      }

      if (source.Relationships.TryGetValue("thumbnails", out var thumbnailsRelationship) && thumbnailsRelationship.Data != null)
      {
        result.ThumbnailsId = thumbnailsRelationship.Data.Single().Id;
      }

      // Only Bim360FileVersion gets the extra state fields. A C4R model version is also BIM 360,
      // but it fails the is-check and is skipped.
      if (IsBim360(result.SchemaType))
      {
        if (result is Bim360FileVersion bim360Version)
        {
          ConvertBim360VersionItems(bim360Version, source);
        }
      }

      result.WebView = source.Links.TryGetValue(Constants.WebViewKey, out var webViewLink)
        ? webViewLink.Href
        : null;

      return result;
    }

    /// <summary>
    /// Each state falls back to null when its key is absent. revisionDisplayLabel is read as a
    /// nullable integer rather than a string.
    /// </summary>
    private static void ConvertBim360VersionItems(Bim360FileVersion bim360Version, ApiResource source)
    {
      var extensionData = source.GetExtensionData();
      if (extensionData != null)
      {
        bim360Version.ExtractionState = extensionData.TryGetValue("extractionState", StringComparison.InvariantCulture, out var extractionState)
          ? extractionState.Value<string>()
          : null;
        bim360Version.ProcessState = extensionData.TryGetValue("processState", StringComparison.InvariantCulture, out var processState)
          ? processState.Value<string>()
          : null;
        bim360Version.ReviewState = extensionData.TryGetValue("reviewState", StringComparison.InvariantCulture, out var reviewState)
          ? reviewState.Value<string>()
          : null;
        bim360Version.SplittingState = extensionData.TryGetValue("splittingState", StringComparison.InvariantCulture, out var splittingState)
          ? splittingState.Value<string>()
          : null;
        bim360Version.RevisionDisplayLabel = extensionData.TryGetValue(
          "revisionDisplayLabel", StringComparison.InvariantCulture, out var revisionDisplayLabel)
            ? revisionDisplayLabel.Value<int?>()
            : null;
        bim360Version.ConformingStatus = extensionData.TryGetValue(Constants.ConformingStatusKey, StringComparison.InvariantCulture, out var conforming)
          ? conforming.Value<string>()
          : null;
      }
    }

    /// <summary>
    /// Example: "versions:autodesk.bim360:File" gives Bim360FileVersion. Any other BIM 360 version
    /// schema skips both inner checks, then the InfraWorks test, and ends as a plain Version. The
    /// InfraWorks test sits outside the BIM 360 branch, so its schema needs no BIM 360 marker.
    /// </summary>
    private static Type ChooseVersionType(ApiResource source, string schemaType)
    {
      if (IsBim360(schemaType))
      {
        if (schemaType == "versions:autodesk.bim360:File")
        {
          return typeof(Bim360FileVersion);
        }
        if (schemaType == "versions:autodesk.bim360:C4RModel")
        {
          return typeof(Bim360C4RModelVersion);
        }
      }

      if (schemaType == "versions:autodesk.infraworks:Model")
      {
        return typeof(Bim360InfraworksModelVersion);
      }

      return typeof(Version);
    }

    internal static FolderContents ConvertFolderContents(ApiResource source)
    {
      var result = new FolderContents();

      // Dispatches on the JSON:API type, not the schema type. Exactly one of Item or Folder is
      // set, or neither for Unknown.
      switch (((ApiResourceIdentifier)source).Type)
      {
        case "items":
          result.Item = ConvertItem(source);
          result.Type = FolderContentsType.Item;
          break;
        case "folders":
          result.Folder = ConvertFolder(source);
          result.Type = FolderContentsType.Folder;
          break;
        default:
          result.Type = FolderContentsType.Unknown;
          break;
      }

      return result;
    }

    /// <summary>
    /// Link entries keep their data in the identifier's Metadata, not in Attributes. The extension
    /// object there is required and must hold type, version and an absolute schema href.
    /// </summary>
    internal static LinkContents ConvertLinkContents(ApiResource source)
    {
      var extension = (JObject)((ApiResourceIdentifier)source).Metadata[Constants.ExtensionKey];
      var schemaType = extension.Value<string>(Constants.ExtensionTypeKey);
      var schemaVersion = extension.Value<string>(Constants.ExtensionVersionKey);
      var extensionUriString = extension[Constants.ExtensionSchemaKey].Value<string>("href");
      var extensionUri = new Uri(extensionUriString);

      var result = new LinkContents
      {
        Id = ((ApiResourceIdentifier)source).Id,
        SchemaType = schemaType,
        SchemaVersion = schemaVersion,
        SchemaUri = extensionUri
      };

      // The optional link is matched case-insensitively and used only when it is a JSON object.
      // Its href must be an absolute URI.
      if (((ApiResourceIdentifier)source).Metadata.TryGetValue("link", StringComparison.OrdinalIgnoreCase,
                out var linkToken) &&
            linkToken is JObject linkObject)
      {
        result.Link = new Link(new Uri(linkObject.Value<string>("href")))
        {
          Metadata = linkObject.Value<JObject>("metadata")
        };
      }

      // Only the related resource's id is kept from the optional "data" object; other fields are
      // ignored.
      if (((ApiResourceIdentifier)source).Metadata.TryGetValue("data", StringComparison.OrdinalIgnoreCase,
                out var relatedResourceToken) &&
            relatedResourceToken is JObject relatedResourceObject)
      {
        result.RelatedResourceId = relatedResourceObject.Value<string>("id");
      }

      if (((ApiResourceIdentifier)source).Metadata.TryGetValue("mimeType", StringComparison.OrdinalIgnoreCase,
                out var mimeTypeToken) &&
            mimeTypeToken is JValue mimeTypeValue)
      {
        result.MimeType = mimeTypeValue.Value<string>();
      }

      // Extension data is copied only when it is an object; any other token type leaves
      // ExtensionData unset.
      if (extension.TryGetValue("data", StringComparison.OrdinalIgnoreCase,
                out var extensionData))
      {
        if (extensionData is JObject extensionJObject)
        {
          result.ExtensionData = extensionJObject;
        }
      }

      return result;
    }

    /// <summary>
    /// Like ConvertLinkContents it reads Metadata, but here the whole metadata object is
    /// deserialized into ReferenceContents. Id and schema fields are then overwritten from the
    /// identifier and extension.
    /// </summary>
    internal static ReferenceContents ConvertReferenceContents(ApiResource source)
    {
      var extension = (JObject)((ApiResourceIdentifier)source).Metadata[Constants.ExtensionKey];
      var schemaType = extension.Value<string>(Constants.ExtensionTypeKey);
      var schemaVersion = extension.Value<string>(Constants.ExtensionVersionKey);
      var extensionUriString = extension[Constants.ExtensionSchemaKey].Value<string>("href");
      var extensionUri = new Uri(extensionUriString);

      var metadataString = ((ApiResourceIdentifier)source).Metadata.ToString(Formatting.None);
      var result = JsonConvert.DeserializeObject<ReferenceContents>(metadataString, SerialiserSettings);

      result.Id = ((ApiResourceIdentifier)source).Id;
      result.SchemaType = schemaType;
      result.SchemaVersion = schemaVersion;
      result.SchemaUri = extensionUri;

      return result;
    }

    internal static ReferenceEntity ConvertReferenceEntity(ApiResource source)
    {
      var result = new ReferenceEntity();

      // Same dispatch as ConvertFolderContents, extended with versions. Exactly one of Item,
      // Folder or Version is set, or none for Unknown.
      switch (((ApiResourceIdentifier)source).Type)
      {
        case "items":
          result.Item = ConvertItem(source);
          result.Type = ReferenceEntityType.Item;
          break;
        case "folders":
          result.Folder = ConvertFolder(source);
          result.Type = ReferenceEntityType.Folder;
          break;
        case "versions":
          result.Version = ConvertVersion(source);
          result.Type = ReferenceEntityType.Version;
          break;
        default:
          result.Type = ReferenceEntityType.Unknown;
          break;
      }

      return result;
    }

    /// <summary>
    /// Only the id and status are taken; "status" must exist in the attributes.
    /// </summary>
    internal static DownloadJob ConvertDownloadJob(ApiResource source)
    {
      var status = source.Attributes["status"];
      var result = new DownloadJob
      {
        Id = ((ApiResourceIdentifier)source).Id,
        Status = status.Value<string>()
      };
      return result;
    }

    /// <summary>
    /// Every part is required: format.fileType, plus a storage relationship with exactly one
    /// identifier and a metadata link whose href is an absolute URI.
    /// </summary>
    internal static Download ConvertDownload(ApiResource source)
    {
      var result = new Download
      {
        Id = ((ApiResourceIdentifier)source).Id,
        Format = source.Attributes["format"].Value<string>("fileType"),
        StorageId = source.Relationships[Constants.StorageKey].Data.Single().Id,
        StorageSignedUrl = new Uri(source.Relationships[Constants.StorageKey].Metadata["link"].Value<string>("href"))
      };

      return result;
    }

    /// <summary>
    /// Expects attributes at extension, then data, then "permissions" to be an array of objects,
    /// each holding "id", a boolean "permission" and a "details" object. A later entry with a
    /// repeated id replaces the earlier one.
    /// </summary>
    internal static Permissions ConvertPermissions(ApiResource source)
    {
      var data = (JArray)source.Attributes[Constants.ExtensionKey][Constants.ExtensionDataKey]["permissions"];

      var permissionsDict = new Dictionary<string, PermissionsDetails>();
      foreach (var obj in data.Cast<JObject>())
      {
        var details = (JObject)obj["details"];

        var detailsDict = new Dictionary<PermissionAction, bool>();
        foreach (var dObj in details)
        {
          // Detail keys that do not parse as PermissionAction, or whose value is not a JSON
          // boolean, are skipped. Example: a parseable key with the string value "true" is
          // dropped, while the same key with true is kept.
          if (Enum<PermissionAction>.TryParse(dObj.Key, out var action) && dObj.Value.Type == JTokenType.Boolean)
          {
            detailsDict[action] = dObj.Value.Value<bool>();
          }
        }

        permissionsDict[obj["id"].Value<string>()] = new PermissionsDetails(obj["permission"].Value<bool>(), detailsDict);
      }

      var result = new Permissions(permissionsDict);
      return result;
    }

    /// <summary>
    /// Unlike ConvertReferenceContents, the metadata, its extension and the schema href are all
    /// optional here. Meta is null when the identifier has no metadata.
    /// </summary>
    internal static ReferenceListEntity ConvertReferenceListEntity(ApiResourceIdentifier source)
    {
      ReferenceContents meta = null;

      if (source.Metadata != null)
      {
        var metadataString = source.Metadata.ToString(Formatting.None);
        meta = JsonConvert.DeserializeObject<ReferenceContents>(metadataString, SerialiserSettings);
        // Id comes from the identifier and overrides any id in the deserialized metadata.
        meta.Id = source.Id;

        if (source.Metadata.TryGetValue(Constants.ExtensionKey, StringComparison.OrdinalIgnoreCase, out var extensionToken) &&
            extensionToken is JObject extensionObject)
        {
          meta.SchemaType = extensionObject.Value<string>(Constants.ExtensionTypeKey);
          meta.SchemaVersion = extensionObject.Value<string>(Constants.ExtensionVersionKey);

          if (extensionObject[Constants.ExtensionSchemaKey] != null)
          {
            meta.SchemaUri = new Uri(extensionObject[Constants.ExtensionSchemaKey].Value<string>("href"));
          }
        }
      }

      var result = new ReferenceListEntity
      {
        Type = source.Type,
        Id = source.Id,
        Meta = meta
      };

      return result;
    }

    private static void MapFolderContentsIncluded(ApiDocument apiDocument, GetFolderContentsResponse getFolderContentsResponse)
    {
      // Throws when Included is null. Only resources of type "versions" are considered as tip
      // versions.
      var apiVersions = apiDocument.Included.Where(x =>
        ((ApiResourceIdentifier)x).Type == "versions");
      var mappedVersions = apiVersions.Select(ConvertVersion);

      var versionsDictionary = new Dictionary<ForgeDmUrn, Version>();

      foreach (var version in mappedVersions)
      {
        // Keyed by the version's parent item. If two versions name the same item, the later one in
        // Included wins.
        versionsDictionary[version.ItemUrn] = version;
      }

      foreach (var folderItem in getFolderContentsResponse.FolderItems)
      {
        // The item id is parsed as a URN so the lookup matches the ItemUrn keys. A hit depends on
        // ForgeDmUrn's equality and hashing.
        if (versionsDictionary.TryGetValue(ForgeDmUrn.FromString(folderItem.Id), out var tipVersion))
        {
          folderItem.TipVersion = tipVersion;
        }
      }
    }

    /// <summary>
    /// Same item-to-version pairing as MapFolderContentsIncluded, applied to the entities taken
    /// from Included; a later version for the same item overwrites an earlier one.
    /// </summary>
    private static void MapRefEntitiesTipVersions(GetRefsResponse response)
    {
      var referenceVersionDictionary = new Dictionary<ForgeDmUrn, Version>();

      foreach (var referenceVersion in response.ReferenceVersions)
      {
        referenceVersionDictionary[referenceVersion.ItemUrn] = referenceVersion;
      }

      foreach (var x in response.ReferenceItems)
      {
        if (referenceVersionDictionary.TryGetValue(ForgeDmUrn.FromString(x.Id), out var tipVersion))
        {
          x.TipVersion = tipVersion;
        }
      }
    }

    /// <summary>
    /// Fills an id-to-entity map with versions, then folders, then items, so on a shared id the
    /// item wins. A reference whose FromId or ToId matches nothing keeps its existing From or To
    /// value.
    /// </summary>
    private static void MapRefEntitiesToReferences(GetRefsResponse response)
    {
      var referenceEntityDictionary = new Dictionary<string, ForgeEntity>();

      foreach (var v in response.ReferenceVersions)
      {
        referenceEntityDictionary[v.Id] = v;
      }
      foreach (var v in response.ReferenceFolders)
      {
        referenceEntityDictionary[v.Id] = v;
      }
      foreach (var v in response.ReferenceItems)
      {
        referenceEntityDictionary[v.Id] = v;
      }
      foreach (var reference in response.References)
      {
        if (referenceEntityDictionary.TryGetValue(reference.FromId, out var fromReference))
        {
          reference.From = fromReference;
        }
        if (referenceEntityDictionary.TryGetValue(reference.ToId, out var toReference))
        {
          reference.To = toReference;
        }
      }
    }

    /// <summary>
    /// Same pairing as MapRefEntitiesTipVersions, but over entities that came from the primary
    /// resources rather than Included.
    /// </summary>
    private static void MapRefsTipVersions(GetRefsEntitiesResponse response)
    {
      var versionDictionary = new Dictionary<ForgeDmUrn, Version>();

      foreach (var referenceVersion in response.ReferenceVersions)
      {
        versionDictionary[referenceVersion.ItemUrn] = referenceVersion;
      }

      foreach (var x in response.ReferenceItems)
      {
        if (versionDictionary.TryGetValue(ForgeDmUrn.FromString(x.Id), out var tipVersion))
        {
          x.TipVersion = tipVersion;
        }
      }
    }

    /// <summary>
    /// Throws when Included is null. Only a version whose ItemUrn matches the fetched item's id
    /// becomes its tip version.
    /// </summary>
    private static void MapGetItemTipVersion(ApiDocument document, GetItemResponse response)
    {
      var versions = document.Included
        .Where(x =>
          ((ApiResourceIdentifier)x).Type == "versions")
        .Select(x => ConvertVersion(x));

      var dictionary = new Dictionary<ForgeDmUrn, Version>();

      foreach (var v in versions)
      {
        dictionary[v.ItemUrn] = v;
      }

      if (dictionary.TryGetValue(ForgeDmUrn.FromString(response.Item.Id), out var tip))
      {
        response.Item.TipVersion = tip;
      }
    }

    private static void MapFormatsFromDocument(ApiDocument document, GetVersionDownloadFormatsResponse response)
    {
      // Requires exactly one resource with a "formats" attribute present; a missing key gives
      // null, which takes the empty branch below.
      var formats = document.Resources.Single().Attributes["formats"];
      if (formats is JArray formatsArray)
      {
        // Null formats appear for error entries in list
        response.Formats = formatsArray
          .Values<JObject>()
          .Select(x => x.Value<string>("fileType"))
          .Where(x => x != null)
          .ToArray();
      }
      else
      {
        // A non-array value gives an empty array, so Formats is never left null.
        response.Formats = Array.Empty<string>();
      }
    }

    /// <summary>
    /// Sorts included resources into folders, items and versions by JSON:API type, stores the three
    /// lists, then resolves each reference's From and To. Throws when Included is null.
    /// </summary>
    private static void ProcessListRefsIncludes(ApiDocument source,
      ListRefsResponse destination)
    {
      var includedFolders = new List<Folder>();
      var includedItems = new List<Item>();
      var includedVersions = new List<Version>();

      foreach (var include in source.Included)
      {
        if (((ApiResourceIdentifier)include).Type == Constants.FoldersType)
        {
          includedFolders.Add(ConvertFolder(include));
        }

        if (((ApiResourceIdentifier)include).Type == Constants.ItemsType)
        {
          includedItems.Add(ConvertItem(include));
        }

        if (((ApiResourceIdentifier)include).Type == Constants.VersionsType)
        {
          includedVersions.Add(ConvertVersion(include));
        }
      }

      destination.IncludedFolders = includedFolders;
      destination.IncludedItems = includedItems;
      destination.IncludedVersions = includedVersions;

      // Guarantees a non-null References, so the resolution loop below and later callers can
      // iterate it safely.
      destination.References ??= new ReferenceListEntity[] { };

      // A linear list searched with FirstOrDefault, so on a shared id the folder wins over the
      // item over the version. That is the reverse of MapRefEntitiesToReferences.
      var referenceList =
        includedFolders.Cast<ForgeEntity>().Concat(includedItems.Cast<ForgeEntity>()
            .Concat(includedVersions.Cast<ForgeEntity>())).ToList();

      foreach (var refEntry in destination.References)
      {
        if (refEntry.Meta != null)
        {
          // Unlike MapRefEntitiesToReferences, From and To are set to null when no entity matches.
          // References without metadata are skipped.
          refEntry.Meta.From = referenceList.FirstOrDefault(x => x.Id == refEntry.Meta.FromId);
          refEntry.Meta.To = referenceList.FirstOrDefault(x => x.Id == refEntry.Meta.ToId);
        }
      }
    }

    /// <summary>
    /// Pairs included versions with the listed items by the raw parent item id string, with no URN
    /// parsing. Throws when Included is null.
    /// </summary>
    private static void ProcessListItemsIncludes(ApiDocument source, ListItemsResponse destination)
    {
      var versionsDictionary = new Dictionary<string, Version>();

      foreach (var item in source.Included.Where(x => ((ApiResourceIdentifier)x).Type == Constants.VersionsType))
      {
        var version = ConvertVersion(item);

        // Parse parent data from relationship first
        if (item.Relationships.TryGetValue("item", out var itemRelationship) &&
            itemRelationship.Data != null &&
            !itemRelationship.IsCollection)
        {
          // Only a single, non-collection "item" relationship is used; a version without one is
          // converted but never attached.
          var parentItemData = itemRelationship.Data.SingleOrDefault();
          if (parentItemData != null)
          {
            var parentItemId = parentItemData.Id;
            // Add throws ArgumentException if two included versions name the same parent item,
            // unlike the overwrite used by the other tip-version maps.
            versionsDictionary.Add(parentItemId, version);
          }
        }
      }

      foreach (var item in destination.Items)
      {
        if (versionsDictionary.TryGetValue(item.Id, out var ver))
        {
          item.TipVersion = ver;
        }
      }
    }

    /// <summary>
    /// Reads page number and limit from the named link's query string. The primary key pair is
    /// tried first, then the alternate pair. A key that appears more than once fails its pair.
    /// Example: number 2 and limit 50, each given once, yield PageParams(2, 50). A non-numeric
    /// value makes int.Parse throw FormatException.
    /// </summary>
    private static PageParams GetPageParams(ApiDocument source, string linkName)
    {
      var link = source.Links;
      if (link.TryGetValue(linkName, out var pageLink) 
          && pageLink.Href != null)
      {
        var uriStringBuilder = new UriStringBuilder(pageLink.Href);
        var query = uriStringBuilder.QueryComponents;
        if (query.TryGetValue(Constants.PageParamsNumberKey, out var page)
            && page.Count == 1
            && query.TryGetValue(Constants.PageParamsLimitKey, out var limit)
            && limit.Count == 1)
        {
          return new PageParams(int.Parse(page.Single()), int.Parse(limit.Single()));
        }

        if (query.TryGetValue(Constants.PageParamsAltNumberKey, out var altPage)
            && altPage.Count == 1
            && query.TryGetValue(Constants.PageParamsAltLimitKey, out var altLimit)
            && altLimit.Count == 1)
        {
          return new PageParams(int.Parse(altPage.Single()), int.Parse(altLimit.Single()));
        }
      }

      // Returned when the link is missing, has no href, or neither key pair appears exactly once.
      return null;
    }

    /// <summary>
    /// Plain substring test. Example: a schema type containing ":autodesk.bim360:" returns true. A
    /// null schema type throws NullReferenceException.
    /// </summary>
    private static bool IsBim360(string schemaType)
    {
      return schemaType.Contains(":autodesk.bim360:");
    }

    private static IEnumerable<ApiResourceIdentifier> GetResourceIdentifierFromDocument(ApiDocument document)
    {
      // Requires exactly one resource with a "resources" relationship. Null data gives an empty
      // sequence, so callers never receive null.
      var data = document.Resources.Single().Relationships["resources"].Data;
      return data ?? Array.Empty<ApiResourceIdentifier>();
    }

    private static IEnumerable<JObject> GetMetadataFromDocument(ApiDocument document)
    {
      var data = document.Resources.Single().Relationships["resources"].Data;
      // Identifiers without metadata are dropped, so they produce no Item in the list response.
      return data != null
        ? data
          .Where(v => v.Metadata != null)
          .Select(v => v.Metadata)
        : Array.Empty<JObject>();
    }

    /// <summary>
    /// Property names follow the given naming strategy, and members missing from the type are
    /// ignored. Null values are skipped, and no $type metadata steers which type gets created.
    /// Enums are written as strings, in camel case when the strategy is camel case.
    /// </summary>
    private static JsonSerializerSettings CreateJsonSerializerSettings(NamingStrategy propertyCase) 
      => new JsonSerializerSettings
      {
        ContractResolver = new ConfigurableContractResolver(propertyCase),
        MaxDepth = DefaultMaxDepth,
        MissingMemberHandling = MissingMemberHandling.Ignore,
        NullValueHandling = NullValueHandling.Ignore,
        TypeNameHandling = TypeNameHandling.None,
        Converters = { new Newtonsoft.Json.Converters.StringEnumConverter {CamelCaseText = propertyCase is CamelCaseNamingStrategy} }
      };
  }
}
