/*
 * Wraps a Revit transaction on an adapted document so callers can start, commit or roll back
 * changes and get the resulting status in the adapter's own enum. Start must run before Commit or
 * RollBack, and the adapter owns the transaction and disposes it.
 */
using Autodesk.Bim360.RevitAPI.Adapters.Helpers;
using Autodesk.Extensions;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Autodesk.Bim360.RevitAPI.Adapters.DB.Impl
{
    using DB = Autodesk.Revit.DB;

    [ExcludeFromCodeCoverage]
    public class TransactionAdapter : ITransaction
    {
        private readonly DB.Transaction _transaction;
        private bool _disposedValue;

        public TransactionAdapter(IDocument document)
        {
            document.IsNotNull(nameof(document));
            // The document must also implement IRevitAdapter, because any other IDocument makes
            // this cast throw InvalidCastException.
            DB.Document revitDocument = ((IRevitAdapter)document).ToRevit<DB.Document>();
            _transaction = new DB.Transaction(revitDocument);
        }

        /// <summary>
        /// Commits all the changes made to the Revit document during the execution of the transaction.
        /// </summary>
        /// <returns>The transaction status after the commit operation.</returns>
        public TransactionStatus Commit()
        {
            DB.TransactionStatus status = _transaction.Commit();
            // Maps the Revit status onto the adapter's TransactionStatus, so callers get the
            // result without handling Revit types.
            return EnumConverter.Convert<DB.TransactionStatus, TransactionStatus>(status);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Rolls back the transaction and returns the final status.
        /// </summary>
        /// <returns>The final transaction status after the rollback.</returns>
        public TransactionStatus RollBack()
        {
            DB.TransactionStatus status = _transaction.RollBack();
            return EnumConverter.Convert<DB.TransactionStatus, TransactionStatus>(status);
        }

        public void Start(string name)
        {
            _transaction.Start(name);
        }

        protected virtual void Dispose(bool disposing)
        {
            // After the first call the flag makes further Dispose calls do nothing, so this method
            // disposes the Revit transaction at most once.
            if (_disposedValue)
                return;
            if (disposing)
                _transaction.Dispose();
            _disposedValue = true;
        }
    }
}
