/*
 * Turns JSON:API documents from the data management service into typed response objects through an
 * AutoMapper profile. Each response map copies the source document into `Document` and maps the
 * primary resource or resources through a per-entity converter. Some maps also read paging
 * parameters from the document links. Entity converters deserialize resource attributes with
 * shared camelCase serializer settings, choose a concrete subtype from the `$extension` schema
 * type, then fill ids and relationship-derived fields. After-map steps join included resources to
 * primary ones by item URN or id, setting `TipVersion` and reference endpoints. The static
 * `Mapper` lazily builds one configuration from this profile, and the converters call back into it
 * for nested entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Autodesk.Extensions;
using Autodesk.Extensions.Json.Resolvers;
using Autodesk.Forge.Dm.Client.Entities.Bim360;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Forge.Dm.Client.Entities.Responses;
using Autodesk.Http;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using Version = Autodesk.Forge.Dm.Client.Entities.Generic.Version;

namespace Autodesk.Forge.Dm.Client.Internal
{
    /// <summary>
    /// Because converters resolve nested entities through the static `Mapper`, every `ApiResource`
    /// to entity map they call must be registered in this constructor. Otherwise a nested
    /// `Mapper.Map` call fails at run time.
    /// </summary>
    public class ForgeDmMappingProfile : Profile
    {
        /// <summary>
        /// Passed to the serializer settings as `MaxDepth`. Newtonsoft rejects resource attributes
        /// nested deeper than this many levels with a reader exception instead of deserializing
        /// them.
        /// </summary>
        private const int DefaultMaxDepth = 32; 
        /// <summary>
        /// Shared by `GenericEntityConverter` and `ReferenceContentsConverter`, so attribute names
        /// are matched in camelCase and enum strings are read with the camelCase
        /// `StringEnumConverter`.
        /// </summary>
        private static readonly JsonSerializerSettings SerialiserSettings = CreateJsonSerializerSettings(new CamelCaseNamingStrategy());
        /// <summary>
        /// The configuration is built on the first read of `Mapper`, by creating a new instance of
        /// this profile. `Lazy&lt;T&gt;` with the default mode builds it once even under concurrent
        /// first access, and later calls reuse that instance.
        /// </summary>
        private static readonly Lazy<IMapper> _mapper = new Lazy<IMapper>(() => new MapperConfiguration(m => { m.AddProfile<ForgeDmMappingProfile>(); }).CreateMapper());
        /// <summary>
        /// The single entry point used both by callers and by the nested converters below. Reading
        /// it inside a converter during a mapping reuses the already built mapper rather than
        /// building another one.
        /// </summary>
        public static IMapper Mapper => _mapper.Value;

        /// <summary>
        /// Only declares maps. Member maps run first, then any `AfterMap` step, which sees the
        /// already populated destination.
        /// </summary>
        public ForgeDmMappingProfile()
        {
            #region GetHubsResponse

            // `Hubs` is built by mapping each primary resource through the `ApiResource` to `Hub`
            // map, so every element goes through `HubConverter`.
            CreateMap<ApiDocument, GetHubsResponse>()
                .ForMember(x => x.Hubs, opt =>
                {
                    opt.MapFrom(r => r.Resources);
                })
                .ForMember(x => x.Document, opt =>
                {
                    // Mapping from the document itself keeps the raw `ApiDocument` on the
                    // response, so links, meta and included data stay reachable after conversion.
                    opt.MapFrom(r => r);
                });

            #endregion

            #region GetHubResponse

            CreateMap<ApiDocument, GetHubResponse>()
                .ForMember(x => x.Hub, opt =>
                {
                    // `Single()` expects exactly one primary resource. A document with zero or
                    // several resources throws `InvalidOperationException` rather than returning a
                    // partial response.
                    opt.MapFrom(r => r.Resources.Single());
                })
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(r => r);
                });

            #endregion

            #region Generic Entity

            // Hubs take the generic attribute deserialization plus a `HubType` parsed from the
            // schema type string.
            CreateMap<ApiResource, Hub>()
                .ConvertUsing<HubConverter>();

            #endregion

            #region GetFolderResponse

            CreateMap<ApiDocument, GetFolderResponse>()
                .ForMember(x => x.Folder, opt =>
                {
                    // Runs through `FolderConverter`, so a BIM 360 schema type yields a
                    // `Bim360Folder` instance behind the `Folder` property.
                    opt.MapFrom(r => r.Resources.Single());
                })
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(r => r);
                });

            #endregion

            #region Generic Folder

            CreateMap<ApiResource, Folder>()
                .ConvertUsing<FolderConverter>();

            #endregion

            #region GetFoldersResponse

            CreateMap<ApiDocument, GetFoldersResponse>()
                .ForMember(x => x.Folders, opt =>
                {
                    // A list response with no primary resources yields an empty `Folders`
                    // collection rather than failing as the single-resource maps do.
                    opt.MapFrom(r => r.Resources);
                })
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                });

            #endregion

            #region GetProjectsResponse

            CreateMap<ApiDocument, GetProjectsResponse>()
                .ForMember(x => x.Projects, opt =>
                {
                    opt.MapFrom(r => r.Resources);
                })
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(r => r);
                })
                .ForMember(x => x.NextPage, opt =>
                {
                    // Each paging property is filled from the named document link. When that link
                    // or its paging query values are absent, `GetPageParams` returns null, so a
                    // null `NextPage` means no further page was advertised.
                    opt.MapFrom(d => GetPageParams(d, "next"));
                })
                .ForMember(x => x.PreviousPage, opt =>
                {
                    opt.MapFrom(d => GetPageParams(d, "prev"));
                })
                .ForMember(x => x.FirstPage, opt =>
                {
                    opt.MapFrom(d => GetPageParams(d, "first"));
                })
                .ForMember(x => x.LastPage, opt =>
                {
                    // `first` and `last` are read only for projects. The other paged responses in
                    // this profile map just `next` and `prev`.
                    opt.MapFrom(d => GetPageParams(d, "last"));
                });

            #endregion

            #region GetProjectResponse

            CreateMap<ApiDocument, GetProjectResponse>()
                .ForMember(x => x.Project, opt =>
                {
                    // Uses `ProjectConverter`, which also reads the root folder, hub and, for BIM
                    // 360, container relationships.
                    opt.MapFrom(r => r.Resources.Single());
                })
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(r => r);
                });

            #endregion

            #region GenericProject

            CreateMap<ApiResource, Project>()
                .ConvertUsing<ProjectConverter>();

            #endregion

            #region GetItemResponse

            CreateMap<ApiDocument, GetItemResponse>()
                .ForMember(x => x.Item, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                })
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(r => r);
                })
                .AfterMap(MapGetItemTipVersion);

            #endregion

            #region Generic Item

            CreateMap<ApiResource, Item>()
                .ConvertUsing<ItemConverter>();

            // Used for `ListItemsResponse`, whose items arrive as raw JSON objects taken from
            // relationship metadata instead of as parsed resources.
            CreateMap<JObject, Item>()
                .ConvertUsing<ItemJObjectConverter>();

            #endregion

            #region CreateStorageResponse

            CreateMap<ApiDocument, CreateStorageResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Id, opt =>
                {
                    // The response keeps only the id of the single created storage resource. A
                    // document with no resource or several resources throws.
                    opt.MapFrom(r => r.Resources.Single().Id);
                });

            #endregion

            #region GetFolderContentsResponse

            CreateMap<ApiDocument, GetFolderContentsResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.FolderContents, opt =>
                {
                    // Each entry goes through `FolderContentsConverter`, which wraps either an
                    // item or a folder depending on the resource type.
                    opt.MapFrom(r => r.Resources);
                })
                .ForMember(x => x.NextPage, opt =>
                {
                    opt.MapFrom(d => GetPageParams(d, "next"));
                })
                .ForMember(x => x.PreviousPage, opt =>
                {
                    opt.MapFrom(d => GetPageParams(d, "prev"));
                })
                .AfterMap(MapFolderContentsIncluded);

            #endregion

            #region Generic FolderContents

            CreateMap<ApiResource, FolderContents>()
                .ConvertUsing<FolderContentsConverter>();

            #endregion

            #region GetLinksResponse

            CreateMap<ApiDocument, GetLinksResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Links, opt =>
                {
                    opt.MapFrom(r => r.Resources);
                });

            // Links are read from resource metadata by `LinkContentsConverter`, not from
            // attributes like the generic entities.
            CreateMap<ApiResource, LinkContents>()
                .ConvertUsing<LinkContentsConverter>();

            #endregion

            #region GetRefsResponse

            CreateMap<ApiDocument, GetRefsResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.References, opt =>
                {
                    opt.MapFrom(r => r.Resources);
                })
                .ForMember(x => x.ReferenceEntities, opt =>
                {
                    // Included resources become `ReferenceEntity` wrappers whose `Type` says
                    // whether they hold an item, folder or version.
                    opt.MapFrom(r => r.Included);
                })
                .AfterMap((d, r) =>
                {
                    // Map Tip Versions
                    MapRefEntitiesTipVersions(r);

                    // Resolves each reference's `FromId` and `ToId` against the included entities.
                    // Ids with no matching entity leave `From` or `To` unset.
                    MapRefEntitiesToReferences(r);
                });

            CreateMap<ApiResource, ReferenceContents>()
                .ConvertUsing<ReferenceContentsConverter>();

            #endregion

            #region GetRefsEntitiesResponse

            CreateMap<ApiDocument, GetRefsEntitiesResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.References, opt =>
                {
                    // The primary resources here are the referenced entities themselves, wrapped
                    // by `ReferenceEntityConverter`, and only tip versions are linked afterwards.
                    opt.MapFrom(r => r.Resources);
                })
                .AfterMap((d, r) =>
                {
                    // Map Tip Versions
                    MapRefsTipVersions(r);
                });

            CreateMap<ApiResource, ReferenceEntity>()
                .ConvertUsing<ReferenceEntityConverter>();

            #endregion

            #region GetVersionResponse

            CreateMap<ApiDocument, GetVersionResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Version, opt =>
                {
                    // `VersionConverter` requires an `item` relationship on the resource, because
                    // `ItemUrn` is read unconditionally.
                    opt.MapFrom(r => r.Resources.Single());
                });

            #endregion

            #region GetVersionsResponse

            CreateMap<ApiDocument, GetVersionsResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Versions, opt =>
                {
                    opt.MapFrom(r => r.Resources);
                })
                .ForMember(x => x.NextPage, opt =>
                {
                    opt.MapFrom(d => GetPageParams(d, "next"));
                })
                .ForMember(x => x.PreviousPage, opt =>
                {
                    opt.MapFrom(d => GetPageParams(d, "prev"));
                });

            #endregion

            #region Generic Version

            CreateMap<ApiResource, Version>()
                .ConvertUsing<VersionConverter>();

            #endregion

            #region GetVersionDownloadFormats

            CreateMap<ApiDocument, GetVersionDownloadFormatsResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .AfterMap(MapFormatsFromDocument);

            #endregion

            #region CreateDownloadJobResponse

            CreateMap<ApiDocument, CreateDownloadJobResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Download, opt =>
                {
                    // The single resource is reduced to its id and `status` attribute by
                    // `DownloadJobConverter`.
                    opt.MapFrom(r => r.Resources.Single());
                });

            CreateMap<ApiResource, DownloadJob>()
                .ConvertUsing<DownloadJobConverter>();

            #endregion

            #region GetJobResponse

            CreateMap<ApiDocument, GetJobResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Job, opt =>
                {
                    // `Job` is filled by whatever map the configuration holds for the type of
                    // `Job`, since no converter for it is declared here.
                    opt.MapFrom(r => r.Resources.Single());
                });

            #endregion

            #region GetDownloadResponse

            CreateMap<ApiDocument, GetDownloadResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.DownloadInfo, opt =>
                {
                    // `DownloadConverter` needs a `format` attribute and a storage relationship
                    // carrying both data and a link href. A missing piece throws during mapping.
                    opt.MapFrom(r => r.Resources.Single());
                });

            CreateMap<ApiResource, Download>()
                .ConvertUsing<DownloadConverter>();

            #endregion

            #region CreateFolderResponse

            CreateMap<ApiDocument, CreateFolderResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Folder, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                });

            #endregion

            #region PatchFolderResponse

            CreateMap<ApiDocument, PatchFolderResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Folder, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                });

            #endregion

            #region CreateItemResponse

            CreateMap<ApiDocument, CreateItemResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Item, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                })
                .AfterMap((d, r) =>
                {
                    // `Included.Single()` requires the create response to carry exactly one
                    // included resource, and that resource is mapped as the new item's tip version
                    // without checking its type.
                    MapCreateItemTipVersion(d.Included.Single(), r);
                });

            #endregion

            #region PatchItemResponse

            CreateMap<ApiDocument, PatchItemResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Item, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                })
                .AfterMap((d, r) =>
                {
                    // Same contract as item creation: exactly one included resource, mapped as a
                    // `Version` and set as the patched item's tip.
                    MapPatchItemTipVersion(d.Included.Single(), r);
                });

            #endregion

            #region CreateVersionResponse

            CreateMap<ApiDocument, CreateVersionResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Version, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                });

            #endregion

            #region PatchVersionResponse

            CreateMap<ApiDocument, PatchVersionResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Version, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                });

            #endregion

            #region PatchVersionLinkResponse

            CreateMap<ApiDocument, PatchVersionLinkResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.Link, opt =>
                {
                    opt.MapFrom(r => r.Resources.Single());
                });

            #endregion

            #region CheckPermissionsResponse

            CreateMap<ApiDocument, CheckPermissionsResponse>()
                .ForMember(x => x.Document, opt =>
                {
                    opt.MapFrom(d => d);
                })
                .ForMember(x => x.PermissionsMap, opt =>
                {
                    // The single resource's `$extension` permissions array becomes a map from
                    // entity id to `PermissionsDetails` through `PermissionsConverter`.
                    opt.MapFrom(r => r.Resources.Single());
                });

            CreateMap<ApiResource, Permissions>()
                .ConvertUsing<PermissionsConverter>();

            #endregion

            #region ListRefsResponse

            CreateMap<ApiDocument, ListRefsResponse>()
                .ForMember(x => x.Document, opt => opt.MapFrom(d => d))
                .ForMember(x => x.References, opt => opt.MapFrom(r => GetResourceIdentifierFromDocument(r)))
                .AfterMap<ListRefsIncludeConverter>();

            // `Meta` is mapped from the whole identifier, so reference metadata such as `FromId`
            // and `ToId` comes from the identifier object.
            CreateMap<ApiResourceIdentifier, ReferenceListEntity>()
                .ForMember(x => x.Meta, opt => opt.MapFrom(r => r));

            #endregion

            #region ListItemsResponse

            CreateMap<ApiDocument, ListItemsResponse>()
                .ForMember(x => x.Document, opt => opt.MapFrom(d => d))
                .ForMember(x => x.Items, opt => opt.MapFrom(r => GetMetadataFromDocument(r)))
                .AfterMap<ListItemsIncludeConverter>();

            #endregion
        }

        /// <summary>
        /// Reads the href of the named link and parses its query into a `PageParams` of page number
        /// and limit. The primary pair of query keys is tried first, then the alternate pair. A
        /// pair is used only when both keys occur exactly once.
        /// </summary>
        private PageParams GetPageParams(ApiDocument source, string linkName)
        {
            // A missing link or a link without href yields null rather than an exception.
            if (source.Links.TryGetValue(linkName, out var link) && link.Href != null)
            {
                var uriBuilder = new UriStringBuilder(link.Href);
                var queryComponents = uriBuilder.QueryComponents;
                // For example, a query with the number key once as `2` and the limit key once as
                // `50` returns `PageParams(2, 50)`. If the number key appears twice, its count is
                // 2, so this branch is skipped and the alternate keys are tried.
                if (queryComponents.ContainsKey(Constants.PageParamsNumberKey) && queryComponents.ContainsKey(Constants.PageParamsLimitKey) &&
                    queryComponents[Constants.PageParamsNumberKey].Count == 1 && queryComponents[Constants.PageParamsLimitKey].Count == 1)
                {
                    // `int.Parse` throws `FormatException` when a matched value is not an integer.
                    // Only a missing or repeated key falls through to null.
                    return new PageParams(int.Parse(queryComponents[Constants.PageParamsNumberKey].Single()), int.Parse(queryComponents[Constants.PageParamsLimitKey].Single()));
                }
                else if (queryComponents.ContainsKey(Constants.PageParamsAltNumberKey) && queryComponents.ContainsKey(Constants.PageParamsAltLimitKey) &&
                    queryComponents[Constants.PageParamsAltNumberKey].Count == 1 && queryComponents[Constants.PageParamsAltLimitKey].Count == 1)
                {
                    return new PageParams(int.Parse(queryComponents[Constants.PageParamsAltNumberKey].Single()), int.Parse(queryComponents[Constants.PageParamsAltLimitKey].Single()));
                }
            }

            return null;
        }

        /// <summary>
        /// Indexes the included `versions` resources by the URN of the item each belongs to, then
        /// sets that version as `TipVersion` on any listed item whose id parses to the same URN.
        /// </summary>
        private void MapFolderContentsIncluded(ApiDocument apiDocument, GetFolderContentsResponse getFolderContentsResponse)
        {
            var versionsIndex = new Dictionary<ForgeDmUrn, Version>();
            foreach (var includeResource in apiDocument.Included.Where(x => x.Type == "versions"))
            {
                var version = Mapper.Map<ApiResource, Version>(includeResource);
                // If two included versions name the same item, the later one overwrites the
                // earlier one in the index, so the last version in `Included` becomes the tip.
                versionsIndex[version.ItemUrn] = version;
            }

            foreach (var item in getFolderContentsResponse.FolderItems)
            {
                // `item.Id` must parse as a URN for the lookup. Items with no matching included
                // version keep their existing `TipVersion`.
                if (versionsIndex.TryGetValue(ForgeDmUrn.FromString(item.Id), out var version))
                {
                    item.TipVersion = version;
                }
            }
        }

        /// <summary>
        /// Same join as for folder contents, but over versions and items that are already mapped on
        /// the response rather than raw included resources.
        /// </summary>
        private void MapRefEntitiesTipVersions(GetRefsResponse response)
        {
            var versionsIndex = new Dictionary<ForgeDmUrn, Version>();
            foreach (var version in response.ReferenceVersions)
            {
                versionsIndex[version.ItemUrn] = version;
            }

            foreach (var item in response.ReferenceItems)
            {
                // Tip must be a version relationship
                if (versionsIndex.TryGetValue(ForgeDmUrn.FromString(item.Id), out var version))
                {
                    item.TipVersion = version;
                }
            }
        }

        /// <summary>
        /// Builds one id index over all referenced versions, folders and items, then points each
        /// reference's `From` and `To` at the entity with the matching id.
        /// </summary>
        private void MapRefEntitiesToReferences(GetRefsResponse response)
        {
            var entityIndex = new Dictionary<string, ForgeEntity>();
            foreach (var version in response.ReferenceVersions)
            {
                // Versions are indexed first, then folders, then items. When two kinds share an
                // id, the one added last wins, so an item replaces a folder or version with that
                // id.
                entityIndex[version.Id] = version;
            }

            foreach (var folder in response.ReferenceFolders)
            {
                entityIndex[folder.Id] = folder;
            }

            foreach (var item in response.ReferenceItems)
            {
                entityIndex[item.Id] = item;
            }

            foreach (var reference in response.References)
            {
                // An id absent from the index leaves `From` unchanged. Identifiers are compared as
                // exact strings here, not as parsed URNs.
                if (entityIndex.TryGetValue(reference.FromId, out var refEntityFrom))
                {
                    reference.From = refEntityFrom;
                }

                if (entityIndex.TryGetValue(reference.ToId, out var refEntityTo))
                {
                    reference.To = refEntityTo;
                }
            }
        }

        /// <summary>
        /// Identical to `MapRefEntitiesTipVersions`, but for `GetRefsEntitiesResponse`. The index
        /// is keyed by item URN, and the last version per item wins.
        /// </summary>
        private void MapRefsTipVersions(GetRefsEntitiesResponse response)
        {
            var versionsIndex = new Dictionary<ForgeDmUrn, Version>();
            foreach (var version in response.ReferenceVersions)
            {
                versionsIndex[version.ItemUrn] = version;
            }

            foreach (var item in response.ReferenceItems)
            {
                // Tip must be a version relationship
                if (versionsIndex.TryGetValue(ForgeDmUrn.FromString(item.Id), out var version))
                {
                    item.TipVersion = version;
                }
            }
        }

        private void MapGetItemTipVersion(ApiDocument document, GetItemResponse response)
        {
            // The `Select` is deferred, so each included version is mapped through
            // `VersionConverter` only when the loop below enumerates it.
            var includedVersions = document.Included
                .Where(x => x.Type == "versions")
                .Select(x => Mapper.Map<ApiResource, Version>(x));

            var versionsIndex = new Dictionary<ForgeDmUrn, Version>();
            foreach (var version in includedVersions)
            {
                versionsIndex[version.ItemUrn] = version;
            }

            // Only the single primary item is matched. An item whose URN has no included version
            // keeps a null or previous `TipVersion`.
            if (versionsIndex.TryGetValue(ForgeDmUrn.FromString(response.Item.Id), out var tipVersion))
            {
                response.Item.TipVersion = tipVersion;
            }
        }

        /// <summary>
        /// Extracts the file type names from the single resource's `formats` attribute. If that
        /// attribute is not a JSON array, including when it is missing, `Formats` becomes an empty
        /// array rather than null.
        /// </summary>
        private void MapFormatsFromDocument(ApiDocument document, GetVersionDownloadFormatsResponse response)
        {
            var formats = document.Resources.Single().Attributes["formats"];
            if (formats is JArray formatArray)
            {
                // Entries without a `fileType` string are dropped. For example,
                // `[{"fileType":"dwg"},{"name":"x"}]` yields `["dwg"]`.
                response.Formats = formatArray.Values<JObject>().Select(x => x.Value<string>("fileType")).Where(x => x != null).ToArray();
            }
            else
            {
                response.Formats = new string[] { };
            }
        }

        private void MapCreateItemTipVersion(ApiResource includedVersion, CreateItemResponse response)
        {
            // The included resource is mapped unconditionally as a `Version`, so it must carry the
            // `$extension` block and `item` relationship that `VersionConverter` reads.
            response.Item.TipVersion = Mapper.Map<ApiResource, Version>(includedVersion);
        }

        private void MapPatchItemTipVersion(ApiResource includedVersion, PatchItemResponse response)
        {
            response.Item.TipVersion = Mapper.Map<ApiResource, Version>(includedVersion);
        }

        /// <summary>
        /// The relationship data is returned as is. Callers receive an empty array instead of null
        /// when the relationship has no data.
        /// </summary>
        private IEnumerable<ApiResourceIdentifier> GetResourceIdentifierFromDocument(ApiDocument document)
        {
            var idArray = document.Resources.Single().Relationships["resources"].Data;
            return idArray ?? Array.Empty<ApiResourceIdentifier>();
        }

        private IEnumerable<JObject> GetMetadataFromDocument(ApiDocument document)
        {
            var idArray = document.Resources.Single().Relationships["resources"].Data;
            // Yields only the metadata objects of identifiers that have some, so an identifier
            // without metadata produces no item rather than a null entry.
            return idArray != null ? idArray.Where(v => v.Metadata != null).Select(v => v.Metadata) : (IEnumerable<JObject>)new JObject[] { };
        }

        #region Helpers

        /// <summary>
        /// Builds serializer settings for the attribute deserialization in this class. Type-name
        /// hints are not honoured, null values are skipped, and JSON properties with no matching
        /// member are ignored, so extra attributes from the service do not fail deserialization.
        /// </summary>
        private static JsonSerializerSettings CreateJsonSerializerSettings(NamingStrategy propertyCase)
        {
            var settings = new JsonSerializerSettings
            {
                ContractResolver = new ConfigurableContractResolver(propertyCase),
                TypeNameHandling = TypeNameHandling.None,
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                MaxDepth = DefaultMaxDepth,
            };

            // Enum values are read from strings, and the camelCase flag follows the chosen naming
            // strategy. With `CamelCaseNamingStrategy` it is true.
            settings.Converters.Add(new Newtonsoft.Json.Converters.StringEnumConverter { CamelCaseText = propertyCase is CamelCaseNamingStrategy });

            return settings;
        }

        #endregion

        #region Converters

        /// <summary>
        /// Base converter for entities whose data lives in `attributes`. It reads the `$extension`
        /// type, version and schema href, lets `ChooseType` pick a concrete type, deserializes all
        /// attributes as that type, then overwrites `Id` and the schema fields. The type returned
        /// by an override must derive from `T`, or the cast fails.
        /// </summary>
        private class GenericEntityConverter<T> : ITypeConverter<ApiResource, T>
            where T : ForgeEntity
        {
            public virtual T Convert(ApiResource source, T destination, ResolutionContext context)
            {
                // Extract the $extension block and store the schema type, version and uri in typed fields
                var extensionData = source.Attributes[Constants.ExtensionKey];
                var schemaTypeStr = extensionData.Value<string>(Constants.ExtensionTypeKey);
                var schemaVersionStr = extensionData.Value<string>(Constants.ExtensionVersionKey);
                // `new Uri` throws when the schema href is missing or relative, so every entity
                // mapped here needs an absolute schema link.
                var schemaUri = new Uri(extensionData[Constants.ExtensionSchemaKey].Value<string>("href"));

                // The whole attributes object, `$extension` included, is re-serialized and
                // deserialized in one pass with the shared camelCase settings.
                var deserializedObj = (T)JsonConvert.DeserializeObject(source.Attributes.ToString(Formatting.None), ChooseType(source, schemaTypeStr, context), SerialiserSettings);

                // These assignments come after deserialization, so they replace any same-named
                // values the attributes may have supplied.
                deserializedObj.Id = source.Id;
                deserializedObj.SchemaType = schemaTypeStr;
                deserializedObj.SchemaVersion = schemaVersionStr;
                deserializedObj.SchemaUri = schemaUri;

                return deserializedObj;
            }

            /// <summary>
            /// Given the document extensions resolve the type to create
            /// </summary>
            /// <returns>the desired type to create</returns>
            public virtual Type ChooseType(ApiResource source, string schemaType, ResolutionContext context)
            {
                // The default keeps the declared entity type. Subclasses override this to return
                // BIM 360 or other specialised subtypes.
                return typeof(T);
            }

            protected bool IsBim360(T entity)
            {
                return IsBim360(entity.SchemaType);
            }

            protected bool IsBim360(string schemaType)
            {
                // A plain substring test. `folders:autodesk.bim360:Folder` matches, while
                // `folders:autodesk.core:Folder` does not.
                return schemaType.Contains(":autodesk.bim360:");
            }
        }

        /// <summary>
        /// Adds a `HubType` derived from the full schema type string to the generic conversion.
        /// </summary>
        private class HubConverter : GenericEntityConverter<Hub>
        {
            public override Hub Convert(ApiResource source, Hub destination, ResolutionContext context)
            {
                var result = base.Convert(source, destination, context);

                // If the schema type string does not parse as a `HubType`, the hub is marked
                // `Unknown` instead of failing.
                if (!Enum<HubType>.TryParse(result.SchemaType, out var type))
                {
                    type = HubType.Unknown;
                }

                result.Type = type;

                return result;
            }
        }

        /// <summary>
        /// Converts folders, choosing `Bim360Folder` for BIM 360 schema types and then filling its
        /// extension-derived lists.
        /// </summary>
        private class FolderConverter : GenericEntityConverter<Folder>
        {
            public override Folder Convert(ApiResource source, Folder destination, ResolutionContext context)
            {
                var folder = base.Convert(source, destination, context);

                var parentRelationship = default(ApiRelationship);
                // The parent URN is set only when a `parent` relationship with data exists. More
                // than one parent identifier throws in `Single()`.
                if (source.Relationships.TryGetValue("parent", out parentRelationship) && parentRelationship.Data != null)
                {
                    folder.ParentFolderUrn = ForgeDmUrn.FromString(parentRelationship.Data.Single().Id);
                }

                var extensionData = source.GetExtensionData();
                // The cast to `object` makes this a plain reference null check, independent of any
                // equality operator on the extension data type.
                if (IsBim360(folder) && (object)extensionData != null)
                {
                    if (folder is Bim360Folder bim360Folder)
                    {
                        // Each list defaults to an empty array when its key is absent, so BIM 360
                        // folders never expose null for these four lists.
                        bim360Folder.Actions = extensionData.TryGetValue("actions", StringComparison.InvariantCulture, out var actions) ? actions.Values<string>().ToArray() : new string[] { };
                        bim360Folder.AllowedTypes = extensionData.TryGetValue("allowedTypes", StringComparison.InvariantCulture, out var allowedTypes) ? allowedTypes.Values<string>().ToArray() : new string[] { };
                        bim360Folder.VisibleTypes = extensionData.TryGetValue("visibleTypes", StringComparison.InvariantCulture, out var visibleTypes) ? visibleTypes.Values<string>().ToArray() : new string[] { };
                        bim360Folder.NamingStandardIds = extensionData.TryGetValue(Constants.NamingStandardIdsKey, StringComparison.InvariantCulture, out var namingStandardIds) ? namingStandardIds.Values<string>().ToArray() : new string[] { };
                    }
                }

                // `WebView` is null when the resource has no web view link.
                folder.WebView = source.Links.ContainsKey(Constants.WebViewKey) ? source.Links[Constants.WebViewKey].Href : null;

                return folder;
            }

            /// <summary>
            /// Returning `Bim360Folder` here is what makes the `is Bim360Folder` test in `Convert`
            /// succeed for BIM 360 schema types.
            /// </summary>
            public override Type ChooseType(ApiResource source, string schemaType, ResolutionContext context)
            {
                if (IsBim360(schemaType))
                {
                    return typeof(Bim360Folder);
                }

                return base.ChooseType(source, schemaType, context);
            }
        }

        /// <summary>
        /// Converts projects: relationship-derived ids, a `ProjectType` from the schema type, and
        /// BIM 360 container ids and project type when the schema type is BIM 360.
        /// </summary>
        private class ProjectConverter : GenericEntityConverter<Project>
        {
            public override Project Convert(ApiResource source, Project destination, ResolutionContext context)
            {
                var result = base.Convert(source, destination, context);

                var projectType = default(ApiRelationship);
                // The `rootFolder` relationship's single identifier becomes `RootFolderUrn`. It is
                // skipped when the relationship or its data is missing.
                if (source.Relationships.TryGetValue("rootFolder", out projectType) && projectType.Data != null)
                {
                    result.RootFolderUrn = ForgeDmUrn.FromString(projectType.Data.Single().Id);
                }

                var hubRelationship = default(ApiRelationship);
                if (source.Relationships.TryGetValue("hub", out hubRelationship) && hubRelationship.Data != null)
                {
                    result.HubId = hubRelationship.Data.Single().Id;
                }

                // An unparsable schema type gives `ProjectType.Unknown`.
                if (!Enum<ProjectType>.TryParse(result.SchemaType, out var type))
                {
                    type = ProjectType.Unknown;
                }

                result.Type = type;

                // Only BIM 360 schema types get here, and `ChooseType` made those `Bim360Project`
                // instances.
                if (IsBim360(result))
                {
                    if (result is Bim360Project bim360Project)
                    {
                        bim360Project.BimProjectType = ExtractBimProjectType(source);

                        var issuesContainer = default(ApiRelationship);
                        if (source.Relationships.TryGetValue("issues", out issuesContainer) && issuesContainer.Data != null)
                        {
                            bim360Project.IssuesContainerId = issuesContainer.Data.Single().Id;
                        }

                        var submittalsContainer = default(ApiRelationship);
                        if (source.Relationships.TryGetValue("submittals", out submittalsContainer) && submittalsContainer.Data != null)
                        {
                            bim360Project.SubmittalsContainerId = submittalsContainer.Data.Single().Id;
                        }
                    }
                }

                result.WebView = source.Links.ContainsKey(Constants.WebViewKey) ? source.Links[Constants.WebViewKey].Href : null;

                return result;
            }

            public override Type ChooseType(ApiResource source, string schemaType, ResolutionContext context)
            {
                if (IsBim360(schemaType))
                {
                    return typeof(Bim360Project);
                }

                return base.ChooseType(source, schemaType, context);
            }

            /// <summary>
            /// Reads `projectType` from the extension data. Without extension data it returns
            /// `Unknown`. Otherwise it returns whatever value `TryParse` leaves in its out
            /// argument, and the success flag is not checked.
            /// </summary>
            private BimProjectType ExtractBimProjectType(ApiResource source)
            {
                var extensionData = source.GetExtensionData();
                if ((object)extensionData == null)
                {
                    return BimProjectType.Unknown;
                }

                var projectTypeStr = extensionData.Value<string>("projectType");
                Enum<BimProjectType>.TryParse(projectTypeStr, out var bimProjectType);

                return bimProjectType;
            }
        }

        /// <summary>
        /// Adds the parent folder URN and web view link to the generic item conversion. The schema
        /// subtype stays `Item`, since `ChooseType` is not overridden.
        /// </summary>
        private class ItemConverter : GenericEntityConverter<Item>
        {
            public override Item Convert(ApiResource source, Item destination, ResolutionContext context)
            {
                var result = base.Convert(source, destination, context);

                var parentRef = default(ApiRelationship);
                if (source.Relationships.TryGetValue("parent", out parentRef) && parentRef.Data != null)
                {
                    result.ParentFolderUrn = ForgeDmUrn.FromString(parentRef.Data.Single().Id);
                }

                result.WebView = source.Links.ContainsKey(Constants.WebViewKey) ? source.Links[Constants.WebViewKey].Href : null;

                return result;
            }
        }

        /// <summary>
        /// Handles items given as raw JSON objects. The object is re-serialized, read back as a
        /// JSON:API resource through `JsonApiReader`, and passed to a new `ItemConverter`, so these
        /// items are converted exactly like ordinary resources.
        /// </summary>
        private class ItemJObjectConverter : ITypeConverter<JObject, Item>
        {
            public Item Convert(JObject source, Item destination, ResolutionContext context)
            {
                var resource = source.ToString(Formatting.None);
                using (var reader = new JsonApiReader(new JsonTextReader(new System.IO.StringReader(resource))))
                {
                    var apiResource = reader.ReadResource();
                    var itemConverter = new ItemConverter();
                    return itemConverter.Convert(apiResource, destination, context);
                }
            }
        }

        /// <summary>
        /// Wraps a folder listing entry by its resource type: `items` fill `Item`, `folders` fill
        /// `Folder`, and any other type leaves both null with `Unknown`.
        /// </summary>
        private class FolderContentsConverter : ITypeConverter<ApiResource, FolderContents>
        {
            public FolderContents Convert(ApiResource source, FolderContents destination, ResolutionContext context)
            {
                var contents = new FolderContents();
                switch (source.Type)
                {
                    case "items":
                        // The nested map goes through the shared `Mapper`, so the entry gets the
                        // full `ItemConverter` or `FolderConverter` handling.
                        contents.Item = Mapper.Map<ApiResource, Item>(source);
                        contents.Type = FolderContentsType.Item;
                        break;
                    case "folders":
                        contents.Folder = Mapper.Map<ApiResource, Folder>(source);
                        contents.Type = FolderContentsType.Folder;
                        break;
                    default:
                        contents.Type = FolderContentsType.Unknown;
                        break;
                }

                return contents;
            }
        }

        /// <summary>
        /// Converts versions. It always sets the owning item URN, sets storage, derivative and
        /// thumbnail ids when those relationships have data, and adds extension states for BIM 360
        /// file versions.
        /// </summary>
        private class VersionConverter : GenericEntityConverter<Version>
        {
            public override Version Convert(ApiResource source, Version destination, ResolutionContext context)
            {
                var result = base.Convert(source, destination, context);

                // The `item` relationship is required. A missing relationship or one with no
                // identifier throws, and the resulting `ItemUrn` is the key every tip-version join
                // in this class uses.
                result.ItemUrn = ForgeDmUrn.FromString(source.Relationships["item"].Data.Single().Id);

                if (source.Relationships.TryGetValue(Constants.StorageKey, out var storageRelationship))
                {
                    if (storageRelationship.Data != null)
                    {
                        result.StorageId = storageRelationship.Data.Single().Id;
                    }

                    // The storage URL comes from relationship metadata, not data, so it can be set
                    // even when `Data` is null. A missing `link` or `href` yields null.
                    result.StorageUrl = storageRelationship.Metadata?["link"]?.Value<string>("href");
                }

                if (source.Relationships.TryGetValue("derivatives", out var derivativesRelationship) && derivativesRelationship.Data != null)
                {
                    result.DerivativesId = derivativesRelationship.Data.Single().Id;
                }

                if (source.Relationships.TryGetValue("thumbnails", out var thumbnailsRelationship) && thumbnailsRelationship.Data != null)
                {
                    result.ThumbnailsId = thumbnailsRelationship.Data.Single().Id;
                }

                // Only `Bim360FileVersion` instances get the extra states. Other BIM 360 version
                // subtypes chosen below skip this step.
                if (IsBim360(result))
                {
                    if (result is Bim360FileVersion bim360Version)
                    {
                        ConvertBim360VersionItems(bim360Version, source);
                    }
                }

                result.WebView = source.Links.ContainsKey(Constants.WebViewKey) ? source.Links[Constants.WebViewKey].Href : null;

                return result;
            }

            /// <summary>
            /// Copies optional state fields from the extension data. Each absent key yields null,
            /// and when there is no extension data at all the fields are left untouched.
            /// </summary>
            public void ConvertBim360VersionItems(Bim360FileVersion bim360Version, ApiResource source)
            {
                var extensionData = source.GetExtensionData();

                if ((object)extensionData != null)
                {
                    bim360Version.ExtractionState = extensionData.TryGetValue("extractionState", StringComparison.InvariantCulture, out var extractionState) ? extractionState.Value<string>() : null;
                    bim360Version.ProcessState = extensionData.TryGetValue("processState", StringComparison.InvariantCulture, out var processState) ? processState.Value<string>() : null;
                    bim360Version.ReviewState = extensionData.TryGetValue("reviewState", StringComparison.InvariantCulture, out var reviewState) ? reviewState.Value<string>() : null;
                    bim360Version.SplittingState = extensionData.TryGetValue("splittingState", StringComparison.InvariantCulture, out var splittingState) ? splittingState.Value<string>() : null;
                    // The label is read as a nullable integer, so a present but null value also
                    // gives null.
                    bim360Version.RevisionDisplayLabel = extensionData.TryGetValue("revisionDisplayLabel", StringComparison.InvariantCulture, out var revisionDisplayLabel) ? revisionDisplayLabel.Value<int?>() : null;
                    bim360Version.ConformingStatus = extensionData.TryGetValue(Constants.ConformingStatusKey, StringComparison.InvariantCulture, out var conformingStatus) ? conformingStatus.Value<string>() : null;
                }
            }

            /// <summary>
            /// Picks the version subtype by exact schema type. For example,
            /// `versions:autodesk.bim360:File` gives `Bim360FileVersion`, while
            /// `versions:autodesk.bim360:Document` passes the BIM 360 test but matches neither
            /// string and falls back to `Version`.
            /// </summary>
            public override Type ChooseType(ApiResource source, string schemaType, ResolutionContext context)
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

                // This schema type lacks the BIM 360 marker, so it is checked outside that branch.
                if (schemaType == "versions:autodesk.infraworks:Model")
                {
                    return typeof(Bim360InfraworksModelVersion);
                }

                return base.ChooseType(source, schemaType, context);
            }
        }

        /// <summary>
        /// Builds link entries from resource metadata instead of attributes. The `$extension` block
        /// is required for the schema fields, while the link, related resource id, MIME type and
        /// extension data are set only when present with the expected JSON kind.
        /// </summary>
        private class LinkContentsConverter : ITypeConverter<ApiResource, LinkContents>
        {
            public virtual LinkContents Convert(ApiResource source, LinkContents destination, ResolutionContext context)
            {
                // The cast requires `$extension` in metadata to be a JSON object, and `new Uri`
                // below requires an absolute schema href.
                var extensionDataObj = (JObject)source.Metadata[Constants.ExtensionKey];
                var extensionType = extensionDataObj.Value<string>(Constants.ExtensionTypeKey);
                var extensionVersion = extensionDataObj.Value<string>(Constants.ExtensionVersionKey);
                var extensionSchemaUri = new Uri(extensionDataObj[Constants.ExtensionSchemaKey].Value<string>("href"));

                var linkContents = new LinkContents
                {
                    Id = source.Id,
                    SchemaType = extensionType,
                    SchemaVersion = extensionVersion,
                    SchemaUri = extensionSchemaUri,
                };

                if (source.Metadata.TryGetValue("link", out var linkObj))
                {
                    if (linkObj is JObject jLink)
                    {
                        // A `link` object without `href` makes `new Uri` throw rather than leaving
                        // `Link` null.
                        linkContents.Link = new Link(new Uri(jLink.Value<string>("href")))
                        {
                            Metadata = jLink.Value<JObject>("metadata"),
                        };
                    }
                }

                if (source.Metadata.TryGetValue("data", out var dataObj))
                {
                    if (dataObj is JObject jData)
                    {
                        linkContents.RelatedResourceId = jData.Value<string>("id");
                    }
                }

                if (source.Metadata.TryGetValue("mimeType", out var mimeTypeObj))
                {
                    if (mimeTypeObj is JValue jMimeType)
                    {
                        linkContents.MimeType = jMimeType.Value<string>();
                    }
                }

                // Only an object-valued `data` inside `$extension` is kept. Other kinds leave
                // `ExtensionData` null.
                if (extensionDataObj.TryGetValue("data", out var extensionDataObj2))
                {
                    if (extensionDataObj2 is JObject jData)
                    {
                        linkContents.ExtensionData = jData;
                    }
                }

                return linkContents;
            }
        }

        private class ReferenceContentsConverter : ITypeConverter<ApiResource, ReferenceContents>
        {
            /// <summary>
            /// Deserializes the entire metadata object into `ReferenceContents` with the shared
            /// settings, then overwrites the id and schema fields from the resource and its
            /// `$extension` block.
            /// </summary>
            public virtual ReferenceContents Convert(ApiResource source, ReferenceContents destination, ResolutionContext context)
            {
                var extensionDataObj = (JObject)source.Metadata[Constants.ExtensionKey];
                var extensionType = extensionDataObj.Value<string>(Constants.ExtensionTypeKey);
                var extensionVersion = extensionDataObj.Value<string>(Constants.ExtensionVersionKey);
                var extensionSchemaUri = new Uri(extensionDataObj[Constants.ExtensionSchemaKey].Value<string>("href"));

                var referenceContents = JsonConvert.DeserializeObject<ReferenceContents>(source.Metadata.ToString(Formatting.None), SerialiserSettings);

                referenceContents.Id = source.Id;
                referenceContents.SchemaType = extensionType;
                referenceContents.SchemaVersion = extensionVersion;
                referenceContents.SchemaUri = extensionSchemaUri;

                return referenceContents;
            }
        }

        /// <summary>
        /// Wraps an included reference target by resource type. Unlike folder contents, `versions`
        /// is also handled, and any other type yields `Unknown` with no entity set.
        /// </summary>
        private class ReferenceEntityConverter : ITypeConverter<ApiResource, ReferenceEntity>
        {
            public ReferenceEntity Convert(ApiResource source, ReferenceEntity destination, ResolutionContext context)
            {
                var entity = new ReferenceEntity();
                switch (source.Type)
                {
                    case "items":
                        entity.Item = Mapper.Map<ApiResource, Item>(source);
                        entity.Type = ReferenceEntityType.Item;
                        break;
                    case "folders":
                        entity.Folder = Mapper.Map<ApiResource, Folder>(source);
                        entity.Type = ReferenceEntityType.Folder;
                        break;
                    case "versions":
                        entity.Version = Mapper.Map<ApiResource, Version>(source);
                        entity.Type = ReferenceEntityType.Version;
                        break;
                    default:
                        entity.Type = ReferenceEntityType.Unknown;
                        break;
                }

                return entity;
            }
        }

        /// <summary>
        /// Keeps only the resource id and the `status` attribute as a string.
        /// </summary>
        private class DownloadJobConverter : ITypeConverter<ApiResource, DownloadJob>
        {
            public virtual DownloadJob Convert(ApiResource source, DownloadJob destination, ResolutionContext context)
            {
                var statusJToken = source.Attributes["status"];
                var job = new DownloadJob
                {
                    Id = source.Id,
                    Status = statusJToken.Value<string>(),
                };

                return job;
            }
        }

        private class DownloadConverter : ITypeConverter<ApiResource, Download>
        {
            public virtual Download Convert(ApiResource source, Download destination, ResolutionContext context)
            {
                // Every field is mandatory here. A missing format, storage relationship, storage
                // identifier or link href throws during mapping instead of producing a partial
                // `Download`.
                var d = new Download
                {
                    Id = source.Id,
                    Format = source.Attributes["format"].Value<string>("fileType"),
                    StorageId = source.Relationships[Constants.StorageKey].Data.Single().Id,
                    StorageSignedUrl = new Uri(source.Relationships[Constants.StorageKey].Metadata["link"].Value<string>("href"))
                };

                return d;
            }
        }

        private class PermissionsConverter : ITypeConverter<ApiResource, Permissions>
        {
            /// <summary>
            /// Reads `$extension.data.permissions` from the attributes. Each entry holds an `id`, a
            /// boolean `permission` and a `details` object, and becomes a `PermissionsDetails`
            /// keyed by that id.
            /// </summary>
            public Permissions Convert(ApiResource source, Permissions destination, ResolutionContext context)
            {
                var permissionsJArray = (JArray)source.Attributes[Constants.ExtensionKey][Constants.ExtensionDataKey]["permissions"];

                var resultingPermissionsMap = new Dictionary<string, PermissionsDetails>();
                foreach (var permissionsObj in permissionsJArray.Cast<JObject>())
                {
                    var propertyObj = (JObject)permissionsObj["details"];
                    var propertyIndex = new Dictionary<PermissionAction, bool>();

                    foreach (var propertyPair in propertyObj)
                    {
                        // A detail is kept only when its key parses as a `PermissionAction` and
                        // its value is a JSON boolean. For example, a valid action key with `true`
                        // is kept, while the same key with the string `"yes"` is dropped.
                        if (Enum<PermissionAction>.TryParse(propertyPair.Key, out var permissionAction) && propertyPair.Value.Type == JTokenType.Boolean)
                        {
                            propertyIndex[permissionAction] = propertyPair.Value.Value<bool>();
                        }
                    }

                    // Repeated ids overwrite earlier entries, so the last entry for an id is the
                    // one kept.
                    resultingPermissionsMap[permissionsObj["id"].Value<string>()] = new PermissionsDetails(permissionsObj["permission"].Value<bool>(), propertyIndex);
                }

                var result = new Permissions(resultingPermissionsMap);

                return result;
            }
        }

        /// <summary>
        /// Splits the included resources into folders, items and versions by type. Resources of
        /// other types are ignored. Each reference's `From` and `To` is then set from those
        /// entities by id.
        /// </summary>
        private class ListRefsIncludeConverter : IMappingAction<ApiDocument, ListRefsResponse>
        {
            public void Process(ApiDocument source, ListRefsResponse destination, ResolutionContext context)
            {
                var folders = new List<Folder>();
                var items = new List<Item>();
                var versions = new List<Version>();
                foreach (var include in source.Included)
                {
                    if (include.Type == Constants.FoldersType)
                    {
                        folders.Add(Mapper.Map<ApiResource, Folder>(include));
                    }

                    if (include.Type == Constants.ItemsType)
                    {
                        items.Add(Mapper.Map<ApiResource, Item>(include));
                    }

                    if (include.Type == Constants.VersionsType)
                    {
                        versions.Add(Mapper.Map<ApiResource, Version>(include));
                    }
                }

                destination.IncludedFolders = folders;
                destination.IncludedItems = items;
                destination.IncludedVersions = versions;

                // A document whose relationship yielded no references still gets a non-null empty
                // array, so the loop below is safe to run.
                if (destination.References == null)
                {
                    destination.References = new ReferenceListEntity[] { };
                }

                // The lookup list runs folders, then items, then versions, and `FirstOrDefault`
                // returns the first match. A folder therefore shadows an item or version with the
                // same id, and an unmatched id sets the endpoint to null.
                var forgeEntities = folders.Concat<ForgeEntity>(items).Concat(versions).ToList();
                foreach (var refEntry in destination.References)
                {
                    if (refEntry.Meta != null)
                    {
                        // This is a linear search per endpoint, so the cost grows with references
                        // times included entities.
                        refEntry.Meta.From = forgeEntities.FirstOrDefault(x => x.Id == refEntry.Meta.FromId);
                        refEntry.Meta.To = forgeEntities.FirstOrDefault(x => x.Id == refEntry.Meta.ToId);
                    }
                }
            }
        }

        /// <summary>
        /// Keys each included version by the id in its single `item` relationship, then sets it as
        /// `TipVersion` on the listed item with that id. Items without a matching version are left
        /// unchanged.
        /// </summary>
        private class ListItemsIncludeConverter : IMappingAction<ApiDocument, ListItemsResponse>
        {
            public void Process(ApiDocument source, ListItemsResponse destination, ResolutionContext context)
            {
                var versions = new Dictionary<string, Version>();

                foreach (var include in source.Included)
                {
                    if (include.Type == Constants.VersionsType)
                    {
                        var version = Mapper.Map<ApiResource, Version>(include);
                        // Collection-valued or empty `item` relationships are skipped, so only a
                        // version naming exactly one item is indexed.
                        if (include.Relationships.TryGetValue("item", out var itemRelationship)
                            && itemRelationship.Data != null && !itemRelationship.IsCollection)
                        {
                            var itemIdentifier = itemRelationship.Data.SingleOrDefault();
                            if (itemIdentifier != null)
                            {
                                var itemId = itemIdentifier.Id;
                                // `Add` throws `ArgumentException` when two included versions name
                                // the same item, unlike the indexer-based joins above, which keep
                                // the last one.
                                versions.Add(itemId, version);
                            }
                        }
                    }
                }

                foreach (var item in destination.Items)
                {
                    // Ids are compared as exact strings, not as parsed URNs as in the other
                    // tip-version joins.
                    if (versions.TryGetValue(item.Id, out var version))
                    {
                        item.TipVersion = version;
                    }
                }
            }
        }
        #endregion
    }
}
