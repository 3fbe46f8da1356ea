using System;
using System.Threading;
using System.Diagnostics;

namespace Minerex.Financial.Framework
{
    /// <summary>
    /// Wrapper for <see cref="ReaderWriterLock"/>.  This class will automatically reset the lock when it
    /// goes out of scope due to its use of the using pattern.
    /// </summary>
    public sealed class ReaderLock : IDisposable
    {
        #region Constants
        /// <summary>
        /// Waits without limit for the lock.
        /// </summary>
        public const int LockTimeout = Timeout.Infinite;
        #endregion Constants

        #region Instance Variables
        private ReaderWriterLock _lock;
        #endregion Instance Variables

        #region Constructors / Destructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="readerWriterLock"><see cref="ReaderWriterLock"/> to wrap.</param>
        public ReaderLock(ReaderWriterLock readerWriterLock)
        {
            _lock = readerWriterLock;
            // Blocks until acquired; the lock is held from construction, so create this in a using
            // block.
            _lock.AcquireReaderLock(LockTimeout);
        }
        #endregion Constructors / Destructors

        #region IDisposable Implementation

        public void Dispose()
        {
            // Clearing _lock makes further Dispose calls do nothing, so the lock is released once.
            if (_lock != null)
            {
                _lock.ReleaseReaderLock();
                _lock = null;
                GC.SuppressFinalize(this);    
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called.
        /// </summary>
        ~ReaderLock()
        {
            Debug.Fail("ReaderLock must be disposed to prevent deadlocks.");
            // Only the thread that took the lock can release it; the finalizer thread holds none.
            if (_lock != null && _lock.IsReaderLockHeld)
            {
                Dispose();
            }
        }
        #endregion IDisposable Implementation
    }
}
