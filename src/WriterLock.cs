using System;
using System.Diagnostics;
using System.Threading;

namespace Minerex.Financial.Framework
{
    /// <summary>
    /// Wrapper for <see cref="ReaderWriterLock"/>.  This class will automatically reset the lock when it
    /// goes out of scope due to its use of the using pattern.
    /// </summary>
    public sealed class WriterLock : System.IDisposable
    {
        #region Instance variables
        private ReaderWriterLock _lock;
        private LockCookie _lockCookie;
        private bool _isUpgraded;
        #endregion Instance variables

        #region Constructors / destructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="readerWriterLock"><see cref="ReaderWriterLock"/> to wrap.</param>
        public WriterLock(ReaderWriterLock readerWriterLock)
        {
            _lock = readerWriterLock;
            // A thread already holding a reader lock would wait forever on AcquireWriterLock, so
            // it upgrades instead.
            if (_lock.IsReaderLockHeld)
            {
                // The upgrade may briefly let other writers in before it returns, so data read
                // earlier may have changed.
                _lockCookie = _lock.UpgradeToWriterLock(ReaderLock.LockTimeout);
                _isUpgraded = true;
            }
            else
            {
                _lock.AcquireWriterLock(ReaderLock.LockTimeout);
            }
        }
        #endregion Constructors / destructors

        #region IDisposable Members

        public void Dispose()
        {
            if (_lock != null)
            {
                if (_isUpgraded)
                {
                    // Hands back the reader lock the caller held, so an enclosing ReaderLock can
                    // still release it.
                    _lock.DowngradeFromWriterLock(ref _lockCookie);
                }
                else
                {
                    _lock.ReleaseWriterLock();
                }
                GC.SuppressFinalize(this);
                _lock = null;
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called.
        /// </summary>
        ~WriterLock()
        {
            Debug.Fail("WriterLock must be disposed to prevent deadlocks.");
            // Only the thread that took the lock can release it; the finalizer thread holds none.
            if (_lock != null && _lock.IsWriterLockHeld)
            {
                Dispose();
            }
        }

        #endregion
    }
}
