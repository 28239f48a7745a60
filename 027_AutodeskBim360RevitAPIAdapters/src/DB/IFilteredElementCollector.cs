namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    //
    // Summary:
    //     Collects elements that fulfill certain user-specified criteria (filters).
    public interface IFilteredElementCollector : IEnumerable<IElement>
    {
        IFilteredElementCollector OfClass( Type type );

        IElement FirstElement();
    }
}
