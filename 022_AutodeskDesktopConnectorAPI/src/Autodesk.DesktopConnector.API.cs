using System.Collections.ObjectModel;

namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    public class DesktopConnectorWebServiceInfo
    {
        private readonly Autodesk.DesktopConnector.API.Proxies.DesktopConnectorWebServiceInfo _webServiceInfo;
        internal DesktopConnectorWebServiceInfo(global::Autodesk.DesktopConnector.API.Proxies.DesktopConnectorWebServiceInfo webServiceInfo)
        {
            Autodesk.DesktopConnector.API.Utils.Check.IsNotNull(webServiceInfo, "webServiceInfo");
            this._webServiceInfo = webServiceInfo;
        }

        public string Token
        {
            get { return this._webServiceInfo.Token; }
        }

        public Uri Endpoint
        {
            get { return this._webServiceInfo.Endpoint; }
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;

    internal static class DesktopConnectorWebServiceInfoUtilities
    {
        public static DesktopConnectorWebServiceInfo FromProxy(this global::Autodesk.DesktopConnector.API.Proxies.DesktopConnectorWebServiceInfo webServiceInfo)
        {
            return new DesktopConnectorWebServiceInfo(webServiceInfo);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// Represents a DesktopConnector drive
    /// </summary>
    public class Drive
    {
        internal Drive(Autodesk.DesktopConnector.API.Proxies.DataSourceInstance dataSource)
        {
            Utils.Check.IsNotNull(dataSource, "dataSource");
            this.Id = dataSource.Id;
            this.Name = dataSource.Name;
            this.Icon = dataSource.Icon;
            this.WorkspaceLocation = dataSource.WorkspaceLocation;
            this.DriveType = dataSource.DataSourceType;
            this.Root = dataSource.Root.FromProxy();
            this.DriveCapabilites = new DriveCapabilites(dataSource.Capabilites);
        }

        /// <summary>
        /// The unique identifier supplied by DesktopConnector.
        /// </summary>
        public Guid Id { get; internal set; }

        /// <summary>
        /// The name of the drive
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// A PNG image representing an icon for the drive
        /// </summary>
        public byte[] Icon { get; internal set; }

        /// <summary>
        /// The path of where the drive will be located in the user's workspace
        /// </summary>
        public string WorkspaceLocation { get; internal set; }

        /// <summary>
        /// The type of drive
        /// </summary>
        public string DriveType { get; internal set; }

        /// <summary>
        /// The root folder of the drive
        /// </summary>
        public Item Root { get; internal set; }

        /// <summary>
        /// The capabilities of the drive, for example, locking.
        /// </summary>
        public DriveCapabilites DriveCapabilites { get; internal set; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;
    using System.Collections.Generic;
    using System.Linq;

    internal static class DriveUtilities
    {
        public static IEnumerable<Drive> FromProxy(this IEnumerable<DataSourceInstance> drives)
        {
            if (drives == null)
            {
                return Enumerable.Empty<Drive>();
            }

            var results = new List<Drive>();
            results.AddRange(drives.Select(d => new Drive(d)));

            return new ReadOnlyCollection<Drive>(results);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the capabilities a drive
    /// </summary>
    public class DriveCapabilites
    {
        internal DriveCapabilites(Autodesk.DesktopConnector.API.Proxies.DataSourceCapabilites capabilites)
        {
            this.Locking = capabilites.Locking;
            this.IsSmartSyncEnabled = capabilites.IsSmartSyncEnabled;
        }

        /// <summary>
        /// Indicates if the drive supports locking files
        /// </summary>
        public bool Locking { get; internal set; }

        /// <summary>
        /// Indicates if the drive has enabled SmartSync
        /// </summary>
        public bool IsSmartSyncEnabled { get; internal set; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    internal static class Constants
    {
        public static Uri InstallLocation
        {
            get { return new Uri("http://www.vendor.example/help-connect-new-enu"); }
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    [Serializable]
    public class ApiException : Exception
    {
        internal ApiException()
        {
        }

        internal ApiException(string message)
            : base(message)
        {
        }

        internal ApiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Represents an extension of <code>ApiException</code> for errors that are expected in the course of
    /// regular usage.  This type of exception should be shown to the user as there could be specific instructions that can
    /// help with troubleshooting.
    /// </summary>
    [Serializable]
    public class ApiExpectedException : ApiException
    {
        internal ApiExpectedException(string message, string errorSource, string errorCode, Exception innerException)
            : base(message, innerException)
        {
            this.ErrorSource = errorSource;
            this.ErrorCode = errorCode;
        }

        public string ErrorSource { get; }
        public string ErrorCode { get; }
    }

    /// <summary>
    /// Represents an extension of <code>ApiExpectedException</code>.  It encapsulates HTTP error codes that
    /// get returned by DesktopConnector Engine.
    /// </summary>
    [Serializable]
    public class HttpException : ApiExpectedException
    {
        internal HttpException(string message, string errorSource, string errorCode, Exception innerException)
            : base(message, errorSource, errorCode, innerException)
        {
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the <code>ApiException</code> for when the Desktop Connector is not installed
    /// on the local machine.
    /// </summary>
    [Serializable]
    public class DesktopConnectorNotInstalledException : ApiException
    {
        internal DesktopConnectorNotInstalledException() : base("Desktop Connector is not installed on this machine")
        {
        }

        /// <summary>
        /// Represents the location of where to get Desktop Connector 
        /// </summary>
        public Uri InstallLocation
        {
            get
            {
                var uriBuilder = new UriBuilder(Constants.InstallLocation);
                var query = System.Web.HttpUtility.ParseQueryString(uriBuilder.Query);
                query["v"] = Guid.NewGuid().ToString();
                uriBuilder.Query = query.ToString();

                return uriBuilder.Uri;
            }
        }
    }

    /// <summary>
    /// Represents the <code>ApiException</code> for when the Desktop Connector is not running
    /// on the local machine.
    /// </summary>
    [Serializable]
    public class DesktopConnectorNotRunningException : ApiException
    {
        internal DesktopConnectorNotRunningException() : base("Desktop Connector is not running")
        {
        }
    }

    /// <summary>
    /// Represents the <code>ApiException</code> for when the Desktop Connector is force updating.
    /// </summary>
    [Serializable]
    public class DesktopConnectorForcedUpdateException : ApiException
    {
        internal DesktopConnectorForcedUpdateException() : base("Desktop Connector requires an update")
        {
        }
    }

    /// <summary>
    /// Represents the <code>ApiException</code> for when the installed Desktop Connector is incompatible
    /// with this version of the API and Desktop Connector requires an update.
    /// </summary>
    [Serializable]
    public class DesktopConnectorRequiresUpdateException : ApiException
    {
        private const string message =
            "This version of the Desktop Connector API is incompatible with the version of Desktop Connector installed on this machine.  Desktop Connector requires an update.";

        internal DesktopConnectorRequiresUpdateException() : base(
            "This version of the Desktop Connector API is incompatible with the version of Desktop Connector installed on this machine.  Desktop Connector requires an update.")
        {
        }
    }

    /// <summary>
    /// Represents the <code>ApiException</code> for when the installed Desktop Connector is incompatible
    /// with this version of the API and the Desktop Connector API requires an update.
    /// </summary>
    [Serializable]
    public class DesktopConnectorApiRequiresUpdateException : ApiException
    {
        private const string message =
            "This version of the Desktop Connector API is incompatible with the version of Desktop Connector installed on this machine.  Desktop Connector API requires an update.";

        internal DesktopConnectorApiRequiresUpdateException() : base(
            "This version of the Desktop Connector API is incompatible with the version of Desktop Connector installed on this machine.  Desktop Connector API requires an update.")
        {
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Utils;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The context for executing a Desktop Connector API method
    /// </summary>
    public class ExecutionContext
    {
        /// <summary>
        /// Initializes a new instance of the <code>ExecutionContext</code> class.
        /// </summary>
        /// <param name="parentWindowHandle">The calling processes window handle</param>
        public ExecutionContext(IntPtr parentWindowHandle)
        {
            this.ParentWindowHandle = parentWindowHandle;
        }

        /// <summary>
        /// Initializes a new instance of the <code>ExecutionContext</code> class" />
        /// </summary>
        public ExecutionContext() : this(IntPtr.Zero)
        {
        }

        /// <summary>
        /// Gets the calling processes window handle.
        /// </summary>
        public IntPtr ParentWindowHandle { get; internal set; }

        internal global::Autodesk.DesktopConnector.API.Proxies.ExecutionContext ToProxy()
        {
            return new global::Autodesk.DesktopConnector.API.Proxies.ExecutionContext()
            {
                ParentWindowHandle = this.ParentWindowHandle
            };
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Autodesk.DesktopConnector.API.Utils;

    public class ForgeId
    {
        public ForgeId(string hubId, string projectId, string wipUrn)
        {
            this.HubID = hubId;
            this.ProjectId = projectId;
            this.WipUrn = wipUrn;
        }

        public string HubID { get; private set; }
        public string ProjectId { get; private set; }
        public string WipUrn { get; private set; }

        internal Autodesk.DesktopConnector.API.Proxies.ForgeId ToProxy()
        {
            return new Autodesk.DesktopConnector.API.Proxies.ForgeId()
            {
                HubID = HubID,
                ProjectId = ProjectId,
                WipUrn = WipUrn
            };
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using Autodesk.DesktopConnector.API.Proxies;
    using Autodesk.DesktopConnector.API.Utils;

    /// <summary>
    /// Represents a hub
    /// </summary>
    public sealed class Hub
    {
        internal Hub(Autodesk.DesktopConnector.API.Proxies.Hub proxy)
        {
            Check.IsNotNull(proxy, "proxy");

            this.CommonWorkspaceId = proxy.CommonWorkspaceId;
            this.Id = proxy.ItemId != null ? new ItemId(proxy.ItemId) : null;
            this.Name = proxy.Name;
            this.SourceId = proxy.SourceId;
        }

        public string CommonWorkspaceId { get; }
        public ItemId Id { get; }
        public string Name { get; }
        public string SourceId { get; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;
    using System.Collections.Generic;
    using System.Linq;

    internal static class HubUtilities
    {
        public static IEnumerable<Hub> FromProxy(this IEnumerable<global::Autodesk.DesktopConnector.API.Proxies.Hub> hubs)
        {
            if (hubs == null)
            {
                return Enumerable.Empty<Hub>();
            }

            var results = new List<Hub>();
            results.AddRange(hubs.Select(h => new Hub(h)));

            return new ReadOnlyCollection<Hub>(results);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents an Item to DesktopConnector.
    /// </summary>
    public class Item
    {
        internal Item(Autodesk.DesktopConnector.API.Proxies.Item proxy)
        {
            Utils.Check.IsNotNull(proxy, "proxy");
            this.Id = new ItemId(proxy.Id);
            this.DriveId = proxy.DataSourceId;
            this.IsFolder = proxy.IsContainer;
            this.IsInWorkspace = proxy.IsInCache;
            this.IsOnServer = proxy.IsOnServer;
            this.LastModifiedDate = proxy.LastModifiedDate;
            this.Name = proxy.Name;
            this.RelativePath = proxy.RelativePath;
            this.WorkspacePath = proxy.ShellPath;
            this.CanDelete = proxy.CanDelete;
            this.CanMove = proxy.CanMove;
            this.CanRename = proxy.CanRename;
            this.CanCreate = proxy.CanCreate;
        }

        /// <summary>
        /// The unique identifier of the Drive that contains the Item.
        /// </summary>
        public Guid DriveId { get; internal set; }

        /// <summary>
        /// The unique identifier for the Item.
        /// </summary>
        public ItemId Id { get; internal set; }

        /// <summary>
        /// Indicates if the item is a folder
        /// </summary>
        public bool IsFolder { get; internal set; }

        /// <summary>
        /// Indicates if the item can be found in the users Workspace
        /// </summary>
        public bool IsInWorkspace { get; internal set; }

        /// <summary>
        /// Indicates if the item can be found on the server
        /// </summary>
        public bool IsOnServer { get; internal set; }

        /// <summary>
        /// The date the item was last modified
        /// </summary>
        public DateTime LastModifiedDate { get; internal set; }

        /// <summary>
        /// The name of the item
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// The items path relative to its drive
        /// </summary>
        public string RelativePath { get; internal set; }

        /// <summary>
        /// The items path in the user's Workspace
        /// </summary>
        public string WorkspacePath { get; internal set; }

        /// <summary>
        /// Indicates if the item can be deleted
        /// </summary>
        public bool CanDelete { get; internal set; }

        /// <summary>
        /// Indicates if the item can be renamed
        /// </summary>
        public bool CanRename { get; internal set; }

        /// <summary>
        /// Indicates if the item can be moved
        /// </summary>
        public bool CanMove { get; internal set; }

        /// <summary>
        /// Indicates if the item can have items added to it
        /// </summary>
        public bool CanCreate { get; internal set; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    internal static class ItemUtilities
    {
        [return: NotNullIfNotNull("item")]
        public static Item FromProxy(this global::Autodesk.DesktopConnector.API.Proxies.Item item)
        {
            return item is null ? null : new Item(item);
        }

        public static IEnumerable<Item> FromProxy(this IEnumerable<global::Autodesk.DesktopConnector.API.Proxies.Item> items)
        {
            if (items == null)
            {
                return Enumerable.Empty<Item>();
            }

            var results = new List<Item>();
            results.AddRange(items.Select(i => new Item(i)));

            return new ReadOnlyCollection<Item>(results);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Autodesk.DesktopConnector.API.Utils;

    /// <summary>
    /// Represents a unique identifier for a drive or an Item in DesktopConnector.
    /// </summary>
    public class ItemId
    {
        internal ItemId(global::Autodesk.DesktopConnector.API.Proxies.ItemId proxy)
        {
            Check.IsNotNull(proxy, "proxy");
            Check.IsNotNull(proxy.Data, "Data");

            this.Data = proxy.Data;
        }

        internal ItemId(string data)
        {
            Check.IsNotNull(data, "data");

            this.Data = data;
        }

        internal Autodesk.DesktopConnector.API.Proxies.ItemId ToProxy()
        {
            return new Autodesk.DesktopConnector.API.Proxies.ItemId()
            {
                Data = this.Data
            };
        }

        internal string Data { get; }

        public override int GetHashCode()
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(this.Data);
        }

        public override bool Equals(object obj)
        {
            var id = obj as ItemId;

            return id != null && this.Data.Equals(id.Data, StringComparison.OrdinalIgnoreCase);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;
    using Autodesk.DesktopConnector.API.Utils;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class ItemLocalState
    {
        public ItemLocalState(ItemId itemId, LocalState localState)
        {
            ItemId = itemId;
            LocalState = localState;
        }

        internal ItemLocalState(Proxies.ItemLocalState proxyItemLocalState)
        {
            ItemId = new ItemId(proxyItemLocalState.ItemId);
            LocalState = FromProxy(proxyItemLocalState.LocalState);
        }

        public ItemId ItemId { get; }
        public LocalState LocalState { get; }

        private LocalState FromProxy(Autodesk.DesktopConnector.API.Proxies.LocalState proxyState)
        {
            switch (proxyState)
            {
                case Proxies.LocalState.New:
                    return global::Autodesk.DesktopConnector.API.LocalState.New;
                case Proxies.LocalState.Stale:
                    return global::Autodesk.DesktopConnector.API.LocalState.Stale;
                case Proxies.LocalState.Modified:
                    return global::Autodesk.DesktopConnector.API.LocalState.Modified;
                case Proxies.LocalState.Cached:
                    return global::Autodesk.DesktopConnector.API.LocalState.Synced;
                case Proxies.LocalState.NotCached:
                    return global::Autodesk.DesktopConnector.API.LocalState.Online;
                case Proxies.LocalState.Error:
                    return global::Autodesk.DesktopConnector.API.LocalState.Error;
                case Proxies.LocalState.Conflict:
                    return global::Autodesk.DesktopConnector.API.LocalState.Conflict;
                case Proxies.LocalState.NotApplicable:
                    return global::Autodesk.DesktopConnector.API.LocalState.NotApplicable;
                case Proxies.LocalState.NonNewFolder:
                    return global::Autodesk.DesktopConnector.API.LocalState.NonNewFolder;
                default:
                    throw new ArgumentOutOfRangeException(nameof(proxyState));
            }
        }
    }

    internal static class ItemLocalStateUtilities
    {
        public static IEnumerable<ItemLocalState> FromProxy(
            this IEnumerable<Proxies.ItemLocalState> localStates)
        {
            if (localStates == null)
            {
                return Enumerable.Empty<ItemLocalState>();
            }

            var results = new List<ItemLocalState>();
            results.AddRange(localStates.Select(x => new ItemLocalState(x)));

            return new ReadOnlyCollection<ItemLocalState>(results);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the response to a file lock/unlock operation
    /// </summary>
    public class LockResponse
    {
        internal LockResponse(Autodesk.DesktopConnector.API.Proxies.LockResponse response)
        {
            Id = new ItemId(response.ItemId);
            Result = FromProxy(response.Result);
            Message = response.Message;
        }

        private LockResult FromProxy(Autodesk.DesktopConnector.API.Proxies.LockResult response)
        {
            switch (response)
            {
                case Proxies.LockResult.Success:
                    return global::Autodesk.DesktopConnector.API.LockResult.Success;
                case Proxies.LockResult.FileLockedByAnotherUser:
                    return global::Autodesk.DesktopConnector.API.LockResult.FileLockedByAnotherUser;
                case Proxies.LockResult.LockNotSupported:
                    return global::Autodesk.DesktopConnector.API.LockResult.LockNotSupported;
                case Proxies.LockResult.LockRequired:
                    return global::Autodesk.DesktopConnector.API.LockResult.LockRequired;
                case Proxies.LockResult.Failure:
                    return global::Autodesk.DesktopConnector.API.LockResult.Failure;
                case Proxies.LockResult.BlockedByPendingAction:
                    return global::Autodesk.DesktopConnector.API.LockResult.BlockedByPendingAction;
                default:
                    throw new ArgumentOutOfRangeException(nameof(response));
            }
        }

        /// <summary>
        /// The unique identifier supplied by DesktopConnector.
        /// </summary>
        public ItemId Id { get; internal set; }

        /// <summary>
        /// The result of the method
        /// </summary>
        public LockResult Result { get; internal set; }

        /// <summary>
        /// A message that can contain more information about the result
        /// </summary>
        public string Message { get; set; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Autodesk.DesktopConnector.API.Proxies;

    internal static class LockResponseUtilities
    {
        public static LockResponse FromProxy(this Autodesk.DesktopConnector.API.Proxies.LockResponse lockResponse)
        {
            return new LockResponse(lockResponse);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    public class LockStatusResponse
    {
        internal LockStatusResponse(IEnumerable<LockStatus> status)
        {
            Status = status;
        }

        internal LockStatusResponse(Autodesk.DesktopConnector.API.Proxies.LockStatusResponse response)
        {
            var results = new List<LockStatus>();
            results.AddRange(response.Status.Select(x => new LockStatus(x)));
            Status = new ReadOnlyCollection<LockStatus>(results);
        }

        /// <summary>
        /// The status of a set of objects
        /// </summary>
        public IEnumerable<LockStatus> Status { get; internal set; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Autodesk.DesktopConnector.API.Utils;

    public class LockStatus
    {
        internal LockStatus(Autodesk.DesktopConnector.API.Proxies.LockStatus response)
        {
            ItemId = new ItemId(response.ItemId);
            State = FromProxy(response.State);
            LockOwner = response.LockOwner;
            LockTime = response.LockTime;
            CanLock = FromProxy(response.CanLock);
            CanUnlock = FromProxy(response.CanUnlock);
            Exception = FromProxy(response.ExceptionProperties);
        }

        private LockState FromProxy(Autodesk.DesktopConnector.API.Proxies.LockState response)
        {
            switch (response)
            {
                case Proxies.LockState.LockingNotSupported:
                    return global::Autodesk.DesktopConnector.API.LockState.LockingNotSupported;
                case Proxies.LockState.Unknown:
                    return global::Autodesk.DesktopConnector.API.LockState.Unknown;
                case Proxies.LockState.NotLocked:
                    return global::Autodesk.DesktopConnector.API.LockState.NotLocked;
                case Proxies.LockState.LockedByMe:
                    return global::Autodesk.DesktopConnector.API.LockState.LockedByMe;
                case Proxies.LockState.LockedByOther:
                    return global::Autodesk.DesktopConnector.API.LockState.LockedByOther;
                default:
                    throw new ArgumentOutOfRangeException(nameof(response));
            }
        }

        private FeatureAvailability FromProxy(Autodesk.DesktopConnector.API.Proxies.FeatureAvailability response)
        {
            switch (response)
            {
                case Proxies.FeatureAvailability.Hidden:
                    return global::Autodesk.DesktopConnector.API.FeatureAvailability.Hidden;
                case Proxies.FeatureAvailability.Disabled:
                    return global::Autodesk.DesktopConnector.API.FeatureAvailability.Disabled;
                case Proxies.FeatureAvailability.Enabled:
                    return global::Autodesk.DesktopConnector.API.FeatureAvailability.Enabled;
                default:
                    throw new ArgumentOutOfRangeException(nameof(response));
            }
        }

        private Exception FromProxy(Autodesk.DesktopConnector.API.Proxies.KeyValueProperty[] exceptionProperties)
        {
            Check.IsNotNull(exceptionProperties, nameof(exceptionProperties));

            if (exceptionProperties.Length == 0)
                return null;

            var exception = default(Exception);
            var exceptionPropertiesDict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            foreach (var propertyPair in exceptionProperties)
            {
                exceptionPropertiesDict[propertyPair.Key] = propertyPair.Value;
            }

            if (exceptionPropertiesDict.ContainsKey("ExpectedException.Source") && exceptionPropertiesDict.ContainsKey("ExpectedException.Code"))
            {
                // Http exceptions (HTTP_EXPECTED_EXCEPTION) from the Desktop Connector Core
                if (exceptionPropertiesDict["ExpectedException.Source"].Equals("Common.HttpResponse", StringComparison.OrdinalIgnoreCase) ||
                    exceptionPropertiesDict["ExpectedException.Source"].Equals("Common.HttpRequest", StringComparison.OrdinalIgnoreCase))
                {
                    var message = exceptionPropertiesDict["ExpectedException.Message"];
                    var errorSource = exceptionPropertiesDict["ExpectedException.Source"];
                    var errorCode = exceptionPropertiesDict["ExpectedException.Code"];

                    exception = new HttpException(message, errorSource, errorCode, innerException: null);
                }
                // ExpectedExceptions (NON_HTTP_EXPECTED_EXCEPTION) from the Desktop Connector Core
                else
                {
                    var message = exceptionPropertiesDict["ExpectedException.Message"];
                    var errorSource = exceptionPropertiesDict["ExpectedException.Source"];
                    var errorCode = exceptionPropertiesDict["ExpectedException.Code"];

                    exception = new ApiExpectedException(message, errorSource, errorCode, innerException: null);
                }
            }
            // System.Exceptions from the Desktop Connector Core API
            else
            {
                exceptionPropertiesDict.TryGetValue("Exception", out var message);
                exception = new ApiException(message ?? "");
            }

            // Add any extra data from the Desktop Connector Core Exception to the public .NET exception
            foreach (var key in exceptionPropertiesDict.Keys)
            {
                exception.Data.Add(key, exceptionPropertiesDict[key]);
            }

            return exception;
        }

        /// <summary>
        /// The unique identifier supplied by DesktopConnector.
        /// </summary>
        public ItemId ItemId { get; internal set; }
        /// <summary>
        /// The state of the item
        /// </summary>
        public LockState State { get; internal set; }
        /// <summary>
        /// The name of the person that has the file locked on the server.This value
        /// might not be set if the state is <code>NotLocked</code> or <code>LockingNotSupported</code>
        /// </summary>
        public string LockOwner { get; internal set; }
        /// <summary>
        /// The time of when the file was locked. This value might not be set if the
        /// state is <code>NotLocked</code>, <code>LockedByMe</code>, or <code>LockingNotSupported</code>
        /// </summary>
        public DateTime LockTime { get; internal set; }
        /// <summary>
        /// If Lock is available, disabled, visible or hidden.
        /// </summary>
        public FeatureAvailability CanLock { get; internal set; }
        /// <summary>
        /// If Unlock is available, disabled, visible or hidden
        /// </summary>
        public FeatureAvailability CanUnlock { get; internal set; }
        /// <summary>
        /// The Exception, if any, that contains details about the reason for failure
        /// </summary>
        public Exception Exception { get; internal set; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Utils;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    /// <summary>
    /// This represents the results from a call to ModifySubscriptions.
    /// </summary>
    public sealed class ModifySubscriptionsResult
    {
        internal ModifySubscriptionsResult(Proxies.ModifySubscriptionsResult proxy)
        {
            Check.IsNotNull(proxy, "proxy");

            this.Subscriptions = proxy.Subscriptions.FromProxy();
            this.SubscribeResultsByProjectId = proxy.SubscribeResultsByProjectId != null ?
                proxy.SubscribeResultsByProjectId.ToDictionary(kvp => kvp.Key, kvp => (SubscribeResult)kvp.Value) :
                new Dictionary<string, SubscribeResult>();
            this.UnsubscribeResultsBySubscriptionId = proxy.UnsubscribeResultsBySubscriptionId != null ?
                proxy.UnsubscribeResultsBySubscriptionId.ToDictionary(kvp => kvp.Key, kvp => (UnsubscribeResult)kvp.Value) :
                new Dictionary<string, UnsubscribeResult>();
        }

        /// <summary>
        /// This represents the Subscriptions that are set after the call to ModifySubscriptions has completed.
        /// </summary>
        public IEnumerable<Subscription> Subscriptions { get; }

        /// <summary>
        /// This represents the Subscription results by ProjectId.
        /// </summary>
        public IReadOnlyDictionary<string, SubscribeResult> SubscribeResultsByProjectId { get; }

        /// <summary>
        /// This represents the Unsubscription results by SubscriptionId.
        /// </summary>
        public IReadOnlyDictionary<string, UnsubscribeResult> UnsubscribeResultsBySubscriptionId { get; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;
    using System.Collections.Generic;
    using System.Linq;

    internal static class ModifySubscriptionsResultUtilities
    {
        public static ModifySubscriptionsResult FromProxy(this global::Autodesk.DesktopConnector.API.Proxies.ModifySubscriptionsResult modifySubscriptionsResult)
        {
            return new ModifySubscriptionsResult(modifySubscriptionsResult);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Utils;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents a set of Projects that have been subscribed to
    /// </summary>
    public sealed class Project
    {
        internal Project(Autodesk.DesktopConnector.API.Proxies.Project proxy)
        {
            Check.IsNotNull(proxy, "proxy");

            this.CommonWorkspaceId = proxy.CommonWorkspaceId;
            this.CreationDate = proxy.CreationDate;
            this.Drive = proxy.Drive;
            this.HubCommonWorkspaceId = proxy.HubCommonWorkspaceId;
            this.Id = proxy.ItemId != null ? new ItemId(proxy.ItemId) : null;
            this.Name = proxy.Name;
            this.SourceId = proxy.SourceId;
            this.State = FromProxy(proxy.State);
            this.Url = proxy.Url;
        }

        public string CommonWorkspaceId { get; }

        public string CreationDate { get; }

        public string Drive { get; }

        public string HubCommonWorkspaceId { get; }

        public ItemId Id { get; }

        public string Name { get; }

        public string SourceId { get; }

        public SubscriptionState State { get; }

        public string Url { get; }
        private static SubscriptionState FromProxy(Autodesk.DesktopConnector.API.Proxies.SubscriptionState proxy)
        {
            switch (proxy)
            {
                case Proxies.SubscriptionState.NotSubscribed:
                    return global::Autodesk.DesktopConnector.API.SubscriptionState.NotSubscribed;
                case Proxies.SubscriptionState.Subscribed:
                    return global::Autodesk.DesktopConnector.API.SubscriptionState.Subscribed;
                case Proxies.SubscriptionState.QueuedSubscription:
                    return global::Autodesk.DesktopConnector.API.SubscriptionState.QueuedSubscription;
                case Proxies.SubscriptionState.InProgress:
                    return global::Autodesk.DesktopConnector.API.SubscriptionState.InProgress;
                default:
                    throw new ArgumentOutOfRangeException(nameof(proxy));
            }
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;
    using System.Collections.Generic;
    using System.Linq;

    internal static class ProjectUtilities
    {
        public static IEnumerable<Project> FromProxy(this IEnumerable<global::Autodesk.DesktopConnector.API.Proxies.Project> projects)
        {
            if (projects == null)
            {
                return Enumerable.Empty<Project>();
            }

            var results = new List<Project>();
            results.AddRange(projects.Select(p => new Project(p)));

            return new ReadOnlyCollection<Project>(results);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Utils;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the response to a call to subscribe or unsubscribe
    /// </summary>
    public sealed class ProjectsResponse
    {
        internal ProjectsResponse(Autodesk.DesktopConnector.API.Proxies.ProjectsResponse proxy)
        {
            Check.IsNotNull(proxy, "proxy");

            this.Hubs = proxy.Hubs.FromProxy();
            this.Projects = proxy.Projects.FromProxy();
            this.Result = proxy.Result.FromProxy();
        }

        /// <summary>
        /// This represents the hubs that is used to for the subscribed projects.
        /// </summary>
        public IEnumerable<Hub> Hubs { get; }

        /// <summary>
        /// This represents the current subscriptions.
        /// </summary>
        public IEnumerable<Project> Projects { get; }

        /// <summary>
        /// This represents the result of the operation.
        /// </summary>
        public Result Result { get; }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using Autodesk.DesktopConnector.API.Proxies;

    internal static class ProjectsResponseUtilities
    {
        public static ProjectsResponse FromProxy(this Proxies.ProjectsResponse projectsResponse)
        {
            if (projectsResponse == null)
            {
                return new ProjectsResponse(new Proxies.ProjectsResponse());
            }

            return new ProjectsResponse(projectsResponse);
        }
    }
}
namespace Autodesk.DesktopConnector.API
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The definition of a property, name, value type, and description of the 
    /// contents.
    /// </summary>
    public class PropertyDefinition
    {
        internal PropertyDefinition(Autodesk.DesktopConnector.API.Proxies.PropertyDefinition proxy)
        {
            Autodesk.DesktopConnector.API.Utils.Check.IsNotNull(proxy, "proxy");
            this.DisplayName = proxy.DisplayName;
            this.FormatString = proxy.FormatString;
            this.Id = proxy.Id;
            this.DisplayDataType = FromProxy(proxy.DisplayDataType);
            this.ValueDataType = FromProxy(proxy.ValueDataType);
            this.IsVisible = proxy.IsVisible;
        }

        /// <summary>
        /// The human readable display name of the property type.
        /// </summary>
        public string DisplayName { get; internal set; }

        /// <summary>
        /// The format string for the value with the display name.
        /// </summary>
        public string FormatString { get; internal set; }

        /// <summary>
        /// The identifier of the property.
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// The display data type.
        /// </summary>
        public PropertyDataType DisplayDataType { get; }

        /// <summary>
        /// The value data type.
        /// </summary>
        public PropertyDataType ValueDataType { get; }

        /// <summary>
        /// Indicates if the property has a display value that has to be visible.
        /// </summary>
        public bool IsVisible { get; internal set; }

        private static PropertyDataType FromProxy(Autodesk.DesktopConnector.API.Proxies.DataType proxy)
        {
            switch (proxy)
            {
                case Proxies.DataType.Boolean:
                    return global::Autodesk.DesktopConnector.API.PropertyDataType.Boolean;
                case Proxies.DataType.DateTime:
                    return global::Autodesk.DesktopConnector.API.PropertyDataType.DateTime;
                case Proxies.DataType.Decimal:
                    return global::Autodesk.DesktopConnector.API.PropertyDataType.Decimal;
                case Proxies.DataType.Image:
                    return global::Autodesk.DesktopConnector.API.PropertyDataType.Image;
                case Proxies.DataType.Long:
                    return global::Autodesk.DesktopConnector.API.PropertyDataType.Long;
                case Proxies.DataType.None:
                    return global::Autodesk.DesktopConnector.API.PropertyDataType.None;
                case Proxies.DataType.String:
                    return global::Autodesk.DesktopConnector.API.PropertyDataType.String;
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(proxy));
            }
        }
    }
}
