using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class TransactionAdapterFactory : ITransactionAdapterFactory
    {
        public ITransaction Create(IDocument document)
        {
            return new TransactionAdapter(document);
        }
    }
}
