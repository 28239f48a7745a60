/*
 * Forwards Start and Commit to a Revit Transaction built from the document passed in, and releases
 * that transaction through the standard dispose pattern, so callers start it with a name before
 * committing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class TransactionAdapter : ITransaction, IDisposable
    {
        private readonly Transaction _transaction;
        private bool _disposedValue;

        public TransactionAdapter(IDocument document)
        {
            if (document is null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            // The cast throws InvalidCastException if the document does not also implement
            // IRevitAdapter, because the check above only rejects null.
            var revitDocument = ((IRevitAdapter)document).ToRevit<Document>();
            _transaction = new Transaction(revitDocument);
        }

        public void Start(string name)
        {
            _transaction.Start(name);
        }

        public void Commit()
        {
            _transaction.Commit();
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    _transaction.Dispose();
                }

                // Setting this flag makes later Dispose calls do nothing, so the transaction is
                // released only once.
                _disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
