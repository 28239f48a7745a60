/*
 * Wraps a Revit Transaction on the document behind an IDocument, exposing Start, Commit and
 * disposal. Calls follow Revit's order: Start with a name, then Commit, then Dispose. Dispose uses
 * the standard dispose pattern, so the Revit transaction is disposed only once even if Dispose is
 * called again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Autodesk.Revit.DB;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    [ExcludeFromCodeCoverage]
    public class TransactionAdapter : ITransaction
    {
        public TransactionAdapter(IDocument document)
        {
            if (document == null)
            {
                throw new System.ArgumentNullException("document");
            }
            var instance = document.ToRevit<Document>();
            _transaction = new Transaction(instance);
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
            // A second Dispose call returns here, which keeps the Revit transaction from being
            // disposed twice.
            if (_disposedValue)
            {
                return;
            }

            if (disposing)
            {
                _transaction.Dispose();
            }

            _disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The Revit transaction is created in the constructor and owned by this adapter until
        /// Dispose.
        /// </summary>
        private readonly Transaction _transaction;
        private bool _disposedValue;
    }
}
