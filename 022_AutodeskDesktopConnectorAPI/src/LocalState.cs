namespace Autodesk.DesktopConnector.API
{
    /// <summary>
    /// Represents the current state of a file or folder belonging to a cloud drive.
    /// </summary>
    public enum LocalState
    {
        /// <summary> This item is new (not synced). Only applies to files. </summary>
        New,

        /// <summary> This item is outdated, your local copy does not match the version on the server. Only applies to files and folders.</summary>
        Stale,

        /// <summary> You've made changes to this item that need to be uploaded. Only applies to files. </summary>
        Modified,

        /// <summary> This item is completely synced with the server. Only applies to files. </summary>
        Synced,

        /// <summary> This item and its details have not been pulled from the server yet. Only applies to files and folders. </summary>
        Online,

        /// <summary> An error occurred processing your item. </summary>
        Error,

        /// <summary> This item has been modified in two different places, each modification needs to be synced with the server manually, resolving the conflict. Only applies to files. </summary>
        Conflict,

        /// <summary> This state doesn't apply, try overriding and querying the item directly, if you need accurate information. Only applies to folders. </summary>
        NotApplicable,

        /// <summary> This folder was not created on the cloud drive, state cannot be determined; creating folders does not work on a non-New folder. </summary>
        NonNewFolder
    }
}
