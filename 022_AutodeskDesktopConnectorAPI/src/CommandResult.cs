/*
 * Wraps a proxy command result in the public CommandResult type, converting each item list through
 * its FromProxy extension. A null proxy gives a null result instead of reaching the constructor's
 * null check.
 */
using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    public class CommandResult
    {
        public System.Collections.Generic.IEnumerable<Item> ItemsCreated { get; internal set; }
        public System.Collections.Generic.IEnumerable<Item> ItemsDeleted { get; internal set; }
        public System.Collections.Generic.IEnumerable<Item> ItemsUpdated { get; internal set; }
        public bool IsSuccess { get; internal set; }

        internal CommandResult (Proxies.CommandResult proxy)
        {
            Check.IsNotNull (proxy, "proxy");

            ItemsCreated = proxy.ItemsCreated.FromProxy ();
            ItemsDeleted = proxy.ItemsDeleted.FromProxy ();
            ItemsUpdated = proxy.ItemsUpdated.FromProxy ();
            // An Async status also counts as success, so IsSuccess is false only for other
            // statuses.
            IsSuccess = proxy.Status == Proxies.CommandStatus.Success || proxy.Status == Proxies.CommandStatus.Async;
        }
    }

    internal static class CommandResultUtilities
    {
        public static CommandResult FromProxy (this Proxies.CommandResult commandResult)
        {
            return (commandResult != null) ? new CommandResult (commandResult) : null;
        }
    }
}
