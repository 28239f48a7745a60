namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    /// <summary>
    /// Adapter of Factory interface for creating FilteredElementCollector.
    /// </summary>
    public interface IFilteredElementCollectorFactory
    {
        /// <summary>
        /// Method to create a new instance of IFilteredElementCollector.
        /// </summary>
        /// <param name="document">The Rvt document as AR.Document.</param>
        /// <returns></returns>
        IFilteredElementCollector Create(IDocument document);
    }
}
