/*
 * Wraps one open SQLite connection and runs each command in a transaction of its own.
 * ExecuteNonQuery and ExecuteQuery both take syncLock, begin a transaction, attach the command to
 * it, run it and commit. On failure they log the command text and every parameter value. A failed
 * non-query is rolled back and returns 0, while a failed query returns null. The connection and
 * the current transaction are shared state, and BeginTransaction commits any open transaction
 * before starting a new one, so at most one is open at a time. Disposing the object commits what
 * is open and closes the connection.
 */
using System;
using System.Timers;
using System.Data.SQLite;
using System.Data;

namespace RemoteNotification.Common
{
    public class SQLiteDB : IDisposable
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private string dbFile;
        private SQLiteConnection sqLite;
        /// <summary>
        /// The one transaction currently open, or null. BeginTransaction sets it, and
        /// EndTransaction and RollbackTransaction clear it.
        /// </summary>
        private SQLiteTransaction currentTransaction;
        /// <summary>
        /// True from BeginTransaction until the next End or Rollback. BeginTransaction reads it to
        /// commit a leftover transaction first.
        /// </summary>
        private bool _transactionOpen;
        /// <summary>
        /// Serialises the two Execute methods so concurrent callers don't share a transaction. The
        /// public Begin, End and Rollback methods don't take it themselves.
        /// </summary>
        private readonly object syncLock;

        public SQLiteDB(string dbFile)
        {
            logger.Debug("constructing SQLiteDB with file {0}", dbFile);
            this.dbFile = dbFile;
            this.syncLock = new object();

            string connString = "Data Source=" + this.dbFile;
            this.sqLite = new SQLiteConnection(connString);
            // The connection is opened here and stays open until Dispose, so a file that cannot be
            // opened fails the constructor rather than the first query.
            this.sqLite.Open();
        }

        /// <summary>
        /// Commits any open transaction and closes the connection.
        /// </summary>
        public void Dispose()
        {
            logger.Debug("disposing SQLiteDB");
            EndTransaction();
            this.sqLite.Close();
        }
        
        public int ExecuteNonQuery(SQLiteCommand cmd)
        {
            // Starts at 0 and is returned unchanged when the command throws, so a failure and a
            // statement that matched no rows both yield 0.
            int affectedRows = 0;
            lock (syncLock)
            {
                // BeginTransaction first commits any transaction left open, such as one begun by a
                // direct outside call.
                this.BeginTransaction();
                // The adapter disposes cmd with itself, so the catch that logs cmd runs inside it.
                using (SQLiteDataAdapter comm = new SQLiteDataAdapter())
                {
                    try
                    {
                        comm.SelectCommand = cmd;  // *** this is a workaround, see http://sqlite.phxsoftware.com/forums/t/1288.aspx - it is probably not a proper way to run updates/inserts
                        // The connection is taken from the transaction so the command runs on the
                        // same connection and inside the transaction just begun.
                        cmd.Connection = this.currentTransaction.Connection;
                        cmd.Transaction = this.currentTransaction;
                        affectedRows = cmd.ExecuteNonQuery();

                        // The commit sits inside the try, so a commit that throws is caught too
                        // and leads to RollbackTransaction.
                        this.EndTransaction();
                    
                    }
                    catch (System.Exception ex)
                    {
                        logger.ErrorException("ERROR in non-query operation: ", ex);
                        logger.Debug("disposing SQLiteDB - parameter Count={0}; query={1}", cmd.Parameters.Count, cmd.CommandText);
                        foreach (SQLiteParameter p in cmd.Parameters)
                        {
                            logger.Debug("  parameter value: {0}", p.Value);
                        }
                        // Discards the statement's changes and clears the open flag. The exception
                        // is not rethrown, so callers learn of the failure only through the 0
                        // result and the log.
                        this.RollbackTransaction();
                    }
                }
            }

            return affectedRows;
        }

        public DataTable ExecuteQuery(SQLiteCommand cmd)
        {
            // Starts empty, so a query that matches nothing returns a table with no rows. It is
            // replaced by null on error.
            DataTable data = new DataTable();
            lock (syncLock)
            {
                this.BeginTransaction();
                using (SQLiteDataAdapter comm = new SQLiteDataAdapter())
                {
                    try
                    {
                        comm.SelectCommand = cmd;
                        cmd.Connection = this.currentTransaction.Connection;
                        cmd.Transaction = this.currentTransaction;
                        comm.Fill(data);
                    }
                    catch (System.Exception ex)
                    {
                        logger.ErrorException("ERROR in ExecuteQuery: ", ex);
                        logger.Debug("disposing SQLiteDB - parameter Count={0}; query={1}", cmd.Parameters.Count, cmd.CommandText);
                        foreach (SQLiteParameter p in cmd.Parameters)
                        {
                            logger.Debug("  parameter value: {0}", p.Value);
                        }
                        // Null rather than an empty table marks a failed query, so callers must
                        // check for null before reading rows.
                        data = null;
                    }
                }
                // Committed outside the try, so the transaction is closed even after a failed
                // query. If the commit itself throws, EndTransaction rethrows it to the caller.
                this.EndTransaction();
            }
            return data;
            
        }

        public void BeginTransaction()
        {
            try
            {
                // An unfinished transaction is committed, not rolled back, so its changes are
                // kept.
                if (_transactionOpen)
                {
                    EndTransaction();
                }
                this.currentTransaction = sqLite.BeginTransaction();
                _transactionOpen = true;
            }
            catch (Exception ex)
            {
                logger.ErrorException("ERROR in BeginTransaction", ex);
                // this is happening during package startup occasionally, so, if it was an error, rethrow it.
                throw;
            }
        }

        public void EndTransaction()
        {
            try
            {
                // With no current transaction this only resets the flag, so a second call changes
                // nothing else.
                if (currentTransaction != null)
                {
                    currentTransaction.Commit();
                    currentTransaction.Dispose();
                    currentTransaction = null;
                }
                _transactionOpen = false;
            }
            catch (Exception ex)
            {
                logger.ErrorException("Database error", ex);
                // this is happening during package startup occasionally, so, if it was an error, rethrow it.
                throw;
            }
        }

        public void RollbackTransaction()
        {
            // Same guard as EndTransaction, so rolling back when nothing is open only resets the
            // flag.
            if (currentTransaction != null)
            {
                currentTransaction.Rollback();
                currentTransaction.Dispose();
                currentTransaction = null;
            }
            _transactionOpen = false;
        }
    
    }
}
