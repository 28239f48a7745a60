/*
 * Creates an object by assembly and type name in the wrapper's AppDomain, casts it to
 * TWrappedInterface and hands it to the base class inside a Sponsor with an optional lease time.
 */
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public class RemoteObjectByString<TWrappedInterface> : RemoteSponsoredObject<TWrappedInterface>
        where TWrappedInterface : class
    {
        private readonly IAppDomainWrapper _appDomainWrapper;
        protected RemoteObjectByString(IAppDomainWrapper domainWrapper, string assemblyFullName, string typeFullName, TimeSpan? leaseMilliseconds = null) : base(CreateSponsoredObject(domainWrapper, assemblyFullName, typeFullName, leaseMilliseconds))
        {
            _appDomainWrapper = domainWrapper;
        }

        /// <summary>
        /// Static because it runs in the base-constructor call, before _appDomainWrapper is
        /// assigned.
        /// </summary>
        private static ISponsor<TWrappedInterface> CreateSponsoredObject(IAppDomainWrapper domainWrapper, string assemblyFullName, string typeFullName, TimeSpan? leaseMilliseconds)
        {
            var sponsoredObject = domainWrapper.CreateInstanceAndUnwrap(assemblyFullName, typeFullName);
            // A direct cast, so an object that does not implement TWrappedInterface throws
            // InvalidCastException.
            var sponsor = new Sponsor<TWrappedInterface>((TWrappedInterface)sponsoredObject, leaseMilliseconds);
            return sponsor;
        }
    }
}
