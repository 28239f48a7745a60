/*
 * Raises an event handler with the given sender and arguments, doing nothing when the handler is
 * null.
 */
using System;

namespace Autodesk.Extensions
{
    public static class EventExtensions
    {
        public static void Multicast<TEventArgs>(this EventHandler<TEventArgs> handler, object sender, TEventArgs args)
        {
            if (handler != null)
                handler(sender, args);
        }
    }
}
