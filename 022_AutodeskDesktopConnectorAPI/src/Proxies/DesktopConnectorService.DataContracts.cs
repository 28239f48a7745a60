/*
 * The data contracts of the service that the generated Designer file lacks, with the members the
 * contract, the public wrappers and PropertyValue's known types use.
 */
namespace Autodesk.DesktopConnector.API.Proxies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Holds the XML namespace that every contract in this file is tagged with. Serialized names
    /// only match the service's schema under it, so changing the value breaks reading and writing
    /// messages.
    /// </summary>
    internal static class DataContractNamespace
    {
        internal const string Value = "http://schemas.autodesk.example/ws/DesktopConnectorService/v7";
    }

    /// <summary>
    /// The data contract serializer writes these members by name, not by number. Renaming a member
    /// changes the wire format, while the explicit numbers matter only to .NET code; a name not
    /// listed here fails deserialization.
    /// </summary>
    [DataContract(Name = "Result", Namespace = DataContractNamespace.Value)]
    internal enum Result
    {
        [EnumMember] Success = 1,
        [EnumMember] NotLoggedIn = 2,
        [EnumMember] UnmountedDrive = 3,
        [EnumMember] DriveOffline = 4,
        [EnumMember] DriveNotFound = 5,
        [EnumMember] ItemNotFound = 6,
        [EnumMember] NotSupported = 8,
    }

    [DataContract(Name = "ImageFormat", Namespace = DataContractNamespace.Value)]
    internal enum ImageFormat
    {
    }

    /// <summary>
    /// Shared by Subscription.State and Project.State; NotSubscribed is 0, so an unset state reads
    /// as not subscribed.
    /// </summary>
    [DataContract(Name = "SubscriptionState", Namespace = DataContractNamespace.Value)]
    internal enum SubscriptionState
    {
        [EnumMember] NotSubscribed = 0,
        [EnumMember] Subscribed = 1,
        [EnumMember] QueuedSubscription = 2,
        [EnumMember] InProgress = 3,
    }

    /// <summary>
    /// Members take implicit values counting from 0 in order, so Success is 0 and Failure is 4.
    /// Reordering them changes only the numbers code sees, since the wire carries names.
    /// </summary>
    [DataContract(Name = "LockResult", Namespace = DataContractNamespace.Value)]
    internal enum LockResult
    {
        [EnumMember] Success,
        [EnumMember] FileLockedByAnotherUser,
        [EnumMember] LockNotSupported,
        [EnumMember] LockRequired,
        [EnumMember] Failure,
        [EnumMember] BlockedByPendingAction,
    }

    /// <summary>
    /// LockingNotSupported is the default 0, so a LockStatus whose State was never set reads as
    /// that, not as Unknown.
    /// </summary>
    [DataContract(Name = "LockState", Namespace = DataContractNamespace.Value)]
    internal enum LockState
    {
        [EnumMember] LockingNotSupported,
        [EnumMember] Unknown,
        [EnumMember] NotLocked,
        [EnumMember] LockedByMe,
        [EnumMember] LockedByOther,
    }

    /// <summary>
    /// Used by ItemLocalState; New is the default 0, so an unset LocalState reads as New.
    /// </summary>
    [DataContract(Name = "LocalState", Namespace = DataContractNamespace.Value)]
    internal enum LocalState
    {
        [EnumMember] New,
        [EnumMember] Stale,
        [EnumMember] Modified,
        [EnumMember] Cached,
        [EnumMember] NotCached,
        [EnumMember] Error,
        [EnumMember] Conflict,
        [EnumMember] NotApplicable,
        [EnumMember] NonNewFolder,
    }

    /// <summary>
    /// One command offered for items, with its display text, state flags and an image as raw bytes.
    /// Image stays null when the message carries none.
    /// </summary>
    [DataContract(Name = "Command", Namespace = DataContractNamespace.Value)]
    internal class Command
    {
        [DataMember] internal string Id { get; set; }
        [DataMember] internal string DisplayName { get; set; }
        [DataMember] internal bool IsEnabled { get; set; }
        [DataMember] internal bool IsChecked { get; set; }
        [DataMember] internal bool IsBeginningOfGroup { get; set; }
        [DataMember] internal bool IsDefaultCommand { get; set; }
        [DataMember] internal byte[] Image { get; set; }
    }

    /// <summary>
    /// Tells the service what a command acts on: a container, the selected items and the parent
    /// window handle.
    /// </summary>
    [DataContract(Name = "CommandContext", Namespace = DataContractNamespace.Value)]
    internal class CommandContext
    {
        [DataMember] internal bool AllowGUICommands { get; set; }
        [DataMember] internal ItemId ContainerId { get; set; }
        [DataMember] internal ItemId[] ItemIds { get; set; }
        [DataMember] internal IntPtr ParentWindowHandle { get; set; }
    }

    [DataContract(Name = "ClipboardDataObject", Namespace = DataContractNamespace.Value)]
    internal class ClipboardDataObject
    {
        /// <summary>
        /// The serializer does not run this constructor when it reads a message, so deserialized
        /// instances get their values only from the members.
        /// </summary>
        internal ClipboardDataObject(IEnumerable<string> fileDropList, string text)
        {
            // A null fileDropList leaves FileDropList null. Otherwise ToArray copies the sequence
            // once, so later changes to the source are not seen.
            FileDropList = fileDropList?.ToArray();
            Text = text;
        }

        [DataMember] internal string[] FileDropList { get; set; }
        [DataMember] internal string Text { get; set; }
    }

    [DataContract(Name = "ExternalDataObject", Namespace = DataContractNamespace.Value)]
    internal class ExternalDataObject
    {
    }

    /// <summary>
    /// Token and Uri for reaching the service over the web; Endpoint is written as its string form.
    /// </summary>
    [DataContract(Name = "DesktopConnectorWebServiceInfo", Namespace = DataContractNamespace.Value)]
    internal class DesktopConnectorWebServiceInfo
    {
        [DataMember] internal string Token { get; set; }
        [DataMember] internal Uri Endpoint { get; set; }
    }

    /// <summary>
    /// A plain string pair, used by TranslationItem.CustomParameters and
    /// LockStatus.ExceptionProperties.
    /// </summary>
    [DataContract(Name = "KeyValueProperty", Namespace = DataContractNamespace.Value)]
    internal class KeyValueProperty
    {
        [DataMember] internal string Key { get; set; }
        [DataMember] internal string Value { get; set; }
    }

    /// <summary>
    /// TranslationType is a plain string, not an enum, so no value is checked on this side.
    /// </summary>
    [DataContract(Name = "TranslationItem", Namespace = DataContractNamespace.Value)]
    internal class TranslationItem
    {
        [DataMember] internal ItemId ItemId { get; set; }
        [DataMember] internal string OutputPath { get; set; }
        [DataMember] internal string TranslationType { get; set; }
        [DataMember] internal KeyValueProperty[] CustomParameters { get; set; }
    }

    /// <summary>
    /// Pairs a translated item with its Result code and a local path.
    /// </summary>
    [DataContract(Name = "TranslationResult", Namespace = DataContractNamespace.Value)]
    internal class TranslationResult
    {
        [DataMember] internal ItemId ItemId { get; set; }
        [DataMember] internal Result ItemResult { get; set; }
        [DataMember] internal string LocalPath { get; set; }
    }

    /// <summary>
    /// HasSyncCompletedThisSession stays false when the element is absent from the message.
    /// </summary>
    [DataContract(Name = "Subscription", Namespace = DataContractNamespace.Value)]
    internal class Subscription
    {
        [DataMember] internal string DriveType { get; set; }
        [DataMember] internal string Id { get; set; }
        [DataMember] internal string Name { get; set; }
        [DataMember] internal string Path { get; set; }
        [DataMember] internal string ProjectId { get; set; }
        [DataMember] internal SubscriptionState State { get; set; }
        [DataMember] internal bool HasSyncCompletedThisSession { get; set; }
    }

    /// <summary>
    /// Identifies an item on the server by collection, space, id and URN.
    /// </summary>
    [DataContract(Name = "ServerId", Namespace = DataContractNamespace.Value)]
    internal class ServerId
    {
        [DataMember] internal string CollectionId { get; set; }
        [DataMember] internal string SpaceId { get; set; }
        [DataMember] internal string Id { get; set; }
        [DataMember] internal string WipUrn { get; set; }
    }

    /// <summary>
    /// Carries the ServerId back with the resolved Item and its Result code, so a caller can pair
    /// each answer with what it asked for.
    /// </summary>
    [DataContract(Name = "ServerIdToItemResult", Namespace = DataContractNamespace.Value)]
    internal class ServerIdToItemResult
    {
        [DataMember] internal ServerId Id { get; set; }
        [DataMember] internal Item Item { get; set; }
        [DataMember] internal Result ItemResult { get; set; }
    }

    /// <summary>
    /// The same kind of lookup key as ServerId, but made of hub, project and URN.
    /// </summary>
    [DataContract(Name = "ForgeId", Namespace = DataContractNamespace.Value)]
    internal class ForgeId
    {
        [DataMember] internal string HubID { get; set; }
        [DataMember] internal string ProjectId { get; set; }
        [DataMember] internal string WipUrn { get; set; }
    }

    /// <summary>
    /// Carries the ForgeId back with the resolved Item and its Result code.
    /// </summary>
    [DataContract(Name = "ForgeIdToItemResult", Namespace = DataContractNamespace.Value)]
    internal class ForgeIdToItemResult
    {
        [DataMember] internal ForgeId Id { get; set; }
        [DataMember] internal Item Item { get; set; }
        [DataMember] internal Result ItemResult { get; set; }
    }

    /// <summary>
    /// An item another item refers to, with its Result code, its reference id and a flag for
    /// references that need fixing.
    /// </summary>
    [DataContract(Name = "ReferencedItem", Namespace = DataContractNamespace.Value)]
    internal class ReferencedItem
    {
        [DataMember] internal Result ItemResult { get; set; }
        [DataMember] internal Item Item { get; set; }
        [DataMember] internal string ReferenceId { get; set; }
        [DataMember] internal bool NeedsFixing { get; set; }
    }

    [DataContract(Name = "Hub", Namespace = DataContractNamespace.Value)]
    internal class Hub
    {
        [DataMember] internal string CommonWorkspaceId { get; set; }
        [DataMember] internal ItemId ItemId { get; set; }
        [DataMember] internal string Name { get; set; }
        [DataMember] internal string SourceId { get; set; }
    }

    [DataContract(Name = "Project", Namespace = DataContractNamespace.Value)]
    internal class Project
    {
        [DataMember] internal string CommonWorkspaceId { get; set; }
        /// <summary>
        /// CreationDate is kept as a string, so no date parsing happens when a message is read.
        /// </summary>
        [DataMember] internal string CreationDate { get; set; }
        [DataMember] internal string Drive { get; set; }
        [DataMember] internal string HubCommonWorkspaceId { get; set; }
        [DataMember] internal ItemId ItemId { get; set; }
        [DataMember] internal string Name { get; set; }
        [DataMember] internal string SourceId { get; set; }
        [DataMember] internal SubscriptionState State { get; set; }
        [DataMember] internal string Url { get; set; }
    }

    /// <summary>
    /// Either array stays null when its element is absent, and Result gives the outcome of the
    /// whole request.
    /// </summary>
    [DataContract(Name = "ProjectsResponse", Namespace = DataContractNamespace.Value)]
    internal class ProjectsResponse
    {
        [DataMember] internal Hub[] Hubs { get; set; }
        [DataMember] internal Project[] Projects { get; set; }
        [DataMember] internal Result Result { get; set; }
    }

    [DataContract(Name = "LockResponse", Namespace = DataContractNamespace.Value)]
    internal class LockResponse
    {
        [DataMember] internal ItemId ItemId { get; set; }
        /// <summary>
        /// This Result is a LockResult, not the shared Result enum.
        /// </summary>
        [DataMember] internal LockResult Result { get; set; }
        [DataMember] internal string Message { get; set; }
    }

    [DataContract(Name = "LockStatus", Namespace = DataContractNamespace.Value)]
    internal class LockStatus
    {
        [DataMember] internal ItemId ItemId { get; set; }
        [DataMember] internal LockState State { get; set; }
        [DataMember] internal string LockOwner { get; set; }
        /// <summary>
        /// LockTime stays DateTime.MinValue when the element is absent.
        /// </summary>
        [DataMember] internal DateTime LockTime { get; set; }
        [DataMember] internal FeatureAvailability CanLock { get; set; }
        [DataMember] internal FeatureAvailability CanUnlock { get; set; }
        [DataMember] internal KeyValueProperty[] ExceptionProperties { get; set; }
    }

    [DataContract(Name = "LockStatusResponse", Namespace = DataContractNamespace.Value)]
    internal class LockStatusResponse
    {
        /// <summary>
        /// Each LockStatus carries its own ItemId, so entries can be matched to items without
        /// relying on their order.
        /// </summary>
        [DataMember] internal LockStatus[] Status { get; set; }
    }

    [DataContract(Name = "ItemLocalState", Namespace = DataContractNamespace.Value)]
    internal class ItemLocalState
    {
        [DataMember] internal ItemId ItemId { get; set; }
        /// <summary>
        /// Pairs an item with its LocalState.
        /// </summary>
        [DataMember] internal LocalState LocalState { get; set; }
    }
}
