using System;
using System.Threading;

namespace VNotify
{
    /// <summary>
    /// Stores state information and callback status for asynchronous requests to the notification service.
    /// </summary>
    internal class AppNotificationAsyncResult : IAsyncResult
    {
        // Constants for the internal completion state transitions.
        private const int StatePending = 0;
        /// <summary>
        /// Completion states are stored in an int so that Interlocked.Exchange can set them
        /// atomically and detect a second call.
        /// </summary>
        private const int StateCompletedSynchronously = 1;
        private const int StateCompletedAsynchronously = 2;

        private readonly AsyncCallback asyncCallbackRef;
        private readonly object _asyncState;

        // Internal state tracking.
        private int completedState;
        private ManualResetEvent completedSignal;
        private Exception failException;

        /// <summary>
        /// Constructs an AppNotificationAsyncResult.
        /// </summary>
        /// <param name="callback">The AsyncCallback callback method which will be called upon completion of the asynchronous engagement.</param>
        /// <param name="state">The state object which will be handed back to the callback method when done.</param>
        public AppNotificationAsyncResult(AsyncCallback callback, object state)
        {
            asyncCallbackRef = callback;
            _asyncState = state;
        }

        #region IAsyncResult members

        /// <summary>
        /// The state object passed in upon construction - allows for unassociated state to be handed about.
        /// </summary>
        public object AsyncState
        {
            get { return _asyncState; }
        }

        /// <summary>
        /// Establishes an AsyncWaitHandle which is optionally used to wait on a request until complete on the calling thread.
        /// </summary>
        public WaitHandle AsyncWaitHandle
        {
            get
            {
                // The wait handle is created lazily, since most callers never ask for it.
                if (completedSignal == null)
                {
                    bool complete = IsCompleted;
                    ManualResetEvent newSignal = new ManualResetEvent(complete);

                    // If two threads both create a handle, only the first one is kept and the
                    // extra one is closed.
                    if (Interlocked.CompareExchange(ref completedSignal, newSignal, null) != null)
                    {
                        // The AsyncWaitHandle was created asynchronously then close the ManualResetEvent.
                        newSignal.Close();
                    }
                    else if (!complete && IsCompleted)
                    {
                        // The operation completed while creating ManualResetEvent so signal the operation complete.
                        completedSignal.Set();
                    }
                }

                return completedSignal;
            }
        }

        /// <summary>
        /// Indicates whether the return was completed synchronously.
        /// </summary>
        public bool CompletedSynchronously
        {
            get { return Thread.VolatileRead(ref completedState) == StateCompletedSynchronously; }
        }

        /// <summary>
        /// Inidicates if work is completed.
        /// </summary>
        public bool IsCompleted
        {
            get
            {
                return (Thread.VolatileRead(ref completedState) != StatePending);
            }
        }
        #endregion

        /// <summary>
        /// Completes an asynchronous invoke for the notification service.
        /// </summary>
        /// <exception cref="Exception">The exception handed back when the thread doing work throws up any exception.</exception>
        public void EndInvoke()
        {
            if (!IsCompleted)
            {
                // If the operation isn't done, wait for it
                AsyncWaitHandle.WaitOne();
                // Closing the handle and clearing the field means a second EndInvoke skips the
                // wait, because IsCompleted is already true. The lock keeps RegisterCompleted from
                // setting the handle while it is closed.
                lock (this)
                {
                    AsyncWaitHandle.Close();
                    completedSignal = null;
                }
            }
            // Operation is done: if an exception occured, throw it
            if (failException != null)
            {
                // Rethrowing resets the stack trace to this point. The original exception object
                // is kept.
                throw failException;
            }
        }

        /// <summary>
        /// Registers workers work as complete by setting the internal state.
        /// <exception cref="InvalidOperationException">If the worker attempts to call this method twice.</exception>
        /// </summary>
        /// <param name="failException">Any Exception which is caught internally which needs to be released back into the local scope when work is complete.</param>
        /// <param name="completedSynchronously">If the work completed synchronously.</param>
        public void RegisterCompleted(Exception failException, bool completedSynchronously)
        {
            this.failException = failException;

            // Consider it actually done
            int previousState = Interlocked.Exchange(ref completedState, completedSynchronously ? StateCompletedSynchronously : StateCompletedAsynchronously);

            if (previousState != StatePending)
            {
                throw new InvalidOperationException("SetAsCompleted() Already Called! Can only be called once.");
            }

            // Notify the caller's callback, if one was supplied.
            if (asyncCallbackRef != null)
            {
                // The callback runs on the completing thread before the handle is set, so a waiter
                // in EndInvoke may wake only after the callback returns.
                asyncCallbackRef(this);
            }

            lock (this)
            {
                if (completedSignal != null)
                {
                    completedSignal.Set();
                }
            }
        }
    }
}
