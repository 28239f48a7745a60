/*
 * Creates the named type in the wrapper's AppDomain and casts the unwrapped handle. A null wrapper
 * or Domain yields null for reference types.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public class UnwrappedInstanceFactory : IUnwrappedInstanceFactory
    {
        public TWrappedInstance CreateUnwrappedInstance<TWrappedInstance>(IAppDomainWrapper appDomainWrapper, string assemblyFullName, string typeFullName)
        {
            var handle = appDomainWrapper?.Domain?.CreateInstanceAndUnwrap(assemblyFullName, typeFullName);
            return (TWrappedInstance)handle;
        }
    }
}
