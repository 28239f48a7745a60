namespace Autodesk.Bim360.RevitAPI.Adapters.DB
{
    /// Summary:
    //     Represents the committed, rolled back, or invalid status of a Transaction, Subtransaction
    //     or TransactionGroup.
    public enum TransactionStatus
    {
        Uninitialized = 0,
        Started = 1,
        RolledBack = 2,
        Committed = 3,
        Pending = 4,
        Error = 5,
        Proceed = 6
    }

    /// Summary:
    //     Represents the status of a transaction.
    public interface ITransaction : IDisposable
    {
        TransactionStatus Commit();

        TransactionStatus RollBack();

        void Start( string name );
    }
}
