using System.Collections.Generic;
using System.Linq;
using Autodesk.DesktopConnector.API.Proxies;
using Autodesk.DesktopConnector.API.Utils;

namespace Autodesk.DesktopConnector.API
{
    public class Command
    {
        public string Name { get; internal set; }
        public string Id { get; internal set; }
        public bool IsEnabled { get; internal set; }
        public bool IsChecked { get; internal set; }
        public bool IsBeginningOfGroup { get; internal set; }
        public bool IsDefaultCommand { get; internal set; }
        public byte[] Image { get; internal set; }
        internal Command (Proxies.Command proxy)
        {
            Check.IsNotNull (proxy, "proxy");

            Name = proxy.DisplayName;
            Id = proxy.Id;
            IsEnabled = proxy.IsEnabled;
            IsChecked = proxy.IsChecked;
            IsBeginningOfGroup = proxy.IsBeginningOfGroup;
            IsDefaultCommand = proxy.IsDefaultCommand;
            Image = proxy.Image;
        }

        internal Proxies.Command ToProxy()
        {
            return new Proxies.Command
            {
                Id = Id,
                DisplayName = Name,
                IsEnabled = IsEnabled,
                IsChecked = IsChecked,
                IsBeginningOfGroup = IsBeginningOfGroup,
                IsDefaultCommand = IsDefaultCommand,
                Image = Image
            };
        }
    }

    public class CommandContext
    {
        /// <summary>
        /// Creates a CommandContext.
        /// </summary>
        /// <param name="parentWindowHandle">The parent window, to which all dialogs can be set by the commands as owners
        /// You can get the parent handle by calling 'new WindowInteropHelper(window).Handle'
        /// or 'IntPtr.Zero' if no modal is desired</param>
        public CommandContext (System.IntPtr parentWindowHandle, ItemId currentFolderId, IEnumerable<ItemId> selectedItemIds)
        {
            CurrentFolderId = currentFolderId;
            SelectedItemIds = selectedItemIds;
            ParentWindowHandle = parentWindowHandle;
        }

        /// <summary>
        /// Creates a CommandContext.
        /// </summary>
        /// <param name="currentFolderId">current folder Id</param>
        /// <param name="selectedItemIds">selected items Ids </param>
        public CommandContext (ItemId currentFolderId, IEnumerable<ItemId> selectedItemIds) : this (System.IntPtr.Zero, currentFolderId, selectedItemIds)
        {
        }

        public ItemId CurrentFolderId { get; internal set; }
        public IEnumerable<ItemId> SelectedItemIds { get; internal set; }
        public System.IntPtr ParentWindowHandle { get; internal set; }

        internal Proxies.CommandContext ToProxy ()
        {
            return new Proxies.CommandContext
            {
                AllowGUICommands = true,
                ContainerId = (CurrentFolderId != null) ? CurrentFolderId.ToProxy () : null,
                ItemIds = (SelectedItemIds != null) ? SelectedItemIds.Select (i => i.ToProxy ()).ToArray () : null,
                ParentWindowHandle = ParentWindowHandle
            };
        }
    }

    internal static class CommandUtilities
    {
        /// <summary>
        /// Converts an array of CommandProxy's to a readonly collection of Commands
        /// </summary>
        /// <param name="commands">The array of CommandProxy's to convert</param>
        /// <returns>The readonly collection of strongly-typed Commands</returns>
        public static IEnumerable<Command> FromProxy (this IEnumerable<Proxies.Command> commands)
        {
            if (commands == null)
                return new Command[0];

            var list = new List<Command> ();
            list.AddRange (commands.Select (c => new Command (c)));
            return list.AsReadOnly ();
        }
    }
}
