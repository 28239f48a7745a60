namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
	/// <summary>
	/// Creates a transaction bound to the given document.
	/// </summary>
	public interface ITransactionAdapterFactory
	{
		ITransaction Create(IDocument document);
	}
}
