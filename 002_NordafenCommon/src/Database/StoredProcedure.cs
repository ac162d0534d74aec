using System;
using System.Windows.Forms;
using System.Data.Linq;
using System.Data.SqlClient;
using Nordafen.Common.Core;

namespace Nordafen.Common.Database
{
    /// <summary>
    /// Makes database calls.
    /// 
    /// Behavior:
    /// # Execute waits until the SP is complete before returning (blocking), and by "complete" we mean it is done with core invocation.
    /// # Folks should be able to subscribe for an storedprocedure-complete notification.
    /// </summary>
    public abstract class StoredProcedure<TDataContext> where TDataContext : DataContext
    {
        /// <summary>
        /// Error information.
        /// </summary>
        public SpResult Result { get; private set; }

        /// <summary>
        /// And error message for if it's needed.
        /// </summary>
        public string ErrorMessage { get; private set; }


        public Exception Exception { get; private set; }

        /// <summary>
        /// Occurs when (1) procedure is complete, or (2) failed to launch.
        /// </summary>
        public event EventHandler Completed;

        /// <summary>
        /// Description of what is to happen if execution starts, displayed to user in error messages.
        /// </summary>
        public virtual string Description { get { return ""; } }


        /// <summary>
        /// Initializes.
        /// </summary>
        protected StoredProcedure()
        {
            Result = SpResult.NotRun;
            ErrorMessage = "";
            Exception = null;
        }

        public SpResult Execute(DataContextFactoryDelegate<TDataContext> dbFactory)
        {
            // The factory overload owns the context and destroys it afterwards; the other overload
            // leaves the caller's context alone.
            return Execute(dbFactory.Invoke(), true);
        }

        public SpResult Execute(TDataContext db)
        {
            return Execute(db, false);
        }

        private SpResult Execute(TDataContext db, bool destroyAfter)
        {
            // no
            if (Result > SpResult.NotRun)
                return Result;

            // start
            Result = SpResult.Running;

            // commit?
            try
            {
                if (!(db.Connection.State == System.Data.ConnectionState.Open))
                    db.Connection.Open();
                Perform(db);
                // Changes queued by Perform are committed only if it returns without throwing.
                db.SubmitChanges();
                Result = SpResult.Success;
            }

            // sp error
            catch (SpException ex)
            {
                SetErrorMessage(ex);
                Result = SpResult.SpError;
            }

            // db error
            catch (SqlException ex)
            {
                SetErrorMessage(ex);
                Result = SpResult.SqlException;
            }

            // could not commit?
            catch (System.TimeoutException)
            {
                SetErrorMessage("A timeout has occured.");
                Result = SpResult.Timeout;

            }

            // general error
            catch (Exception ex)
            {
                SetErrorMessage(ex);
                Result = SpResult.UnexpectedError;
            }

            // done
            finally
            {
                if (destroyAfter) DbHelper.DestroyDataContext(db);
            }

            // notify completed
            if (Completed != null)
                Completed(this, EventArgs.Empty);
            
            // pass
            return Result;
        }

        /// <summary>
        /// Someone else already waited out the connection deadline, so abort.
        /// </summary>
        internal void SetTimedOut()
        {
            // already complete
            if (Result != SpResult.NotRun) return;

            // set and update
            Result = SpResult.Timeout;
            if (Completed != null)
                Completed(this, EventArgs.Empty);
        }

        private void SetErrorMessage(string message)
        {
            ErrorMessage = message;
        }

        private void SetErrorMessage(Exception ex)
        {
            SetErrorMessage(GetExceptionMessage(ex));
            Exception = ex;
        }

        private string GetExceptionMessage(Exception ex)
        {
            // With the debug flag set the full exception text with stack trace is shown instead of
            // just the message.
            return Core.Core.Settings.DebugFlag ? ex.ToString() : ex.Message;
        }

        /// <summary>
        /// Invokes the sp.  Exceptions are caught in Execute().
        /// </summary>
        protected abstract void Perform(TDataContext db);
    }

    [Serializable]
    public class SpException : Exception
    {
        public SpException() : base() { }
        public SpException(string message) : base(message) { }
        public SpException(string message, Exception inner) : base(message, inner) { }
        protected SpException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }
}
