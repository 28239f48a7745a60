/*
 * Creates a type inside a wrapped AppDomain and returns its proxy as TWrappedInstance.
 */
namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public interface IUnwrappedInstanceFactory
    {
        TWrappedInstance CreateUnwrappedInstance<TWrappedInstance>(IAppDomainWrapper appDomainWrapper, string assemblyFullName, string typeFullName);
    }
}
