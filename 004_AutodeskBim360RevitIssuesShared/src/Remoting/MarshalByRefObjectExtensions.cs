using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public static class MarshalByRefObjectExtensions
    {
        /// <summary>
        /// Registers an existing ISponsor for the object. This keeps the object alive for as long as
        /// <paramref name="sponsor"/> remains active.
        /// </summary>
        public static void RegisterSponsor(this MarshalByRefObject obj, ISponsor sponsor)
        {
            object lifeTimeObj = RemotingServices.GetLifetimeService(obj);
            if (lifeTimeObj is ILease lease)
            {
                lease.Register(sponsor);
            }
        }

        /// <summary>
        /// Removes an existing sponsor from the object. If this was the last sponsor on this object,
        /// it will be garbage collected.
        /// </summary>
        public static void UnregisterSponsor(this MarshalByRefObject obj, ISponsor sponsor)
        {
            object lifeTimeObj = RemotingServices.GetLifetimeService(obj);
            if (lifeTimeObj is ILease lease)
            {
                lease.Unregister(sponsor);
            }
        }
    }
}
