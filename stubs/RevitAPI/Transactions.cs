// Part of the stand-in for the Revit API: transactions and sub-transactions with a real undo log.
using System;

namespace Autodesk.Revit.DB
{
    /// <summary>
    /// Transactions here only guard one open transaction per document and undo through the
    /// document's log; Commit always gives Committed, with no regeneration or failure handling,
    /// whereas Revit's Commit can also end RolledBack or Pending.
    /// </summary>
    public enum TransactionStatus
    {
        Uninitialized,
        Started,
        RolledBack,
        Committed,
        Pending,
        Error,
    }

    /// <summary>
    /// A transaction: one may be open per document. RollBack (or Dispose while started) undoes every
    /// change since Start; Commit keeps them.
    /// </summary>
    public class Transaction : IDisposable
    {
        readonly Document document;
        TransactionStatus status;

        /// <summary>
        /// The name is ignored in this stub, whereas Revit keeps it as the transaction's name.
        /// </summary>
        public Transaction(Document document, string name)
        {
            this.document = document;
        }

        public TransactionStatus GetStatus() => status;

        public TransactionStatus Start()
        {
            if (status != TransactionStatus.Uninitialized)
                throw new Exceptions.InvalidOperationException("The transaction has been started already.");
            if (document.OpenTransaction != null)
                throw new Exceptions.InvalidOperationException("Another transaction is open in the document.");
            document.OpenTransaction = this;
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            End();
            document.ForgetUndo();
            return status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            End();
            document.UndoTo(0);
            return status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started)
                RollBack();
        }

        void End()
        {
            if (status != TransactionStatus.Started)
                throw new Exceptions.InvalidOperationException("The transaction is not started.");
            document.OpenTransaction = null;
        }
    }

    /// <summary>
    /// A part of the open transaction: RollBack undoes only the changes since its own Start; Commit
    /// leaves them to the transaction.
    /// </summary>
    public class SubTransaction : IDisposable
    {
        readonly Document document;
        TransactionStatus status;
        int mark;

        public SubTransaction(Document document)
        {
            this.document = document;
        }

        public TransactionStatus GetStatus() => status;

        public TransactionStatus Start()
        {
            if (status != TransactionStatus.Uninitialized)
                throw new Exceptions.InvalidOperationException("The sub-transaction has been started already.");
            if (document.OpenTransaction == null)
                throw new Exceptions.InvalidOperationException("A sub-transaction needs an open transaction.");
            mark = document.UndoMark;
            return status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            Check();
            return status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            Check();
            document.UndoTo(mark);
            return status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (status == TransactionStatus.Started && document.OpenTransaction != null)
                RollBack();
        }

        void Check()
        {
            if (status != TransactionStatus.Started || document.OpenTransaction == null)
                throw new Exceptions.InvalidOperationException("The sub-transaction is not started.");
        }
    }
}
