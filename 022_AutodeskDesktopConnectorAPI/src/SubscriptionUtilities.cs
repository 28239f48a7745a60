/*
 * Turns proxy subscriptions into public Subscription objects, building each one immediately.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.DesktopConnector.API.Proxies;

namespace Autodesk.DesktopConnector.API
{
    internal static class SubscriptionUtilities
    {
        public static IEnumerable<Subscription> FromProxy(
            this IEnumerable<Proxies.Subscription> subscriptions)
        {
            // Null gives an empty array.
            if (subscriptions == null) return new Subscription[] { };
            var result = new List<Subscription>();
            // A subscription state with no mapping in Subscription throws
            // ArgumentOutOfRangeException during this conversion.
            result.AddRange(subscriptions.Select(s => new Subscription(s)));
            return result;
        }
    }
}
