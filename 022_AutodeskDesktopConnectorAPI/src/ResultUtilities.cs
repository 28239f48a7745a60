/*
 * Maps proxy result codes to the public Result enum and converts proxy result sequences into the
 * public mapping classes for workspace path, permanent id, item id, server id and forge id. Every
 * sequence overload is an extension named FromProxy, so the compiler picks one by element type;
 * each returns an empty array for null input and a fully built list otherwise. The constructors of
 * those classes call the single-value FromProxy to set their Result.
 */
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.DesktopConnector.API
{
    internal static class ResultUtilities
    {
        /// <summary>
        /// Translates one proxy code by name, e.g. Proxies.Result.DriveOffline becomes
        /// Result.DriveOffline.
        /// </summary>
        internal static Result FromProxy(this Proxies.Result proxy)
        {
            switch (proxy)
            {
                case Proxies.Result.Success:
                    return Result.Success;

                case Proxies.Result.DriveNotFound:
                    return Result.DriveNotFound;

                case Proxies.Result.DriveOffline:
                    return Result.DriveOffline;

                case Proxies.Result.ItemNotFound:
                    return Result.ItemNotFound;

                case Proxies.Result.NotLoggedIn:
                    return Result.NotLoggedIn;

                case Proxies.Result.NotSupported:
                    return Result.NotSupported;

                case Proxies.Result.UnmountedDrive:
                    return Result.UnmountedDrive;
            }
            // Any proxy value not matched above becomes Result.Unknown instead of throwing, unlike
            // the subscription state mapping, which throws.
            return Result.Unknown;
        }

        public static IEnumerable<WorkspacePathToItemResult> FromProxy(this IEnumerable<Proxies.ItemWithWorkspace> results)
        {
            if (results == null) return new WorkspacePathToItemResult[] {};
            var result = new List<WorkspacePathToItemResult>();
            // Built immediately, so each WorkspacePathToItemResult constructor runs now and a null
            // element throws ArgumentNullException at this call.
            result.AddRange(results.Select(i => new WorkspacePathToItemResult(i)));
            return result;
        }

        public static IEnumerable<PermanentIdToItemResult> FromProxy(
            this IEnumerable<Proxies.ItemWithPermanentId> results)
        {
            if (results == null) return new PermanentIdToItemResult[] {};
            var result = new List<PermanentIdToItemResult>();
            result.AddRange(results.Select(i => new PermanentIdToItemResult(i)));
            return result;
        }

        public static IEnumerable<ItemIdToPermanentIdResult> FromProxy(
            this IEnumerable<Proxies.ItemIdWithPermanentId> results)
        {
            if (results == null) return new ItemIdToPermanentIdResult[] { };
            var result = new List<ItemIdToPermanentIdResult>();
            result.AddRange(results.Select(i => new ItemIdToPermanentIdResult(i)));
            return result;
        }

        /// <summary>
        /// Each element must carry a non-null Id, since the ServerIdToItemResult constructor reads
        /// its fields directly.
        /// </summary>
        public static IEnumerable<ServerIdToItemResult> FromProxy(this IEnumerable<Proxies.ServerIdToItemResult> results)
        {
            if (results == null) return new ServerIdToItemResult[] {};
            var result = new List<ServerIdToItemResult>();
            result.AddRange(results.Select(i => new ServerIdToItemResult(i)));
            return result;
        }

        public static IEnumerable<ForgeIdToItemResult> FromProxy(this IEnumerable<Proxies.ForgeIdToItemResult> results)
        {
            if (results == null) return new ForgeIdToItemResult[] { };
            var result = new List<ForgeIdToItemResult>();
            result.AddRange(results.Select(i => new ForgeIdToItemResult(i)));
            return result;
        }

    }
}
