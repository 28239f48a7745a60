/*
 * Turns typed request objects into REST calls against the data management endpoints through one
 * injected fluent client. Each public method first runs its guards, then appends path fragments
 * under the data/v1, project/v1 or data/download/v1 root, and awaits a JSON:API read, a JSON:API
 * send, a form-data post or a job-status read. Write methods build an ApiResource with attributes,
 * relationships and metadata, wrap it in a single-resource ApiDocument and send it with PATCH or
 * POST. While the body is built, a structured log template grows in step with its parameter list,
 * so placeholders and values keep the same order. Every call shares the same client, logger and
 * serializer settings, all set up once in the constructor; disposing this class disposes the
 * client.
 */
using Autodesk.Extensions;
using Autodesk.Extensions.Collections;
using Autodesk.Extensions.Comparison;
using Autodesk.Extensions.Logging;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Autodesk.Forge.Dm.Client.Entities.Responses;
using Autodesk.Forge.Dm.Client.Internal;
using Autodesk.Forge.Dm.Client.Logging;
using Autodesk.Http.Fluent;
using Autodesk.Http.JsonApi;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.Forge.Dm.Client
{
    /// <summary>
    /// Holds no per-call state: every method builds a new request chain from the three readonly
    /// fields, so nothing from one call is carried into the next.
    /// </summary>
    public sealed class ForgeDmClient : IForgeDmClient
    {
        /// <summary>
        /// Every method starts its builder from this client, and Dispose disposes it, so this class
        /// owns the client it is given.
        /// </summary>
        private readonly IFluentRestClient _client;
        /// <summary>
        /// Passed into every BuildRequest call, together with a LogId and a CallerLocation, so each
        /// operation logs through the same typed logger.
        /// </summary>
        private readonly ILogger<ForgeDmClient> _logger;
        /// <summary>
        /// Created once in the constructor and then passed to every read and send below; anything
        /// added to it later would affect every operation.
        /// </summary>
        private readonly JsonSerializerSettings _jsonSerializerSettings;

        public ForgeDmClient(IFluentRestClient client, ILogger<ForgeDmClient> logger, Autodesk.Extensions.Json.Serialization.IJsonSerializationSettingsProvider serializationSettingsProvider)
        {
            // The three guards run before any field is set and before the provider is called, so
            // construction stops before CreateSerializerSettings runs on a bad argument.
            Check.IsNotNull(client, "client");
            Check.IsNotNull(logger, "logger");
            Check.IsNotNull(serializationSettingsProvider, "serializationSettingsProvider");

            _client = client;
            _logger = logger;
            // The settings are taken once. DocumentJsonConverter is appended after whatever
            // converters the provider supplied, and Json.NET uses the first converter in the list
            // that accepts a type, so provider converters are tried before it.
            _jsonSerializerSettings = serializationSettingsProvider.CreateSerializerSettings();
            _jsonSerializerSettings.Converters.Add(new DocumentJsonConverter());
        }

        /// <summary>
        /// Disposes the injected client, so any call made after Dispose goes through a disposed
        /// client, and the client passed to the constructor should not be used elsewhere
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            _client.Dispose();
        }

        /// <summary>
        /// Reads one folder with GET data/v1/projects/{Project}/folders/{encoded FolderUrn} and
        /// deserializes the result as GetFolderResponse with the shared settings.
        /// </summary>
        public async Task<GetFolderResponse> GetFolder(GetFolderRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            // Project must be non-blank because it becomes a path segment; an empty value would
            // leave the projects segment without an id.
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            // The URN is URL-encoded before it becomes a fragment, so characters inside it cannot
            // split the segment; a URN string like urn:a:b/c becomes urn%3Aa%3Ab%2Fc. Project is
            // appended as given, without encoding.
            var response = await _client
                .BuildRequest(_logger, LogId.GetFolder, new CallerLocation(), "Getting folder {FolderUrn}",
                                                            request.FolderUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .GetJsonApi<GetFolderResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads one page of a folder's contents, with optional filters and the includeHidden flag,
        /// at folders/{encoded urn}/contents.
        /// </summary>
        public async Task<GetFolderContentsResponse> GetFolderContents(GetFolderContentsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            // Filters must be a collection, even an empty one, because the loop below enumerates
            // it. An empty collection adds no query items.
            Check.IsNotNull(request.Filters, "Filters");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            // The defaults here only feed the guards: a null PageNumber is checked as 0 and a null
            // PageLimit as 200. The query below still receives the original nullable values, never
            // these defaults.
            Check.IsPositiveOrZero(request.PageNumber ?? 0, "PageNumber");
            // Only an explicit limit is really tested, since null is replaced by 200 before the
            // check; a limit of 0 or less is what this positive check is meant to stop.
            Check.IsPositive(request.PageLimit ?? 200, "PageLimit");

            var requestBuilder = _client
                .BuildRequest(_logger, LogId.GetFolderContents, new CallerLocation(), "Getting a page of contents of folder {FolderUrn} at number {PageNumber} with a limit of {PageLimit}", request.FolderUrn, request.PageNumber, request.PageLimit)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .AddPathFragment("contents");

            // Each filter becomes one query item whose values are joined with commas; a filter
            // keyed filter[type] with values a and b is sent as filter[type]=a,b. An empty value
            // list produces an empty string.
            foreach (var filter in request.Filters)
            {
                requestBuilder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            // Unlike GetItemVersions, page[number], page[limit] and includeHidden are always
            // passed here, even when null. Whether a null value appears in the URL depends on the
            // builder's QueryItem overload.
            var response = await requestBuilder
                .QueryItem("page[number]", request.PageNumber)
                .QueryItem("page[limit]", request.PageLimit)
                .QueryItem("includeHidden", request.IncludeHidden)
                .GetJsonApi<GetFolderContentsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Sends a partial update of a folder. Only the properties that are set on the request go
        /// into the resource, and each one adds a clause to the log message.
        /// </summary>
        public async Task<PatchFolderResponse> PatchFolder(PatchFolderRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            // The resource type is folders and its Id is the URN string, which matches the folder
            // named in the path.
            var resource = new ApiResource("folders") { Id = request.FolderUrn.ToString() };

            // The template and the parameter list grow together: each block below appends exactly
            // one placeholder and adds exactly one value. With Name "A" and Hidden true the
            // template becomes "Patching folder {FolderUrn} with new name {FolderName} with new
            // hidden value {Hidden}" with the values [urn, "A", true].
            var messageTemplate = "Patching folder {FolderUrn}";
            var messageParams = new List<object> { request.FolderUrn };

            // This is a null check, not an emptiness check, so an empty string is still sent as
            // the new name.
            if (request.Name != null)
            {
                resource.Attributes["name"] = request.Name;
                messageTemplate += " with new name {FolderName}";
                messageParams.Add(request.Name);
            }

            if (request.DisplayName != null)
            {
                resource.Attributes["displayName"] = request.DisplayName;
                messageTemplate += " with new display name {FolderDisplayName}";
                messageParams.Add(request.DisplayName);
            }

            // Hidden is nullable, so false is sent as a real change, while null leaves the
            // attribute out entirely.
            if (request.Hidden.HasValue)
            {
                resource.Attributes["hidden"] = request.Hidden.Value;
                messageTemplate += " with new hidden value {Hidden}";
                messageParams.Add(request.Hidden);
            }

            if (request.Extension != null)
            {
                // JObject.FromObject serializes with Json.NET's default serializer, not
                // _jsonSerializerSettings, so DocumentJsonConverter does not shape the extension.
                // The same JObject is both sent and logged.
                var extension = JObject.FromObject(request.Extension);
                resource.Attributes["extension"] = extension;
                messageTemplate += " with new extension data {PatchExtensionData}";
                messageParams.Add(extension);
            }

            // A move is written as a parent relationship whose data is a single folders identifier
            // built from ParentFolderUrn. Leaving ParentFolderUrn null keeps the folder where it
            // is.
            if (request.ParentFolderUrn != null)
            {
                resource.Relationships.Add("parent", new ApiRelationship()
                {
                    Data = new ApiResourceIdentifier(request.ParentFolderUrn.ToString(), "folders").AsEnumerable()
                });
                messageTemplate += " with new parent {ParentFolderUrn}";
                messageParams.Add(request.ParentFolderUrn);
            }

            // One resource with IsCollection false, the same single-resource form used by every
            // write in this class.
            var document = new ApiDocument
            {
                Resources = resource.AsEnumerable(),
                IsCollection = false
            };


            // PATCH goes to the same path that GetFolder reads. The finished template and the
            // array of values are logged together, and the reply is deserialized as
            // PatchFolderResponse.
            var response = await _client
                .BuildRequest(_logger, LogId.PatchFolder, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .PATCH
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .SendAsJsonApi<PatchFolderResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads one item by URN; includePathInProject is forwarded from the request as a query
        /// item with whatever value it holds.
        /// </summary>
        public async Task<GetItemResponse> GetItem(GetItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetItem, new CallerLocation(), "Getting item {ItemUrn}", request.ItemUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .QueryItem("includePathInProject", request.IncludePathInProject)
                .GetJsonApi<GetItemResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Looks up an item by path instead of by URN. Path must be non-blank, while BaseFolderUrn
        /// is optional and is neither checked nor encoded here. Both go into the query of
        /// items/byPath, and the reply has the same GetItemResponse shape as GetItem.
        /// </summary>
        public async Task<GetItemResponse> GetItemByPath(GetItemByPathRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            Check.IsNotNullOrWhitespace(request.Path, "Path");

            // The log names Path, BaseFolderUrn and Project, in that order, so a missing base
            // folder simply logs as null.
            var response = await _client
                .BuildRequest(_logger, LogId.GetItemByPath, new CallerLocation(), "Getting item by path {Path} BaseFolderUrn {BaseFolderUrn} in project {Project}", request.Path, request.BaseFolderUrn, request.Project)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment("byPath")
                .QueryItem("path", request.Path)
                .QueryItem("baseFolderUrn", request.BaseFolderUrn)
                .QueryItem("includePathInProject", request.IncludePathInProject)
                .GetJsonApi<GetItemResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads the tip version of an item from items/{encoded urn}/tip and returns the same
        /// GetVersionResponse type that GetVersion returns.
        /// </summary>
        public async Task<GetVersionResponse> GetItemVersionTip(GetItemVersionTipRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetItemVersionTip, new CallerLocation(), "Getting tip version of item {ItemUrn}", request.ItemUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .AddPathFragment("tip")
                .GetJsonApi<GetVersionResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads one page of an item's versions, with optional filters, from items/{encoded
        /// urn}/versions.
        /// </summary>
        public async Task<GetVersionsResponse> GetItemVersions(GetItemVersionsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNull(request.Filters, "Filters");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            // Same guard pattern as GetFolderContents: nulls are checked as 0 and 200 but are
            // never sent as those defaults.
            Check.IsPositiveOrZero(request.PageNumber ?? 0, "PageNumber");
            Check.IsPositive(request.PageLimit ?? 200, "PageLimit");

            var requestBuilder = _client
                .BuildRequest(_logger, LogId.GetItemVersions, new CallerLocation(), "Getting a page of versions of item {ItemUrn} at number {PageNumber} with a limit of {PageLimit}", request.ItemUrn, request.PageNumber, request.PageLimit)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .AddPathFragment("versions");

            // Filters are comma-joined per key, exactly as in the other list methods.
            foreach (var filter in request.Filters)
            {
                requestBuilder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            // The paging items are added only when set, so a request with both values null sends
            // no paging items at all, unlike GetFolderContents.
            if (request.PageNumber != null)
            {
                requestBuilder.QueryItem(true, "page[number]", request.PageNumber);
            }
            if (request.PageLimit != null)
            {
                requestBuilder.QueryItem(true, "page[limit]", request.PageLimit);
            }

            var response = await requestBuilder
                .GetJsonApi<GetVersionsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Gets the folder that holds an item from items/{encoded urn}/parent, typed as
        /// GetFolderResponse like GetFolder.
        /// </summary>
        public async Task<GetFolderResponse> GetItemParentFolder(GetItemParentFolderRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetItemParentFolder, new CallerLocation(), "Getting parent folder of item {ItemUrn}", request.ItemUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .AddPathFragment("parent")
                .GetJsonApi<GetFolderResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads the link relationships of an item from items/{encoded urn}/relationships/links,
        /// typed as GetLinksResponse like the folder and version variants.
        /// </summary>
        public async Task<GetLinksResponse> GetItemRelationshipsLinks(GetItemRelationshipsLinksRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetItemRelationshipsLinks, new CallerLocation(), "Getting links for item {ItemUrn}", request.ItemUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("links")
                .GetJsonApi<GetLinksResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Sends a partial update of an item, built like PatchFolder but with reserved instead of
        /// name. Unset properties are left out of the body and out of the log.
        /// </summary>
        public async Task<PatchItemResponse> PatchItem(PatchItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            // The resource type is items and its Id is the same URN string that is encoded into
            // the path below.
            var resource = new ApiResource("items") { Id = request.ItemUrn.ToString() };

            var messageTemplate = "Patching item {ItemUrn}";
            var messageParams = new List<object> { request.ItemUrn };

            if (request.DisplayName != null)
            {
                resource.Attributes["displayName"] = request.DisplayName;
                messageTemplate += " with new display name {ItemDisplayName}";
                messageParams.Add(request.DisplayName);
            }

            // Hidden.Value and Reserved.Value are logged as plain bools. Because the fields are
            // nullable, false is sent as a change and null is skipped.
            if (request.Hidden.HasValue)
            {
                resource.Attributes["hidden"] = request.Hidden.Value;
                messageTemplate += " with new hidden value {Hidden}";
                messageParams.Add(request.Hidden.Value);
            }

            if (request.Reserved.HasValue)
            {
                resource.Attributes["reserved"] = request.Reserved.Value;
                messageTemplate += " with new reserved value {Reserved}";
                messageParams.Add(request.Reserved.Value);
            }

            if (request.Extension != null)
            {
                // The extension is turned into a JObject once, and that one object is used both as
                // the attribute value and as the log value.
                var extension = JObject.FromObject(request.Extension);
                resource.Attributes["extension"] = extension;
                messageTemplate += " with new extension data {PatchExtensionData}";
                messageParams.Add(extension);
            }

            // The parent relationship moves the item to ParentFolderUrn. This value is logged
            // under {FolderUrn}, the placeholder name that the other item-related templates in
            // this class use for a folder.
            if (request.ParentFolderUrn != null)
            {
                resource.Relationships.Add("parent", new ApiRelationship()
                {
                    Data = new ApiResourceIdentifier(request.ParentFolderUrn.ToString(), "folders").AsEnumerable()
                });
                messageTemplate += " with new parent {FolderUrn}";
                messageParams.Add(request.ParentFolderUrn);
            }

            var document = new ApiDocument
            {
                Resources = resource.AsEnumerable(),
                IsCollection = false
            };

            // PATCH to items/{encoded urn} under the project. The reply is typed as
            // PatchItemResponse.
            var response = await _client
                .BuildRequest(_logger, LogId.PatchItem, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .PATCH
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .SendAsJsonApi<PatchItemResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Lists the ref entities of a folder from folders/{encoded urn}/refs, with each filter
        /// sent as a comma-joined query item. The reply is typed as GetRefsEntitiesResponse.
        /// </summary>
        public async Task<GetRefsEntitiesResponse> GetFolderRefs(GetFolderRefsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var builder = _client
                .BuildRequest(_logger, LogId.GetFolderRefs, new CallerLocation(), "Getting refs for folder {FolderUrn}", request.FolderUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .AddPathFragment("refs");

            // Request.Filters is enumerated here without a guard of its own in this method. Each
            // key gets the values joined with commas.
            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            var response = await builder
                .GetJsonApi<GetRefsEntitiesResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Uses the same filters as GetFolderRefs, but reads relationships/refs, and the reply is
        /// typed as GetRefsResponse instead of GetRefsEntitiesResponse.
        /// </summary>
        public async Task<GetRefsResponse> GetFolderRelationshipsRefs(GetFolderRelationshipsRefsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var builder = _client
                .BuildRequest(_logger, LogId.GetFolderRelationshipsRefs, new CallerLocation(), "Getting relationships of type ref for folder {FolderUrn}", request.FolderUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("refs");

            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            var response = await builder
                .GetJsonApi<GetRefsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads the link relationships of a folder. No filters or paging are passed.
        /// </summary>
        public async Task<GetLinksResponse> GetFolderRelationshipsLinks(GetFolderRelationshipsLinksRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetFolderRelationshipsLinks, new CallerLocation(), "Getting relationships of type links for folder {FolderUrn}", request.FolderUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("links")
                .GetJsonApi<GetLinksResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Item counterpart of GetFolderRefs: items/{encoded urn}/refs with comma-joined filters,
        /// typed as GetRefsEntitiesResponse.
        /// </summary>
        public async Task<GetRefsEntitiesResponse> GetItemRefs(GetItemRefsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var builder = _client
                .BuildRequest(_logger, LogId.GetItemRefs, new CallerLocation(), "Getting refs for item {ItemUrn}", request.ItemUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .AddPathFragment("refs");

            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            var response = await builder
                .GetJsonApi<GetRefsEntitiesResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Item counterpart of GetFolderRelationshipsRefs, reading items/{encoded
        /// urn}/relationships/refs.
        /// </summary>
        public async Task<GetRefsResponse> GetItemRelationshipsRefs(GetItemRelationshipsRefsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var builder = _client
                .BuildRequest(_logger, LogId.GetItemRelationshipsRefs, new CallerLocation(), "Getting relationships of type ref for item {ItemUrn}", request.ItemUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("refs");

            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            var response = await builder
                .GetJsonApi<GetRefsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Posts a ref from the folder in the path to ResourceUrn. The body resource is typed
        /// folders with Id ResourceUrn and carries the extension in its metadata, not its
        /// attributes. The reply is an EmptyResponse.
        /// </summary>
        public async Task<EmptyResponse> CreateFolderRef(CreateFolderRefRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            Check.IsNotNull(request.ResourceUrn, "ResourceUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            // Extension is guarded because both the metadata below and the {ForgeType} log value
            // read from it.
            Check.IsNotNull(request.Extension, "Extension");

            // The metadata is a new JObject holding only the serialized extension, shaped as
            // {"extension": {...}}. The resource is wrapped as a one-element sequence for the
            // document.
            IEnumerable<ApiResource> resources = new ApiResource()
            {
                Type = "folders",
                Id = request.ResourceUrn.ToString(),
                Metadata = new JObject() { { "extension", JObject.FromObject(request.Extension) } }
            }.AsEnumerable();
            var document = new ApiDocument()
            {
                IsCollection = false,
                Resources = resources
            };

            // The log has three values in placeholder order: the folder URN, the resource URN and
            // Extension.Type.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateFolderRef, new CallerLocation(), "Creating ref between folder {FolderUrn} and resource {ResourceUrn} of type {ForgeType}", request.FolderUrn, request.ResourceUrn, request.Extension.Type)
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("refs")
                .SendAsJsonApiEmptyResponse(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Same construction as CreateFolderRef, with the path under items and the body resource
        /// typed items.
        /// </summary>
        public async Task<EmptyResponse> CreateItemRef(CreateItemRefRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ItemUrn, "ItemUrn");
            Check.IsNotNull(request.ResourceUrn, "ResourceUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            Check.IsNotNull(request.Extension, "Extension");

            // Here the Id is again ResourceUrn, while ItemUrn is used only in the path and the
            // log.
            IEnumerable<ApiResource> resources = new ApiResource()
            {
                Type = "items",
                Id = request.ResourceUrn.ToString(),
                Metadata = new JObject() { { "extension", JObject.FromObject(request.Extension) } }
            }.AsEnumerable();
            var document = new ApiDocument()
            {
                IsCollection = false,
                Resources = resources
            };

            var response = await _client
                .BuildRequest(_logger, LogId.CreateItemRef, new CallerLocation(), "Creating ref between item {ItemUrn} and resource {ResourceUrn} of type {ForgeType}", request.ItemUrn, request.ResourceUrn, request.Extension.Type)
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .AddPathFragment(WebUtility.UrlEncode(request.ItemUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("refs")
                .SendAsJsonApiEmptyResponse(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Version form of the ref creators: the path is under versions/{encoded VersionUrn}, and
        /// the body resource is typed versions.
        /// </summary>
        public async Task<EmptyResponse> CreateVersionRef(CreateVersionRefRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNull(request.ResourceUrn, "ResourceUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            Check.IsNotNull(request.Extension, "Extension");

            IEnumerable<ApiResource> resources = new ApiResource()
            {
                Type = "versions",
                Id = request.ResourceUrn.ToString(),
                Metadata = new JObject() { { "extension", JObject.FromObject(request.Extension) } }
            }.AsEnumerable();
            var document = new ApiDocument()
            {
                IsCollection = false,
                Resources = resources
            };

            var response = await _client
                .BuildRequest(_logger, LogId.CreateVersionRef, new CallerLocation(), "Creating ref between version {VersionUrn} and resource {ResourceUrn} of type {ForgeType}", request.VersionUrn, request.ResourceUrn, request.Extension.Type)
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("refs")
                .SendAsJsonApiEmptyResponse(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Adds a link to a version. Everything goes into the metadata of a links resource: an
        /// optional mimeType, an optional link object, optional data, and always extension.
        /// </summary>
        public async Task<EmptyResponse> CreateVersionLink(CreateVersionLinkRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNull(request.NewLinkId, "NewLinkId");
            Check.IsNotNull(request.Extension, "Extension");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            // At least one target is required. This guard throws ArgumentException directly
            // instead of going through Check, and passes "request" as the parameter name.
            if (request.Link == null && request.Resource == null)
            {
                throw new ArgumentException("Specify at least one of Link and Resource", "request");
            }

            // The two leading values are {LinkId} and then {VersionUrn}, in template order, not in
            // the order they appear in the path.
            var messageTemplate = "Creating link {LinkId} on version {VersionUrn}";
            var messageParams = new List<object> { request.NewLinkId, request.VersionUrn };

            var metadata = new JObject();
            if (request.MimeType != null)
            {
                // mimeType is set only when provided, so a request without it sends no mimeType
                // key.
                metadata["mimeType"] = request.MimeType;
                messageTemplate += " with mimeType {MimeType}";
                messageParams.Add(request.MimeType);
            }

            if (request.Link != null)
            {
                // href is written from Link.Href whenever Link is present, without a null check.
                // Link.Metadata is nested inside the link object only when it is present.
                var linkProp = new JObject() { { "href", request.Link.Href } };
                if (request.Link.Metadata != null)
                {
                    linkProp["metadata"] = request.Link.Metadata;
                }
                // With a mime type m and a link href h, metadata becomes {"mimeType": m, "link":
                // {"href": h}}, and extension is added below.
                metadata["link"] = linkProp;
                messageTemplate += " to URI {LinkUri}";
                messageParams.Add(request.Link.Href);
            }

            if (request.Resource != null)
            {
                // The whole Resource object is serialized under data, but only its Id is logged,
                // under {LinkResourceId}.
                metadata["data"] = JObject.FromObject(request.Resource);
                messageTemplate += " to resource {LinkResourceId}";
                messageParams.Add(request.Resource.Id);
            }

            // Written last and always, after the Extension guard, so every created link carries an
            // extension.
            metadata["extension"] = JObject.FromObject(request.Extension);

            // The link Id is the caller's NewLinkId, not one assigned by the server. It goes into
            // the body as given.
            ApiResource resource = new ApiResource()
            {
                Type = "links",
                Id = request.NewLinkId,
                Metadata = metadata
            };

            var document = new ApiDocument()
            {
                IsCollection = false,
                Resources = resource.AsEnumerable()
            };

            // POST to versions/{encoded urn}/relationships/links. The reply is an EmptyResponse,
            // so nothing about the new link is returned here.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateVersionLink, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("links")
                .SendAsJsonApiEmptyResponse(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Patches one existing link, named by LinkId in the path and URL-encoded like the URN.
        /// Every part of the body is optional, and empty parts collapse to null before sending.
        /// </summary>
        public async Task<PatchVersionLinkResponse> PatchVersionLink(PatchVersionLinkRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");
            Check.IsNotNullOrWhitespace(request.LinkId, "LinkId");

            var messageTemplate = "Patching link {LinkId} on version {VersionUrn}";
            var messageParams = new List<object> { request.LinkId, request.VersionUrn };

            var metadata = new JObject();
            if (request.MimeType != null)
            {
                metadata["mimeType"] = request.MimeType;
                messageTemplate += " with new mimeType {MimeType}";
                messageParams.Add(request.MimeType);
            }

            if (request.Link != null)
            {
                // Only the parts that are set go into the link object. The metadata part logs a
                // clause with no placeholder and adds no value, so the parameter list stays
                // aligned with the template.
                var linkProp = new JObject();
                if (request.Link.Href != null)
                {
                    linkProp["href"] = request.Link.Href;
                    messageTemplate += " with new URI {LinkUri}";
                    messageParams.Add(request.Link.Href);
                }
                if (request.Link.Metadata != null)
                {
                    linkProp["metadata"] = request.Link.Metadata;
                    messageTemplate += " with new URI metadata";
                }
                // If Link is given but has neither href nor metadata, the link key is still
                // assigned a C# null. Json.NET stores that as an explicit JSON null entry, and the
                // entry alone makes metadata.HasValues true.
                metadata["link"] = linkProp.HasValues ? linkProp : null;
            }

            if (request.Resource != null)
            {
                metadata["data"] = JObject.FromObject(request.Resource);
                messageTemplate += " with new resource {LinkResourceId}";
                messageParams.Add(request.Resource.Id);
            }

            // Unlike CreateVersionLink, the extension is optional here, and a null extension
            // leaves it out.
            if (request.Extension != null)
            {
                JObject extension = JObject.FromObject(request.Extension);
                metadata["extension"] = extension;
                messageTemplate += " with new extension {PatchExtensionData}";
                messageParams.Add(extension);
            }


            // With no optional parts at all, metadata stays empty and the links resource is sent
            // with Metadata null. For example, a request with only LinkId, VersionUrn and Project
            // sends a links resource carrying no metadata.
            ApiResource resource = new ApiResource()
            {
                Type = "links",
                Id = request.LinkId,
                Metadata = metadata.HasValues ? metadata : null
            };

            var document = new ApiDocument()
            {
                IsCollection = false,
                Resources = resource.AsEnumerable()
            };

            // PATCH to relationships/links/{encoded LinkId}, one segment deeper than the POST in
            // CreateVersionLink. The reply is typed as PatchVersionLinkResponse.
            var response = await _client
                .BuildRequest(_logger, LogId.PatchVersionLink, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .PATCH
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("links")
                .AddPathFragment(WebUtility.UrlEncode(request.LinkId))
                .SendAsJsonApi<PatchVersionLinkResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Version counterpart of GetFolderRefs, reading versions/{encoded urn}/refs with
        /// comma-joined filters.
        /// </summary>
        public async Task<GetRefsEntitiesResponse> GetVersionRefs(GetVersionRefsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var builder = _client
                .BuildRequest(_logger, LogId.GetVersionRefs, new CallerLocation(), "Getting refs for version {VersionUrn}", request.VersionUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("refs");

            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            var response = await builder
                .GetJsonApi<GetRefsEntitiesResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Version counterpart of GetFolderRelationshipsRefs, reading versions/{encoded
        /// urn}/relationships/refs.
        /// </summary>
        public async Task<GetRefsResponse> GetVersionRelationshipsRefs(GetVersionRelationshipsRefsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var builder = _client
                .BuildRequest(_logger, LogId.GetVersionRelationshipsRefs, new CallerLocation(), "Getting relationships of type ref for version {VersionUrn}", request.VersionUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("refs");

            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            var response = await builder
                .GetJsonApi<GetRefsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads one version by URN. It returns the same type as GetItemVersionTip, which reaches a
        /// version through its item instead.
        /// </summary>
        public async Task<GetVersionResponse> GetVersion(GetVersionRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetVersion, new CallerLocation(), "Getting version {VersionUrn}", request.VersionUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .GetJsonApi<GetVersionResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Goes from a version up to its item at versions/{encoded urn}/item. The reply is typed as
        /// GetItemResponse, like GetItem.
        /// </summary>
        public async Task<GetItemResponse> GetVersionItem(GetVersionItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetVersionItem, new CallerLocation(), "Getting parent item of version {VersionUrn}", request.VersionUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("item")
                .GetJsonApi<GetItemResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads the link relationships of a version, which are the ones that CreateVersionLink and
        /// PatchVersionLink write.
        /// </summary>
        public async Task<GetLinksResponse> GetVersionRelationshipsLinks(GetVersionRelationshipsLinksRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetVersionRelationshipsLinks, new CallerLocation(), "Getting relationships of type link for version {VersionUrn}", request.VersionUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("relationships")
                .AddPathFragment("links")
                .GetJsonApi<GetLinksResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads the download formats for a version at versions/{encoded urn}/downloadFormats.
        /// </summary>
        public async Task<GetVersionDownloadFormatsResponse> GetVersionDownloadFormats(GetVersionDownloadFormatsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetVersionDownloadFormats, new CallerLocation(), "Getting available download formats for version {VersionUrn}", request.VersionUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("downloadFormats")
                .GetJsonApi<GetVersionDownloadFormatsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Uses the non-generic GetJsonApi, so the caller gets an untyped JsonApiResponse instead
        /// of a dedicated response class.
        /// </summary>
        public async Task<JsonApiResponse> GetVersionDownloads(GetVersionDownloadsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetVersionDownloads, new CallerLocation(), "Getting downloads for version {VersionUrn}", request.VersionUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .AddPathFragment("downloads")
                .GetJsonApi(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Sends a partial update of a version. Only name, displayName and extension can change
        /// here, and no relationships are sent.
        /// </summary>
        public async Task<PatchVersionResponse> PatchVersion(PatchVersionRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            // The resource type is versions and its Id is the URN string; the log template starts
            // with that URN and then grows one clause per set property.
            var resource = new ApiResource("versions") { Id = request.VersionUrn.ToString() };

            var messageTemplate = "Patching version {VersionUrn}";
            var messageParams = new List<object> { request.VersionUrn };

            if (request.Name != null)
            {
                resource.Attributes["name"] = request.Name;
                messageTemplate += " with new name {VersionName}";
                messageParams.Add(request.Name);
            }

            if (request.DisplayName != null)
            {
                resource.Attributes["displayName"] = request.DisplayName;
                messageTemplate += " with new display name {VersionDisplayName}";
                messageParams.Add(request.DisplayName);
            }

            if (request.Extension != null)
            {
                var extension = JObject.FromObject(request.Extension);
                resource.Attributes["extension"] = extension;
                messageTemplate += " with new extension data {PatchExtensionData}";
                messageParams.Add(extension);
            }

            var document = new ApiDocument
            {
                Resources = resource.AsEnumerable(),
                IsCollection = false
            };

            // PATCH to versions/{encoded urn}. The reply is typed as PatchVersionResponse.
            var response = await _client
                .BuildRequest(_logger, LogId.PatchVersion, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .PATCH
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .AddPathFragment(WebUtility.UrlEncode(request.VersionUrn.ToString()))
                .SendAsJsonApi<PatchVersionResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Lists hubs with optional filters. The hub and project calls use the project/v1 root
        /// instead of data/v1.
        /// </summary>
        public async Task<GetHubsResponse> GetHubs(GetHubsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Filters, "Filters");

            // The log template has no placeholders, so no values are passed.
            var builder = _client
                .BuildRequest(_logger, LogId.GetHubs, new CallerLocation(), "Getting available hubs")
                .GET
                .AddPathFragment("project")
                .AddPathFragment("v1")
                .AddPathFragment("hubs");

            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            var response = await builder
                .GetJsonApi<GetHubsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads one hub. HubId is appended as a path fragment without URL encoding, unlike the
        /// URNs in the data calls.
        /// </summary>
        public async Task<GetHubResponse> GetHub(GetHubRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.HubId, "HubId");

            var response = await _client
                .BuildRequest(_logger, LogId.GetHub, new CallerLocation(), "Getting hub {HubId}", request.HubId)
                .GET
                .AddPathFragment("project")
                .AddPathFragment("v1")
                .AddPathFragment("hubs")
                .AddPathFragment(request.HubId)
                .GetJsonApi<GetHubResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Lists the projects of a hub with filters and optional paging. The paging keys come from
        /// Constants instead of literals, and, as in GetItemVersions, they are added only when set.
        /// </summary>
        public async Task<GetProjectsResponse> GetHubProjects(GetHubProjectsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.HubId, "HubId");
            Check.IsNotNull(request.Filters, "Filters");

            var builder = _client
                .BuildRequest(_logger, LogId.GetHubProjects, new CallerLocation(), "Getting projects contained in hub {HubId}", request.HubId)
                .GET
                .AddPathFragment("project")
                .AddPathFragment("v1")
                .AddPathFragment("hubs")
                .AddPathFragment(request.HubId)
                .AddPathFragment("projects");

            // Filters are joined with commas per key before the paging items are added.
            foreach (var filter in request.Filters)
            {
                builder.QueryItem(true, filter.Key, string.Join(",", filter.Value));
            }

            if (request.PageNumber != null)
            {
                builder.QueryItem(true, Constants.PageParamsNumberKey, request.PageNumber);
            }

            if (request.PageLimit != null)
            {
                builder.QueryItem(true, Constants.PageParamsLimitKey, request.PageLimit);
            }
            var response = await builder
                .GetJsonApi<GetProjectsResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads one project of a hub. Both ids are appended unencoded, HubId first, and both
        /// appear in the log in ProjectId, HubId order.
        /// </summary>
        public async Task<GetProjectResponse> GetHubProject(GetHubProjectRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.HubId, "HubId");
            Check.IsNotNull(request.ProjectId, "ProjectId");

            var response = await _client
                .BuildRequest(_logger, LogId.GetHubProject, new CallerLocation(), "Getting project {ProjectId} contained in hub {HubId}", request.ProjectId, request.HubId)
                .GET
                .AddPathFragment("project")
                .AddPathFragment("v1")
                .AddPathFragment("hubs")
                .AddPathFragment(request.HubId)
                .AddPathFragment("projects")
                .AddPathFragment(request.ProjectId)
                .GetJsonApi<GetProjectResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Lists the top folders of a project. The three flags go into the query exactly as they
        /// are on the request, null included.
        /// </summary>
        public async Task<GetFoldersResponse> GetHubProjectTopFolders(GetHubProjectTopFoldersRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.HubId, "HubId");
            Check.IsNotNull(request.ProjectId, "ProjectId");

            var response = await _client
                .BuildRequest(_logger, LogId.GetHubProjectTopFolders, new CallerLocation(), "Getting top folders for project {ProjectId} contained in hub {HubId}", request.ProjectId, request.HubId)
                .GET
                .AddPathFragment("project")
                .AddPathFragment("v1")
                .AddPathFragment("hubs")
                .AddPathFragment(request.HubId)
                .AddPathFragment("projects")
                .AddPathFragment(request.ProjectId)
                .AddPathFragment("topFolders")
                .QueryItem("excludeDeleted", request.ExcludeDeleted)
                .QueryItem("projectFilesOnly", request.ProjectFilesOnly)
                .QueryItem("alwaysIncludeParents", request.AlwaysIncludeParents)
                .GetJsonApi<GetFoldersResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads the hub of a project at hubs/{HubId}/projects/{ProjectId}/hub. HubId is required
        /// here even though the hub is what the call returns.
        /// </summary>
        public async Task<GetHubResponse> GetProjectHub(GetProjectHubRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.HubId, "HubId");
            Check.IsNotNull(request.ProjectId, "ProjectId");

            var response = await _client
                .BuildRequest(_logger, LogId.GetProjectHub, new CallerLocation(), "Getting hub for project {ProjectId} contained in hub {HubId}", request.ProjectId, request.HubId)
                .GET
                .AddPathFragment("project")
                .AddPathFragment("v1")
                .AddPathFragment("hubs")
                .AddPathFragment(request.HubId)
                .AddPathFragment("projects")
                .AddPathFragment(request.ProjectId)
                .AddPathFragment("hub")
                .GetJsonApi<GetHubResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reuses GetFolderRequest and the folder path of GetFolder, adding a parent segment, and
        /// returns the parent as GetFolderResponse.
        /// </summary>
        public async Task<GetFolderResponse> GetFolderParent(GetFolderRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FolderUrn, "FolderUrn");
            Check.IsNotNullOrWhitespace(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetFolderParent, new CallerLocation(), "Getting parent folder of folder {FolderUrn}", request.FolderUrn)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .AddPathFragment("parent")
                .GetJsonApi<GetFolderResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Creates a storage object for a file. The objects resource has the file name as an
        /// attribute and a target relationship to either a folder or an item, chosen by
        /// request.Type.
        /// </summary>
        public async Task<CreateStorageResponse> CreateStorage(CreateStorageRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.FileName, "FileName");

            string resourceType;
            ForgeDmUrn resourceUrn;
            string messageTemplate;

            // Type selects the target: Folder needs FolderUrn and gives the folders type, Item
            // needs ItemUrn and gives the items type, and any other value throws
            // NotSupportedException. Only the URN of the chosen branch is checked, so a Folder
            // request with a null ItemUrn passes.
            switch (request.Type)
            {
                case Entities.Requests.CreateStorageRequest.TargetType.Folder:
                    Check.IsNotNull(request.FolderUrn, "FolderUrn");
                    resourceType = "folders";
                    resourceUrn = request.FolderUrn;
                    messageTemplate = "Creating storage in folder {FolderUrn}";
                    break;
                case Entities.Requests.CreateStorageRequest.TargetType.Item:
                    Check.IsNotNull(request.ItemUrn, "ItemUrn");
                    resourceType = "items";
                    resourceUrn = request.ItemUrn;
                    messageTemplate = "Creating storage for item {ItemUrn}";
                    break;
                default:
                    throw new NotSupportedException($"{request.Type} is not supported.");
            }

            // Checked after the switch, so an unsupported Type throws NotSupportedException before
            // Project is examined.
            Check.IsNotNull(request.Project, "Project");


            // The storage resource is typed objects and has no Id. Its name attribute is FileName
            // exactly as given.
            var resource = new ApiResource("objects");
            resource.Attributes.Add("name", request.FileName);
            // The target identifier is built as an ApiResource with only Type and Id set, from the
            // values chosen in the switch.
            var relationship = new ApiRelationship()
            {
                Data = new List<ApiResource>() { new ApiResource() { Type = resourceType, Id = resourceUrn.ToString() } }
            };
            resource.Relationships.Add("target", relationship);

            var document = new ApiDocument()
            {
                Resources = resource.AsEnumerable(),
                IsCollection = false
            };

            // The template chosen in the switch has one placeholder, which is matched by the
            // single resourceUrn argument.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateStorage, new CallerLocation(), messageTemplate, resourceUrn)
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("storage")
                .SendAsJsonApi<CreateStorageResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Creates an item and its first version in one POST. The item goes into the document's
        /// resources, the version into included, and the two are tied by the shared local id "1".
        /// The copy source URN and project are passed on as query items.
        /// </summary>
        public async Task<CreateItemResponse> CreateAnyItem(CreateAnyItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ParentFolderUrn, "ParentFolderUrn");
            Check.IsNotNull(request.Project, "Project");

            // Always create a new version
            var versionId = "1";

            // The item starts with no Id. Its log template begins with one of the three forms from
            // CreateLoggingMessageForCreateAnyItem, and every clause below is appended to that
            // form.
            var item = new ApiResource("items");
            (string messageTemplate, var messageParams) = CreateLoggingMessageForCreateAnyItem(request);


            // If only VersionName is set, the item's display name falls back to it. With
            // ItemDisplayName null and VersionName "a.txt", the item is sent with displayName
            // "a.txt" and logged as "assumed to be named".
            if (request.ItemDisplayName != null)
            {
                item.Attributes.Add("displayName", request.ItemDisplayName);
                messageTemplate += " named {ItemDisplayName}";
                messageParams.Add(request.ItemDisplayName);
            }
            else if (request.VersionName != null)
            {
                item.Attributes.Add("displayName", request.VersionName);
                messageTemplate += " assumed to be named {ItemDisplayName}";
                messageParams.Add(request.VersionName);
            }

            // A full ItemExtension takes precedence over PatchItemExtension. The patch form is
            // used only when the full one is null, and it is logged as the whole JObject instead
            // of a type.
            if (request.ItemExtension != null)
            {
                item.Attributes.Add("extension", JObject.FromObject(request.ItemExtension));
                messageTemplate += " of type {ForgeType}";
                messageParams.Add(request.ItemExtension.Type);
            }
            else if (request.PatchItemExtension != null)
            {
                var itemExtension = JObject.FromObject(request.PatchItemExtension);
                item.Attributes.Add("extension", itemExtension);
                messageTemplate += " overriding existing extension data with {PatchExtensionData}";
                messageParams.Add(itemExtension);
            }

            // The tip relationship points at the version with id "1", the same Id given to the
            // included version below. That shared value is what links the item to its version
            // inside this one document.
            var tipRel = new ApiRelationship()
            {
                Data = new List<ApiResource>() { new ApiResource() { Type = "versions", Id = versionId } }
            };
            item.Relationships.Add("tip", tipRel);

            // The new item is placed in ParentFolderUrn through a parent relationship that holds a
            // single folders entry.
            var parentRel = new ApiRelationship()
            {
                Data = new List<ApiResource>() { new ApiResource() { Type = "folders", Id = request.ParentFolderUrn.ToString() } }
            };
            item.Relationships.Add("parent", parentRel);
            // This clause has no placeholder, so no value is added to the list.
            messageTemplate += " with tip version";

            // This is the version that the tip relationship refers to. Its name, extension,
            // storage and refs are all optional.
            var version = new ApiResource("versions") { Id = versionId };

            if (request.VersionName != null)
            {
                version.Attributes.Add("name", request.VersionName);
                messageTemplate += " named {VersionName}";
                messageParams.Add(request.VersionName);
            }

            // As with the item, a full VersionExtension takes precedence over
            // PatchVersionExtension. The item and version type clauses both use {ForgeType}, so
            // the template can contain that name twice, each time with its own value.
            if (request.VersionExtension != null)
            {
                version.Attributes.Add("extension", JObject.FromObject(request.VersionExtension));
                messageTemplate += " of type {ForgeType}";
                messageParams.Add(request.VersionExtension.Type);
            }
            else if (request.PatchVersionExtension != null)
            {
                var versionExtension = JObject.FromObject(request.PatchVersionExtension);
                version.Attributes.Add("extension", versionExtension);
                messageTemplate += " overriding existing extension data with {PatchExtensionData}";
                messageParams.Add(versionExtension);
            }

            // StorageUrn is already a string and is used directly as the objects Id in the storage
            // relationship, without ToString.
            if (request.StorageUrn != null)
            {
                var storageRel = new ApiRelationship()
                {
                    Data = new List<ApiResource>() { new ApiResource() { Type = "objects", Id = request.StorageUrn } }
                };
                version.Relationships.Add("storage", storageRel);
                messageTemplate += " with storage {StorageId}";
                messageParams.Add(request.StorageUrn);
            }

            // Each ref becomes a versions identifier whose metadata is fixed to refType xrefs and
            // direction from, plus that ref's own extension. Two refs give a two-element list sent
            // as a collection relationship. Refs are not logged.
            if (request.Refs != null)
            {
                var refs = new List<ApiResourceIdentifier>();
                foreach (var reference in request.Refs)
                {
                    refs.Add(new ApiResourceIdentifier()
                    {
                        Type = "versions",
                        Id = reference.ResourceUrn.ToString(),
                        Metadata = new JObject()
                        {
                            { "refType", "xrefs" },
                            { "direction", "from" },
                            { "extension", JObject.FromObject(reference.Extension) }
                        }
                    });
                }
                version.Relationships.Add("refs", new ApiRelationship()
                {
                    Data = refs,
                    IsCollection = true
                });
            }

            // Workflow metadata goes on the document here, whereas CreateAnyVersion puts it on the
            // version resource. When the workflow or its Id is null, Metadata is null.
            var document = new ApiDocument()
            {
                Resources = item.AsEnumerable(),
                Included = version.AsEnumerable(),
                Metadata = CreateWorkflowMetadata(request.Workflow),
                IsCollection = false
            };

            // The null-conditional turns a null CopyFromUrn into a null copyFrom value, and
            // copyFromProject is passed as is. With both null, the call is a plain create.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateAnyItem, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items")
                .QueryItem("copyFrom", request.CopyFromUrn?.ToString())
                .QueryItem("copyFromProject", request.CopyFromProject)
                .SendAsJsonApi<CreateItemResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Builds the same item-plus-version document as CreateAnyItem, but without patch
        /// extensions, workflow metadata or copy parameters, and posts it to the
        /// items:no-processing path segment.
        /// </summary>
        public async Task<CreateItemResponse> CreateNoProcessingItem(CreateItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.ParentFolderUrn, "ParentFolderUrn");
            Check.IsNotNull(request.Project, "Project");

            // Always create a new version
            var versionId = "1";

            var item = new ApiResource("items");
            // There is a single starting template, since this method has no copy forms.
            var messageTemplate = "Creating no processing item in folder {FolderUrn}";
            var messageParams = new List<object> { request.ParentFolderUrn };


            // Display name fallback works as in CreateAnyItem: ItemDisplayName first, then
            // VersionName.
            if (request.ItemDisplayName != null)
            {
                item.Attributes.Add("displayName", request.ItemDisplayName);
                messageTemplate += " named {ItemDisplayName}";
                messageParams.Add(request.ItemDisplayName);
            }
            else if (request.VersionName.IsNotNull())
            {
                item.Attributes.Add("displayName", request.VersionName);
                messageTemplate += " assumed to be named {ItemDisplayName}";
                messageParams.Add(request.VersionName);
            }

            if (request.ItemExtension.IsNotNull())
            {
                item.Attributes.Add("extension", JObject.FromObject(request.ItemExtension));
                messageTemplate += " of type {ForgeType}";
                messageParams.Add(request.ItemExtension.Type);
            }

            // The tip again refers to the included version through the shared id "1".
            var tipRel = new ApiRelationship()
            {
                Data = new List<ApiResource>() { new ApiResource() { Type = "versions", Id = versionId } }
            };
            item.Relationships.Add("tip", tipRel);

            var parentRel = new ApiRelationship()
            {
                Data = new List<ApiResource>() { new ApiResource() { Type = "folders", Id = request.ParentFolderUrn.ToString() } }
            };
            item.Relationships.Add("parent", parentRel);
            messageTemplate += " with tip version";

            var version = new ApiResource("versions") { Id = versionId };

            if (request.VersionName.IsNotNull())
            {
                version.Attributes.Add("name", request.VersionName);
                messageTemplate += " named {VersionName}";
                messageParams.Add(request.VersionName);
            }

            if (request.VersionExtension.IsNotNull())
            {
                version.Attributes.Add("extension", JObject.FromObject(request.VersionExtension));
                messageTemplate += " of type {ForgeType}";
                messageParams.Add(request.VersionExtension.Type);
            }

            if (request.StorageUrn != null)
            {
                var storageRel = new ApiRelationship()
                {
                    Data = new List<ApiResource>() { new ApiResource() { Type = "objects", Id = request.StorageUrn } }
                };
                version.Relationships.Add("storage", storageRel);
                messageTemplate += " with storage {StorageId}";
                messageParams.Add(request.StorageUrn);
            }

            // Refs are shaped exactly as in CreateAnyItem: versions identifiers with fixed
            // xrefs/from metadata and each ref's own extension.
            if (request.Refs.IsNotNull())
            {
                var refs = new List<ApiResourceIdentifier>();
                foreach (var reference in request.Refs)
                {
                    refs.Add(new ApiResourceIdentifier()
                    {
                        Type = "versions",
                        Id = reference.ResourceUrn.ToString(),
                        Metadata = new JObject()
                        {
                            { "refType", "xrefs" },
                            { "direction", "from" },
                            { "extension", JObject.FromObject(reference.Extension) }
                        }
                    });
                }
                version.Relationships.Add("refs", new ApiRelationship()
                {
                    Data = refs,
                    IsCollection = true
                });
            }

            // No Metadata is set on this document, unlike CreateAnyItem, so no workflow travels
            // with it.
            var document = new ApiDocument()
            {
                Resources = item.AsEnumerable(),
                Included = version.AsEnumerable(),
                IsCollection = false
            };

            // "items:no-processing" is a single path fragment, and the colon is part of the
            // segment name, not encoded here.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateNoProcessingItem, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("items:no-processing")
                .SendAsJsonApi<CreateItemResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Creates a version on its own: only the version resource is sent, with an optional item
        /// relationship, and the workflow metadata goes on the resource itself.
        /// </summary>
        public async Task<CreateVersionResponse> CreateAnyVersion(CreateAnyVersionRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Project, "Project");

            (string messageTemplate, var messageParams) = CreateLoggingMessageForCreateAnyVersion(request);

            // No Id is set on this version, unlike the version included by CreateAnyItem, and
            // nothing in this document refers back to it.
            var version = new ApiResource("versions");

            if (request.Name != null)
            {
                version.Attributes.Add("name", request.Name);
                messageTemplate += " named {VersionName}";
                messageParams.Add(request.Name);
            }

            // Extension takes precedence over PatchExtension, in the same way as the item and
            // version extensions in CreateAnyItem.
            if (request.Extension != null)
            {
                version.Attributes.Add("extension", JObject.FromObject(request.Extension));
                messageTemplate += " of type {ForgeType}";
                messageParams.Add(request.Extension.Type);
            }
            else if (request.PatchExtension != null)
            {
                var versionExtension = JObject.FromObject(request.PatchExtension);
                version.Attributes.Add("extension", versionExtension);
                messageTemplate += " overriding existing extension data with {PatchExtensionData}";
                messageParams.Add(versionExtension);
            }

            // Without ParentItemUrn no item relationship is sent. The starting template from
            // CreateLoggingMessageForCreateAnyVersion already names the item when there is one, so
            // nothing is appended here.
            if (request.ParentItemUrn != null)
            {
                var itemRel = new ApiRelationship()
                {
                    Data = new List<ApiResource>() { new ApiResource() { Type = "items", Id = request.ParentItemUrn.ToString() } }
                };
                version.Relationships.Add("item", itemRel);
            }

            if (request.StorageUrn != null)
            {
                var storageRel = new ApiRelationship()
                {
                    Data = new List<ApiResource>() { new ApiResource() { Type = "objects", Id = request.StorageUrn } }
                };
                version.Relationships.Add("storage", storageRel);
                messageTemplate += " with storage {StorageId}";
                messageParams.Add(request.StorageUrn);
            }

            // The ref entries are ApiResource objects added to a list of ApiResourceIdentifier, so
            // ApiResource must be assignable to that type. Their shape is the same as in
            // CreateAnyItem.
            if (request.Refs != null)
            {
                var refs = new List<ApiResourceIdentifier>();
                foreach (var reference in request.Refs)
                {
                    refs.Add(new ApiResource()
                    {
                        Type = "versions",
                        Id = reference.ResourceUrn.ToString(),
                        Metadata = new JObject()
                        {
                            { "refType", "xrefs" },
                            { "direction", "from" },
                            { "extension", JObject.FromObject(reference.Extension) }
                        }
                    });
                }
                version.Relationships.Add("refs", new ApiRelationship()
                {
                    Data = refs,
                    IsCollection = true
                });
            }

            // Set unconditionally, so the resource's Metadata is null whenever the workflow or its
            // Id is missing.
            version.Metadata = CreateWorkflowMetadata(request.Workflow);

            var document = new ApiDocument()
            {
                Resources = version.AsEnumerable(),
                IsCollection = false
            };

            // POST to data/v1/projects/{Project}/versions, with copyFrom and copyFromProject
            // forwarded in the query.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateAnyVersion, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions")
                .QueryItem("copyFrom", request.CopyFromUrn?.ToString())
                .QueryItem("copyFromProject", request.CopyFromProject)
                .SendAsJsonApi<CreateVersionResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Creates a version without copy or workflow options at versions:no-processing. The log
        /// always includes {ItemUrn}, and its value is ParentItemUrn even when that is null.
        /// </summary>
        public async Task<CreateVersionResponse> CreateNoProcessingVersion(CreateVersionRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Project, "Project");

            var messageTemplate = "Creating no processing version on item {ItemUrn}";
            var messageParams = new List<object> { request.ParentItemUrn };

            var version = new ApiResource("versions");

            if (request.Name.IsNotNull())
            {
                version.Attributes.Add("name", request.Name);
                messageTemplate += " named {VersionName}";
                messageParams.Add(request.Name);
            }

            if (request.Extension.IsNotNull())
            {
                version.Attributes.Add("extension", JObject.FromObject(request.Extension));
                messageTemplate += " of type {ForgeType}";
                messageParams.Add(request.Extension.Type);
            }

            // The item relationship is added only when a parent item is given; there is no
            // fallback when it is missing.
            if (request.ParentItemUrn.IsNotNull())
            {
                var itemRel = new ApiRelationship()
                {
                    Data = new List<ApiResource>() { new ApiResource() { Type = "items", Id = request.ParentItemUrn.ToString() } }
                };
                version.Relationships.Add("item", itemRel);
            }

            if (request.StorageUrn.IsNotNull())
            {
                var storageRel = new ApiRelationship()
                {
                    Data = new List<ApiResource>() { new ApiResource() { Type = "objects", Id = request.StorageUrn } }
                };
                version.Relationships.Add("storage", storageRel);
                messageTemplate += " with storage {StorageId}";
                messageParams.Add(request.StorageUrn);
            }

            // Refs are built as ApiResource entries, in the same way as in CreateAnyVersion.
            if (request.Refs.IsNotNull())
            {
                var refs = new List<ApiResourceIdentifier>();
                foreach (var reference in request.Refs)
                {
                    refs.Add(new ApiResource()
                    {
                        Type = "versions",
                        Id = reference.ResourceUrn.ToString(),
                        Metadata = new JObject()
                        {
                            { "refType", "xrefs" },
                            { "direction", "from" },
                            { "extension", JObject.FromObject(reference.Extension) }
                        }
                    });
                }
                version.Relationships.Add("refs", new ApiRelationship()
                {
                    Data = refs,
                    IsCollection = true
                });
            }

            var document = new ApiDocument()
            {
                Resources = version.AsEnumerable(),
                IsCollection = false
            };

            // Posted to the single fragment "versions:no-processing" under the project, and typed
            // as CreateVersionResponse.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateNoProcessingVersion, new CallerLocation(), messageTemplate, messageParams.ToArray())
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("versions:no-processing")
                .SendAsJsonApi<CreateVersionResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Starts a download job for a version. The downloads resource carries a format attribute
        /// and a source relationship to the version; Format "pdf" gives the attribute {"fileType":
        /// "pdf"}.
        /// </summary>
        public async Task<CreateDownloadJobResponse> CreateDownloadJob(CreateDownloadJobRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Format, "Format");
            Check.IsNotNull(request.VersionUrn, "VersionUrn");
            Check.IsNotNull(request.Project, "Project");

            var resource = new ApiResource("downloads");
            // The format is wrapped in its own JObject, so the requested type goes out nested
            // under fileType, not as a bare string.
            resource.Attributes.Add("format", new JObject() { { "fileType", request.Format } });
            resource.Relationships.Add("source", new ApiRelationship()
            {
                Data = new List<ApiResourceIdentifier>() { new ApiResourceIdentifier(request.VersionUrn.ToString(), "versions") }
            });

            var document = new ApiDocument
            {
                Resources = resource.AsEnumerable(),
                IsCollection = false
            };

            // POST to projects/{Project}/downloads. The reply is typed as
            // CreateDownloadJobResponse.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateDownloadJob, new CallerLocation(), "Creating download job for version {VersionUrn}", request.VersionUrn)
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("downloads")
                .SendAsJsonApi<CreateDownloadJobResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads a job through GetExportJobStatusResponse instead of GetJsonApi. JobId is appended
        /// as a path fragment without encoding.
        /// </summary>
        public async Task<GetJobResponse> GetJob(GetJobRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.JobId, "JobId");
            Check.IsNotNull(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetJob, new CallerLocation(), "Getting job {JobId}", request.JobId)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("jobs")
                .AddPathFragment(request.JobId)
                .GetExportJobStatusResponse(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Reads a download by DownloadId, which is appended unencoded, and returns
        /// GetDownloadResponse.
        /// </summary>
        public async Task<GetDownloadResponse> GetDownload(GetDownloadRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.DownloadId, "DownloadId");
            Check.IsNotNull(request.Project, "Project");

            var response = await _client
                .BuildRequest(_logger, LogId.GetDownload, new CallerLocation(), "Getting download {DownloadId}", request.DownloadId)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("downloads")
                .AddPathFragment(request.DownloadId)
                .GetJsonApi<GetDownloadResponse>(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// The health probes take no request object, so there are no guards. GetJsonApi is called
        /// with named arguments, and no request is passed.
        /// </summary>
        public async Task<JsonApiResponse> GetDataHealth(CancellationToken ctx = default)
        {
            var response = await _client
                .BuildRequest(_logger, LogId.GetDataHealth, new CallerLocation(), "Getting data endpoint health")
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("health")
                .GetJsonApi(ctx: ctx, serializerSettings: _jsonSerializerSettings)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Same path as GetDataHealth with check=cache added to the query.
        /// </summary>
        public async Task<JsonApiResponse> GetCacheHealth(CancellationToken ctx = default)
        {
            var response = await _client
                .BuildRequest(_logger, LogId.GetCacheHealth, new CallerLocation(), "Getting cache health")
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("health")
                .QueryItem("check", "cache")
                .GetJsonApi(ctx: ctx, serializerSettings: _jsonSerializerSettings)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// The project-side health probe, under the project/v1 root used by the hub calls.
        /// </summary>
        public async Task<JsonApiResponse> GetProjectHealth(CancellationToken ctx = default)
        {
            var response = await _client
                .BuildRequest(_logger, LogId.GetProjectHealth, new CallerLocation(), "Getting project endpoint health")
                .GET
                .AddPathFragment("project")
                .AddPathFragment("v1")
                .AddPathFragment("health")
                .GetJsonApi(ctx: ctx, serializerSettings: _jsonSerializerSettings)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// The streaming health probe uses the data/download/v1 root, the same root
        /// CreateDownloadStreaming posts to.
        /// </summary>
        public async Task<JsonApiResponse> GetStreamingHealth(CancellationToken ctx = default)
        {
            var response = await _client
                .BuildRequest(_logger, LogId.GetStreamingHealth, new CallerLocation(), "Getting streaming endpoint health")
                .GET
                .AddPathFragment("data")
                .AddPathFragment("download")
                .AddPathFragment("v1")
                .AddPathFragment("health")
                .GetJsonApi(ctx: ctx, serializerSettings: _jsonSerializerSettings)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Adds check=cache to the streaming health path and logs under the same LogId as
        /// GetStreamingHealth.
        /// </summary>
        public async Task<JsonApiResponse> GetStreamingCacheHealth(CancellationToken ctx = default)
        {
            var response = await _client
                .BuildRequest(_logger, LogId.GetStreamingHealth, new CallerLocation(), "Getting streaming endpoint cache health")
                .GET
                .AddPathFragment("data")
                .AddPathFragment("download")
                .AddPathFragment("v1")
                .AddPathFragment("health")
                .QueryItem("check", "cache")
                .GetJsonApi(ctx: ctx, serializerSettings: _jsonSerializerSettings)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Searches a folder with optional search strings and an optional page number, at
        /// folders/{encoded urn}/search. The reply is untyped.
        /// </summary>
        public async Task<JsonApiResponse> SearchFolder(SearchRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Project, "Project");
            // Only PageNumber is checked, with null treated as 0. Search takes no page limit.
            Check.IsPositiveOrZero(request.PageNumber ?? 0, "PageNumber");

            var requestBuilder = _client
                .BuildRequest(_logger, LogId.SearchFolder, new CallerLocation(), "Searching folder {FolderUrn}, page {PageNumber}", request.FolderUrn, request.PageNumber)
                .GET
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .AddPathFragment(WebUtility.UrlEncode(request.FolderUrn.ToString()))
                .AddPathFragment("search");

            // SearchStrings is optional. Each value is escaped with Uri.EscapeDataString before it
            // goes to the two-argument QueryItem, so "a b" arrives as "a%20b"; the key is passed
            // unescaped.
            if (request.SearchStrings != null)
            {
                foreach (var filter in request.SearchStrings)
                {
                    requestBuilder.QueryItem(filter.Key, Uri.EscapeDataString(filter.Value));
                }
            }

            // page[number] is added only when set, so a null page number sends no paging item at
            // all.
            if (request.PageNumber != null)
            {
                requestBuilder.QueryItem(true, "page[number]", request.PageNumber);
            }

            var response = await requestBuilder
                .GetJsonApi(request, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Creates a folder under ParentFolderUrn. The name and extension are both required and go
        /// into attributes, while the parent goes into a relationship.
        /// </summary>
        public async Task<CreateFolderResponse> CreateFolder(CreateFolderRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Name, "Name");
            Check.IsNotNull(request.ParentFolderUrn, "ParentFolderUrn");
            Check.IsNotNull(request.Project, "Project");
            Check.IsNotNull(request.Extension, "Extension");

            var resource = new ApiResource("folders");
            resource.Attributes.Add("name", request.Name);
            // The extension is serialized with Json.NET's default serializer, like every other
            // extension in this class.
            resource.Attributes.Add("extension", JObject.FromObject(request.Extension));
            var relationship = new ApiRelationship()
            {
                Data = new List<ApiResource>() { new ApiResource() { Type = "folders", Id = request.ParentFolderUrn.ToString() } }
            };
            resource.Relationships.Add("parent", relationship);

            var document = new ApiDocument()
            {
                Resources = resource.AsEnumerable(),
                IsCollection = false
            };

            // The log values are Name first and then ParentFolderUrn, matching the order of the
            // placeholders.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateFolder, new CallerLocation(), "Creating folder named {FolderName} in parent {FolderUrn}", request.Name, request.ParentFolderUrn)
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("folders")
                .SendAsJsonApi<CreateFolderResponse>(request, document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Sends the caller's own Document to the commands endpoint, with the caller's LogMessage
        /// as the log template, and returns an untyped JsonApiResponse.
        /// </summary>
        public async Task<JsonApiResponse> ExecuteCommand(CommandRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Project, "Project");

            var response = await BuildCommandRequest(new CallerLocation(), request)
                .SendAsJsonApi(request, request.Document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Generic form of ExecuteCommand. It uses the same path and body, but the reply is
        /// deserialized as TResponse, which must derive from JsonApiResponse and have a
        /// parameterless constructor.
        /// </summary>
        public async Task<TResponse> ExecuteCommand<TResponse>(CommandRequest request, CancellationToken ctx = default)
            where TResponse : JsonApiResponse, new()
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Project, "Project");

            var response = await BuildCommandRequest(new CallerLocation(), request)
                .SendAsJsonApi<TResponse>(request, request.Document, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Shared POST builder for both ExecuteCommand overloads. The CallerLocation is created in
        /// each public overload and passed in, and LogMessage is used as the template with no
        /// values.
        /// </summary>
        private IBuildPath BuildCommandRequest(CallerLocation location, CommandRequest request)
        {
            return _client
                .BuildRequest(_logger, LogId.ExecuteCommand, location, request.LogMessage)
                .POST
                .AddPathFragment("data")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("commands");
        }

        /// <summary>
        /// Posts form data, not JSON:API, to the streaming endpoint and returns a StreamResponse.
        /// Every field is flattened into one string dictionary, with sources indexed by their
        /// position.
        /// </summary>
        public async Task<StreamResponse> CreateDownloadStreaming(CreateStreamingRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, "request");
            Check.IsNotNull(request.Project, "Project");
            Check.IsNotNull(request.Sources, "Sources");

            // These three keys are always present. Their values are the ToString text of each
            // property, so the text sent is whatever those types print.
            var dic = new Dictionary<string, string>()
            {
                { "filetype", request.Filetype.ToString() },
                { "disposition", request.Disposition.ToString() },
                { "ignore-non-conforming-version", request.IgnoreNonConformingVersion.ToString() }
            };

            // filename is added only when one is given, so a null Filename leaves the key out.
            if (request.Filename != null)
            {
                dic.Add("filename", request.Filename);
            }

            // Select with an index numbers the sources from zero, so two sources give keys
            // sources[0].id and sources[1].id. The indexed keys stop Dictionary.Add from seeing a
            // duplicate.
            foreach (var tuple in request.Sources.Select((value, i) => new { i, value }))
            {
                // id, type, downloadLinks and downloadHost are always added for each source;
                // derivativeUrn, lastModifiedTime and name are added only when non-null.
                dic.Add($"sources[{tuple.i}].id", tuple.value.Id);
                dic.Add($"sources[{tuple.i}].type", tuple.value.Type.ToString());
                dic.Add($"sources[{tuple.i}].downloadLinks", tuple.value.DownloadLinks.ToString());
                dic.Add($"sources[{tuple.i}].downloadHost", tuple.value.DownloadHost.ToString());
                if (tuple.value.DerivativeUrn != null)
                {
                    dic.Add($"sources[{tuple.i}].derivativeUrn", tuple.value.DerivativeUrn.ToString());
                }
                if (tuple.value.LastModifiedTime != null)
                {
                    dic.Add($"sources[{tuple.i}].lastModifiedTime", tuple.value.LastModifiedTime);
                }
                if (tuple.value.Name != null)
                {
                    dic.Add($"sources[{tuple.i}].name", tuple.value.Name);
                }
            }

            // This key is added only when the flag is true, so its value is always the text
            // "True"; when the flag is false the key is absent.
            if (request.IsCompositeRevitCloudModelToZip)
            {
                dic.Add("composite-rcm-zip", request.IsCompositeRevitCloudModelToZip.ToString());
            }

            // POST to data/download/v1/projects/{Project}/streaming. The dictionary is sent
            // through SendAsFormDataStreamingResponse with the shared settings.
            var response = await _client
                .BuildRequest(_logger, LogId.CreateDownloadStreaming, new CallerLocation(), "Create Download Streaming")
                .POST
                .AddPathFragment("data")
                .AddPathFragment("download")
                .AddPathFragment("v1")
                .AddPathFragment("projects")
                .AddPathFragment(request.Project)
                .AddPathFragment("streaming")
                .SendAsFormDataStreamingResponse(request, dic, _jsonSerializerSettings, ctx)
                .ConfigureAwait(false);

            return response;
        }

        /// <summary>
        /// Picks the starting log template for CreateAnyItem from the copy fields. CopyFromProject
        /// and CopyFromUrn together give the cross-project form with four values, CopyFromUrn alone
        /// gives the same-project form, and anything else gives the plain form. CopyFromProject
        /// without CopyFromUrn therefore logs as a plain create.
        /// </summary>
        private static (string, List<object>) CreateLoggingMessageForCreateAnyItem(CreateAnyItemRequest request)
        {
            string messageTemplate;
            List<object> messageParams;

            if (request.CopyFromProject != null && request.CopyFromUrn != null)
            {
                // copy cross project
                messageTemplate = "Copying cross project item {VersionUrn} from {FromProject} into folder {FolderUrn} in {TargetProject}";
                // The value order follows the placeholders: source URN, source project, target
                // folder, target project.
                messageParams = new List<object> { request.CopyFromUrn, request.CopyFromProject, request.ParentFolderUrn, request.Project };
            }
            else if (request.CopyFromUrn != null)
            {
                // copy same project
                messageTemplate = "Copying item into folder {FolderUrn} from {VersionUrn}";
                // Here the folder comes first and the source second, matching this template's
                // placeholder order.
                messageParams = new List<object> { request.ParentFolderUrn, request.CopyFromUrn };
            }
            else
            {
                // Normal
                messageTemplate = "Creating item in folder {FolderUrn}";
                // One value for the single {FolderUrn} placeholder; CreateAnyItem then appends its
                // clauses to this list.
                messageParams = new List<object> { request.ParentFolderUrn };
            }

            return (messageTemplate, messageParams);
        }

        /// <summary>
        /// Chooses among five cases in order, and the first match wins. For example, with
        /// CopyFromUrn and CopyFromProject set but ParentItemUrn null, the cross-project case is
        /// skipped and the "into its own item" form is used, which names neither project.
        /// </summary>
        private static (string, List<object>) CreateLoggingMessageForCreateAnyVersion(CreateAnyVersionRequest request)
        {
            string messageTemplate;
            List<object> messageParams;

            if (request.CopyFromProject != null && request.CopyFromUrn != null && request.ParentItemUrn != null)
            {
                // Copy cross project
                messageTemplate = "Copying cross project version {VersionUrn} from {FromProject} into item {ItemUrn} in {TargetProject}";
                // Four values in placeholder order: source URN, source project, parent item,
                // target project.
                messageParams = new List<object> { request.CopyFromUrn, request.CopyFromProject, request.ParentItemUrn, request.Project };
            }
            else if (request.CopyFromUrn != null && request.ParentItemUrn != null)
            {
                // Copy same project on item
                messageTemplate = "Copying version into item {ItemUrn} from {VersionUrn}";
                // Item first, then source, in this template's placeholder order.
                messageParams = new List<object> { request.ParentItemUrn, request.CopyFromUrn };
            }
            else if (request.CopyFromUrn != null)
            {
                // Copy same project on new item  
                messageTemplate = "Copying version into its own item from {VersionUrn}";
                messageParams = new List<object> { request.CopyFromUrn };
            }
            else if (request.ParentItemUrn != null)
            {
                // Normal on item
                messageTemplate = "Creating version on item {ItemUrn}";
                messageParams = new List<object> { request.ParentItemUrn };
            }
            else
            {
                // Normal on new item
                messageTemplate = "Creating version";
                // An empty list goes with a template that has no placeholders. CreateAnyVersion
                // may still add values for the clauses it appends.
                messageParams = new List<object> { };
            }

            return (messageTemplate, messageParams);
        }

        /// <summary>
        /// Builds workflow metadata. A null workflow or a null Id both give null. Id "w1" with
        /// Attribute "x" gives {"workflow": "w1", "workflowAttribute": "x"}, and a null Attribute
        /// leaves the second key out. It is internal, not private, so the rest of the assembly can
        /// call it.
        /// </summary>
        internal JObject CreateWorkflowMetadata(Workflow workflow)
        {
            // The null-conditional covers both a missing workflow and a workflow without an Id in
            // a single test.
            if (workflow?.Id == null)
            {
                return null;
            }

            var metadata = new JObject();
            metadata["workflow"] = workflow.Id;
            if (workflow.Attribute != null)
            {
                metadata["workflowAttribute"] = workflow.Attribute;
            }

            return metadata;
        }
    }
}
