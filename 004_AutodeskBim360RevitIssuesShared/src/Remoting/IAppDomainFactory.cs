namespace Autodesk.Bim360.Revit.Issues.Shared.Remoting
{
    public interface IAppDomainFactory
    {
        /// <summary>
        /// Creates a new app domain wrapper
        /// </summary>
        IAppDomainWrapper Create(string rootDir = null);
    }
}
