/*
 * Turns task-shaped requests (delete, restore, move, reserve, copy, rename, permission checks and
 * batch listings) into calls on a smaller set of general client operations. Folder changes go
 * through PatchFolder, item moves and reservations through PatchItem, new items through
 * CreateAnyItem, and new versions (including deletes, renames and copies) through
 * CreateAnyVersion. Batch queries build a JSON:API "commands" resource and send it through
 * ExecuteCommand. Each method checks its inputs, builds one downstream request and returns the
 * client's response unchanged. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Extensions;
using Autodesk.Extensions.Collections;
using Autodesk.Extensions.Json;
using Autodesk.Forge.Dm.Client.Entities.Generic;
using Autodesk.Forge.Dm.Client.Entities.Requests;
using Autodesk.Forge.Dm.Client.Entities.Responses;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json.Linq;

namespace Autodesk.Forge.Dm.Client
{
    /// <summary>
    /// Stateless extension methods on IForgeDmClient. Each method makes exactly one client call, so
    /// none of them combine results or retry. Fields that are not copied into the downstream
    /// request are left at that request type's defaults.
    /// </summary>
    public static class ForgeDmClientExtensions
    {
        /// <summary>
        /// Hides a folder by patching it with Hidden = true rather than removing it, and returns
        /// the PatchFolder response as is.
        /// </summary>
        public static async Task<PatchFolderResponse> ImmutableDeleteFolder(this IForgeDmClient client, ImmutableDeleteFolderRequest request, CancellationToken ctx = default)
        {
            // Because the method is async, a failed Check here does not throw at the call site;
            // the exception is stored in the returned task and comes out when the caller awaits
            // it.
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.FolderUrn, nameof(request.FolderUrn));
            // Project must be non-blank here, not just non-null as in several other methods, so an
            // empty or whitespace project fails before any request is built.
            Check.IsNotNullOrWhitespace(request.Project, nameof(request.Project));
            // The folder name is taken from RestoreName even on delete, so a caller that leaves it
            // unset sends whatever default the patch request gives a missing name.
            var response = await client.PatchFolder(new PatchFolderRequest
            {
                FolderUrn = request.FolderUrn,
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                Name = request.RestoreName,
                RequestId = request.RequestId,
                Hidden = true
            }, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// The counterpart of ImmutableDeleteFolder: it uses the same PatchFolder call with the
        /// same field mapping.
        /// </summary>
        public static async Task<PatchFolderResponse> ImmutableRestoreFolder(this IForgeDmClient client, ImmutableRestoreFolderRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.FolderUrn, nameof(request.FolderUrn));
            Check.IsNotNullOrWhitespace(request.Project, nameof(request.Project));
            // Hidden = false is the only value that differs from the delete path; everything else,
            // including Name from RestoreName, is copied the same way.
            var response = await client.PatchFolder(new PatchFolderRequest
            {
                FolderUrn = request.FolderUrn,
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                Name = request.RestoreName,
                RequestId = request.RequestId,
                Hidden = false
            }, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Creates an item together with its first version through CreateAnyItem. Unlike the folder
        /// methods, it does not check client, so a null client fails at the extension call instead
        /// of in Check.
        /// </summary>
        public static async Task<CreateItemResponse> CreateItem(this IForgeDmClient client, CreateItemRequest request, CancellationToken ctx = default)
        {
            // Only the folder, version name, project and both extensions are required;
            // ItemDisplayName, StorageUrn, Refs, Workflow and the impersonation fields may be null
            // and are passed through as they are.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ParentFolderUrn, nameof(request.ParentFolderUrn));
            Check.IsNotNull(request.VersionName, nameof(request.VersionName));
            Check.IsNotNull(request.Project, nameof(request.Project));
            Check.IsNotNull(request.ItemExtension, nameof(request.ItemExtension));
            Check.IsNotNull(request.VersionExtension, nameof(request.VersionExtension));
            // A plain field-for-field copy. ConfigureAwait(false) lets the continuation run
            // without returning to the caller's synchronization context.
            var response = await client.CreateAnyItem(new CreateAnyItemRequest
            {
                ParentFolderUrn = request.ParentFolderUrn,
                VersionName = request.VersionName,
                ItemDisplayName = request.ItemDisplayName,
                StorageUrn = request.StorageUrn,
                ItemExtension = request.ItemExtension,
                VersionExtension = request.VersionExtension,
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                Refs = request.Refs,
                RequestId = request.RequestId,
                Workflow = request.Workflow
            }, ctx).ConfigureAwait(false);
            return response;
        }
        
        /// <summary>
        /// Creates a new Item with a Version that is the same on both Item and the Version. It allows for custom json structure in version attributes.
        /// </summary>
        public static async Task<CreateItemResponse> CreateItemWithCustomAttributes(this IForgeDmClient client, CreateItemWithCustomAttributesRequest request, CancellationToken ctx = default)
        {
            // The checks and the CreateAnyItemRequest built below are the same as in CreateItem,
            // so the two methods send identical requests whenever their request objects hold the
            // same values.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ParentFolderUrn, nameof(request.ParentFolderUrn));
            Check.IsNotNull(request.VersionName, nameof(request.VersionName));
            Check.IsNotNull(request.Project, nameof(request.Project));
            Check.IsNotNull(request.ItemExtension, nameof(request.ItemExtension));
            Check.IsNotNull(request.VersionExtension, nameof(request.VersionExtension));
            var response = await client.CreateAnyItem(new CreateAnyItemRequest
            {
                ParentFolderUrn = request.ParentFolderUrn,
                VersionName = request.VersionName,
                ItemDisplayName = request.ItemDisplayName,
                StorageUrn = request.StorageUrn,
                ItemExtension = request.ItemExtension,
                VersionExtension = request.VersionExtension,
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                Refs = request.Refs,
                RequestId = request.RequestId,
                Workflow = request.Workflow
            }, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Creates a new item in ParentFolderUrn whose version is copied from CopyFrom, rather than
        /// described by name and storage.
        /// </summary>
        public static async Task<CreateItemResponse> CopyVersionToNewItem(this IForgeDmClient client, CopyVersionToNewItemRequest request, CancellationToken ctx = default)
        {
            // The request object itself is not checked, so a null request fails with a
            // NullReferenceException when CopyFrom is read, not with a Check error.
            Check.IsNotNull(request.CopyFrom, nameof(request.CopyFrom));
            Check.IsNotNull(request.ParentFolderUrn, nameof(request.ParentFolderUrn));
            Check.IsNotNull(request.Project, nameof(request.Project));
            // The caller's ItemExtension and VersionExtension go into the Patch* fields, not into
            // ItemExtension/VersionExtension. VersionName, StorageUrn and Refs are not set, so the
            // new item is defined only by CopyFromUrn plus those optional patches.
            var response = await client.CreateAnyItem(new CreateAnyItemRequest
            {
                ParentFolderUrn = request.ParentFolderUrn,
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                PatchItemExtension = request.ItemExtension,
                PatchVersionExtension = request.VersionExtension,
                CopyFromUrn = request.CopyFrom
            }, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// A cross-project form of CopyVersionToNewItem: the source version is named by
        /// CopyFromVersionUrn inside CopyFromProject, and the new item is created in
        /// DestinationFolderUrn of DestinationProject.
        /// </summary>
        public static async Task<CreateItemResponse> CopyVersionToNewItemInAnotherProject(this IForgeDmClient client, CopyVersionToNewItemInAnotherProjectRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.CopyFromProject, nameof(request.CopyFromProject));
            Check.IsNotNull(request.CopyFromVersionUrn, nameof(request.CopyFromVersionUrn));
            Check.IsNotNull(request.DestinationFolderUrn, nameof(request.DestinationFolderUrn));
            Check.IsNotNull(request.DestinationProject, nameof(request.DestinationProject));
            // The destination project becomes the request's Project, while the source project goes
            // only into CopyFromProject. VersionExtensionData is sent as PatchVersionExtension, so
            // a null value means no version patch is supplied.
            var response = await client.CreateAnyItem(new CreateAnyItemRequest
            {
                ParentFolderUrn = request.DestinationFolderUrn,
                Project = request.DestinationProject,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                PatchItemExtension = request.ItemExtension,
                PatchVersionExtension = request.VersionExtensionData,
                CopyFromUrn = request.CopyFromVersionUrn,
                CopyFromProject = request.CopyFromProject
            }, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Moves an item by patching its parent folder through PatchItem. Only the item, project
        /// and request are checked.
        /// </summary>
        public static async Task<PatchItemResponse> MutableMoveItem(this IForgeDmClient client, MoveItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ItemUrn, nameof(request.ItemUrn));
            Check.IsNotNullOrWhitespace(request.Project, nameof(request.Project));
            // DestinationFolderUrn is copied without a check, so a null destination is sent as a
            // null ParentFolderUrn. Reserved is left unset, so this patch sets no reservation
            // state.
            var request2 = new PatchItemRequest
            {
                Project = request.Project,
                ItemUrn = request.ItemUrn,
                ParentFolderUrn = request.DestinationFolderUrn,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId
            };
            var response = await client.PatchItem(request2, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Marks an item as reserved through PatchItem and returns the patch response. The response
        /// is not inspected, so no check is made here on whether the item was already reserved.
        /// </summary>
        public static async Task<PatchItemResponse> ReserveItem(this IForgeDmClient client, ReserveItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ItemUrn, nameof(request.ItemUrn));
            Check.IsNotNullOrWhitespace(request.Project, nameof(request.Project));
            // Only Reserved = true and the identifying fields are set; ParentFolderUrn is left
            // unset, so this patch does not move the item.
            var request2 = new PatchItemRequest
            {
                Project = request.Project,
                ItemUrn = request.ItemUrn,
                Reserved = true,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId
            };
            var response = await client.PatchItem(request2, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Clears the reservation with the same PatchItem path as ReserveItem; the two differ only
        /// in the Reserved flag.
        /// </summary>
        public static async Task<PatchItemResponse> UnreserveItem(this IForgeDmClient client, UnreserveItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ItemUrn, nameof(request.ItemUrn));
            Check.IsNotNullOrWhitespace(request.Project, nameof(request.Project));
            // Reserved = false is the only difference from ReserveItem's request.
            var request2 = new PatchItemRequest
            {
                Project = request.Project,
                ItemUrn = request.ItemUrn,
                Reserved = false,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId
            };
            var response = await client.PatchItem(request2, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Adds a version to ParentItemUrn through CreateAnyVersion. Name, Project and Extension
        /// are required, and client is not checked.
        /// </summary>
        public static async Task<CreateVersionResponse> CreateVersion(this IForgeDmClient client, CreateVersionRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ParentItemUrn, nameof(request.ParentItemUrn));
            Check.IsNotNull(request.Name, nameof(request.Name));
            Check.IsNotNull(request.Project, nameof(request.Project));
            Check.IsNotNull(request.Extension, nameof(request.Extension));
            // StorageUrn, Refs and Workflow are optional and are copied even when null.
            var response = await client.CreateAnyVersion(new CreateAnyVersionRequest
            {
                Project = request.Project,
                ParentItemUrn = request.ParentItemUrn,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                Extension = request.Extension,
                Name = request.Name,
                StorageUrn = request.StorageUrn,
                Refs = request.Refs,
                Workflow = request.Workflow
            }, ctx).ConfigureAwait(false);
            return response;
        }
        
        /// <summary>
        /// Creates a new Version of an Item. It allows for custom json structure in version attributes.
        /// </summary>
        public static async Task<CreateVersionResponse> CreateVersionWithCustomAttributes(this IForgeDmClient client, CreateVersionWithCustomAttributesRequest request, CancellationToken ctx = default)
        {
            // The body is the same as CreateVersion: the same required fields and the same
            // CreateAnyVersionRequest mapping.
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ParentItemUrn, nameof(request.ParentItemUrn));
            Check.IsNotNull(request.Name, nameof(request.Name));
            Check.IsNotNull(request.Project, nameof(request.Project));
            Check.IsNotNull(request.Extension, nameof(request.Extension));
            var response = await client.CreateAnyVersion(new CreateAnyVersionRequest
            {
                Project = request.Project,
                ParentItemUrn = request.ParentItemUrn,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                Extension = request.Extension,
                Name = request.Name,
                StorageUrn = request.StorageUrn,
                Refs = request.Refs,
                Workflow = request.Workflow
            }, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Deletes an item by adding a new version to it whose extension type is
        /// versions:autodesk.core:Deleted, rather than by removing anything. The return type is
        /// therefore a version-creation response.
        /// </summary>
        public static async Task<CreateVersionResponse> ImmutableDeleteItem(this IForgeDmClient client, ImmutableDeleteItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ItemUrn, nameof(request.ItemUrn));
            Check.IsNotNull(request.Project, nameof(request.Project));
            // Name, StorageUrn and Refs are not set; the fixed Deleted extension, version "1.0",
            // is the only content of the new version.
            var response = await client.CreateAnyVersion(new CreateAnyVersionRequest
            {
                Project = request.Project,
                ParentItemUrn = request.ItemUrn,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                Extension = new RequestExtension("versions:autodesk.core:Deleted", "1.0")
            }, ctx).ConfigureAwait(false); 
            return response;
        }

        /// <summary>
        /// Creates a new version from the version in CopyFrom. ParentItemUrn is not set, so this
        /// request names no target item of its own. As in CopyVersionToNewItem, the request object
        /// itself is not checked before CopyFrom is read.
        /// </summary>
        public static async Task<CreateVersionResponse> CopyVersionToSameItem(this IForgeDmClient client, CopyVersionToSameItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request.CopyFrom, nameof(request.CopyFrom));
            Check.IsNotNull(request.Project, nameof(request.Project));
            // Refs from the caller are passed through here; the cross-item copy methods below do
            // not pass Refs.
            var request2 = new CreateAnyVersionRequest
            {
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                Refs = request.Refs,
                CopyFromUrn = request.CopyFrom
            };
            // PatchExtension is assigned only when a version extension is given; otherwise it
            // keeps the default that CreateAnyVersionRequest gives it.
            if (request.VersionExtension != null)
            {
                request2.PatchExtension = request.VersionExtension;
            }
            var response = await client.CreateAnyVersion(request2, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Copies the CopyFrom version into DestinationItem as a new version of that item, within
        /// the same project.
        /// </summary>
        public static async Task<CreateVersionResponse> CopyVersionToExistingItem(this IForgeDmClient client, CopyVersionToExistingItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request.CopyFrom, nameof(request.CopyFrom));
            Check.IsNotNull(request.DestinationItem, nameof(request.DestinationItem));
            Check.IsNotNull(request.Project, nameof(request.Project));
            // ParentItemUrn names the destination item, which is what separates this from
            // CopyVersionToSameItem.
            var request2 = new CreateAnyVersionRequest
            {
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                CopyFromUrn = request.CopyFrom,
                ParentItemUrn = request.DestinationItem
            };
            // Same conditional patch as in CopyVersionToSameItem, but it reads
            // VersionExtensionData.
            if (request.VersionExtensionData != null)
            {
                request2.PatchExtension = request.VersionExtensionData;
            }
            var response = await client.CreateAnyVersion(request2, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Copies a version from CopyFromProject into an existing item in DestinationProject.
        /// Client, request and all four identifiers are checked first.
        /// </summary>
        public static async Task<CreateVersionResponse> CopyVersionToExistingItemInAnotherProject(this IForgeDmClient client, CopyVersionToExistingItemInAnotherProjectRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(client, nameof(client));
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.CopyFromProject, nameof(request.CopyFromProject));
            Check.IsNotNull(request.CopyFromVersionUrn, nameof(request.CopyFromVersionUrn));
            Check.IsNotNull(request.DestinationItem, nameof(request.DestinationItem));
            Check.IsNotNull(request.DestinationProject, nameof(request.DestinationProject));
            // PatchExtension is assigned directly, with no null check as in the same-project
            // methods, so a null VersionExtensionData is written into the request as null.
            var request2 = new CreateAnyVersionRequest
            {
                Project = request.DestinationProject,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                CopyFromUrn = request.CopyFromVersionUrn,
                CopyFromProject = request.CopyFromProject,
                ParentItemUrn = request.DestinationItem,
                PatchExtension = request.VersionExtensionData
            };
            var response = await client.CreateAnyVersion(request2, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Renames an item by creating a new version that copies ItemUrn and sets Name to NewName.
        /// The request object itself is not checked before ItemUrn is read.
        /// </summary>
        public static async Task<CreateVersionResponse> ImmutableRenameItem(this IForgeDmClient client, ImmutableRenameItemRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request.ItemUrn, nameof(request.ItemUrn));
            Check.IsNotNull(request.Project, nameof(request.Project));
            Check.IsNotNull(request.NewName, nameof(request.NewName));
            // ItemUrn goes into CopyFromUrn, not ParentItemUrn, so the item is identified only as
            // the copy source. No extension is sent, so only the name differs from the copied
            // version.
            var response = await client.CreateAnyVersion(new CreateAnyVersionRequest
            {
                Project = request.Project,
                ImpersonatedUserId = request.ImpersonatedUserId,
                ImpersonatedClientId = request.ImpersonatedClientId,
                RequestId = request.RequestId,
                Name = request.NewName,
                CopyFromUrn = request.ItemUrn
            }, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Asks in one batch which of the requested permission actions hold on each resource id, by
        /// sending a CheckPermission command through ExecuteCommand.
        /// </summary>
        public static async Task<CheckPermissionsResponse> CheckPermissions(this IForgeDmClient client, CheckPermissionsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.Permissions, nameof(request.Permissions));
            Check.IsNotNull(request.ResourceIds, nameof(request.ResourceIds));
            // The limit is inclusive: exactly MaxBatchSize ids pass, and MaxBatchSize + 1 throws
            // before anything is built. An empty list is not rejected.
            if (request.ResourceIds.Count > Constants.MaxBatchSize)
                throw new ArgumentException(
                    $"No more than {Constants.MaxBatchSize} resources per CheckPermissions call are permitted",
                    nameof(request.ResourceIds));
            // Every identifier gets the same type string, which comes from request.Type through
            // its JsonEnumString attribute. Select is deferred, so the identifiers are built when
            // the relationship data is enumerated, not on this line.
            var resources = request.ResourceIds.Select(x => new ApiResourceIdentifier(x, Enum<PermissionEntityType>.ToString<JsonEnumStringAttribute>(request.Type)));
            var command = new ApiResource("commands");
            // The command's extension object holds type commands:autodesk.core:CheckPermission,
            // version 1.0.0, and data.requiredActions. That array lists each PermissionAction as
            // its JsonEnumString text, in the caller's order, duplicates included.
            command.Attributes["extension"] = new JObject
            {
                new JProperty("type", "commands:autodesk.core:CheckPermission"),
                new JProperty("version", "1.0.0"),
                new JProperty("data", new JObject
                {
                    new JProperty("requiredActions", new JArray(request.Permissions.Select(Enum<PermissionAction>.ToString<JsonEnumStringAttribute>)))
                })
            };
            // The resources to check are attached as a to-many relationship named "resources",
            // with IsCollection set to true.
            command.Relationships = new Dictionary<string, ApiRelationship> { { "resources", new ApiRelationship { Data = resources, IsCollection = true } } };
            // The document carries the single command resource with IsCollection false, while the
            // request-level project, properties, caching flag and impersonation fields are copied
            // as they are. The log message joins the permissions with the enum's ordinary
            // ToString, which may differ from the JSON strings sent.
            var jsonApiRequest = new CommandRequest
            {
                Document = new ApiDocument { Resources = command.AsEnumerable(), IsCollection = false },
                Project = request.Project,
                Properties = request.Properties,
                IgnoreImpersonatedUserIdOnCaching = request.IgnoreImpersonatedUserIdOnCaching,
                ImpersonatedClientId = request.ImpersonatedClientId,
                ImpersonatedUserId = request.ImpersonatedUserId,
                RequestId = request.RequestId,
                LogMessage = $"Executing CheckPermissions command for {string.Join(", ", request.Permissions)}"
            };
            // The response type is chosen by the generic argument, so ExecuteCommand is what
            // produces a CheckPermissionsResponse from the command result.
            var response = await client.ExecuteCommand<CheckPermissionsResponse>(jsonApiRequest, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Lists references for a batch of versions by sending a ListRefs command. It follows the
        /// same pattern as CheckPermissions, but has no data block.
        /// </summary>
        public static async Task<ListRefsResponse> ListRefs(this IForgeDmClient client, ListRefsRequest request, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.VersionIds, nameof(request.VersionIds));
            // The same inclusive limit as CheckPermissions: a count equal to MaxBatchSize is
            // allowed, and one more throws ArgumentException.
            if (request.VersionIds.Count > Constants.MaxBatchSize)
                throw new ArgumentException(
                    $"No more than {Constants.MaxBatchSize} resources per ListRefs call are permitted",
                    nameof(request.VersionIds));
            // Every id is typed as "versions", so ids of other resource types are still sent under
            // that type.
            var resources = request.VersionIds.Select(x => new ApiResourceIdentifier(x, "versions"));
            var command = new ApiResource("commands");
            // The extension has only a type and version 1.0.0; no options are sent for this
            // command.
            command.Attributes["extension"] = new JObject
            {
                new JProperty("type", "commands:autodesk.core:ListRefs"),
                new JProperty("version", "1.0.0")
            };
            command.Relationships = new Dictionary<string, ApiRelationship> { { "resources", new ApiRelationship { Data = resources, IsCollection = true } } };
            var jsonApiRequest = new CommandRequest
            {
                Document = new ApiDocument { Resources = command.AsEnumerable(), IsCollection = false },
                Project = request.Project,
                Properties = request.Properties,
                IgnoreImpersonatedUserIdOnCaching = request.IgnoreImpersonatedUserIdOnCaching,
                ImpersonatedClientId = request.ImpersonatedClientId,
                ImpersonatedUserId = request.ImpersonatedUserId,
                RequestId = request.RequestId,
                LogMessage = "Executing ListRefs command"
            };
            var response = await client.ExecuteCommand<ListRefsResponse>(jsonApiRequest, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Lists a batch of items. includePathInProject defaults to false and is sent in the
        /// command data, so callers opt in to path information per call.
        /// </summary>
        public static async Task<ListItemsResponse> ListItems(this IForgeDmClient client, ListItemsRequest request, bool includePathInProject = false, CancellationToken ctx = default)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.ItemIds, nameof(request.ItemIds));
            // The bound is MaxBatchSize + 1, so under a strict less-than check a count equal to
            // MaxBatchSize still passes. This matches the > MaxBatchSize rule in the other batch
            // methods, though the failure here comes from Check, not from an ArgumentException
            // built locally.
            Check.IsLessThan(request.ItemIds.Count, Constants.MaxBatchSize + 1, nameof(request.ItemIds));

            var resources = request.ItemIds.Select(x => new ApiResourceIdentifier(x, "items"));
            // This command is sent as version 1.1.0, with includePathInProject written as a JSON
            // boolean inside data.
            var extension = new JObject
            {
                new JProperty("type", "commands:autodesk.core:ListItems"),
                new JProperty("version", "1.1.0"),
                new JProperty("data", new JObject{
                    new JProperty("includePathInProject", includePathInProject),
                })
            };
            // Attributes = { [...] } is a nested initializer. It adds the extension key to the
            // Attributes dictionary the ApiResource already has instead of replacing it, which has
            // the same effect as the indexer assignments in the other command methods.
            var command = new ApiResource("commands")
            {
                Attributes = { ["extension"] = extension },
                Relationships = new Dictionary<string, ApiRelationship> { { "resources", new ApiRelationship { Data = resources, IsCollection = true } } }
            };

            var jsonApiRequest = new CommandRequest
            {
                Document = new ApiDocument { Resources = command.AsEnumerable(), IsCollection = false },
                Project = request.Project,
                Properties = request.Properties,
                IgnoreImpersonatedUserIdOnCaching = request.IgnoreImpersonatedUserIdOnCaching,
                ImpersonatedClientId = request.ImpersonatedClientId,
                ImpersonatedUserId = request.ImpersonatedUserId,
                RequestId = request.RequestId,
                LogMessage = "Executing ListItems command"
            };
            var response = await client.ExecuteCommand<ListItemsResponse>(jsonApiRequest, ctx).ConfigureAwait(false);
            return response;
        }

        /// <summary>
        /// Not async: the Check calls throw right away at the call site, and the task from
        /// PatchFolder is returned directly, without awaiting or ConfigureAwait.
        /// </summary>
        public static Task<PatchFolderResponse> MoveFolder(this IForgeDmClient client, MoveFolderRequest request, CancellationToken ct = default)
        {
            Check.IsNotNull(request, nameof(request));
            Check.IsNotNull(request.Project, nameof(request.Project));
            Check.IsNotNull(request.FolderUrn, nameof(request.FolderUrn));
            Check.IsNotNull(request.DestinationFolderUrn, nameof(request.DestinationFolderUrn));
            // Unlike the other folder methods, this also forwards
            // IgnoreImpersonatedUserIdOnCaching. DestinationFolderUrn becomes the new
            // ParentFolderUrn, and Hidden and Name are left unset.
            return client.PatchFolder(new PatchFolderRequest
            {
                ImpersonatedClientId = request.ImpersonatedClientId,
                ImpersonatedUserId = request.ImpersonatedUserId,
                IgnoreImpersonatedUserIdOnCaching = request.IgnoreImpersonatedUserIdOnCaching,
                RequestId = request.RequestId,
                Project = request.Project,
                FolderUrn = request.FolderUrn,
                ParentFolderUrn = request.DestinationFolderUrn,
            }, ct);
        }
    }
}
