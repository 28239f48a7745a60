/*
 * Creates a TransactionAdapter for a given document, so code that depends on
 * ITransactionAdapterFactory can get transactions without building Revit types itself.
 */
using System.Diagnostics.CodeAnalysis;
using Autodesk.Bim360.RevitAPI.Adapters.DB.Impl;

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
