/*
 * Checks that ReaderLock and WriterLock wrap a ReaderWriterLock and release on Dispose. A writer
 * lock inside a reader lock upgrades and then restores the reader lock. Each wrapper releases at
 * most once, however often it is disposed. Finalizing on a thread that holds none of the locks
 * must not throw.
 */
using System.Reflection;
using System.Threading;
using Xunit;

namespace Minerex.Financial.Framework.Tests
{
    public class LockTests
    {
        [Fact]
        public void WriterLockInsideReaderLockUpgradesAndHandsTheReaderLockBack()
        {
            ReaderWriterLock readerWriterLock = new ReaderWriterLock();
            using (new ReaderLock(readerWriterLock))
            {
                using (new WriterLock(readerWriterLock))
                {
                    Assert.True(readerWriterLock.IsWriterLockHeld);
                }
                Assert.False(readerWriterLock.IsWriterLockHeld);
                Assert.True(readerWriterLock.IsReaderLockHeld);
            }
            // The outer dispose releases the reader lock that the inner writer lock handed back.
            Assert.False(readerWriterLock.IsReaderLockHeld);
        }

        [Fact]
        public void EachReleasesOnceOnDispose()
        {
            ReaderWriterLock readerWriterLock = new ReaderWriterLock();
            // The test acquires directly first, then the wrapper acquires again, which gives a
            // count of 2. Two disposes release only once, leaving 1, so the lock is still held
            // until the explicit release.
            readerWriterLock.AcquireReaderLock(Timeout.Infinite);
            ReaderLock readerLock = new ReaderLock(readerWriterLock);
            readerLock.Dispose();
            readerLock.Dispose();
            Assert.True(readerWriterLock.IsReaderLockHeld);
            readerWriterLock.ReleaseReaderLock();

            readerWriterLock.AcquireWriterLock(Timeout.Infinite);
            WriterLock writerLock = new WriterLock(readerWriterLock);
            writerLock.Dispose();
            writerLock.Dispose();
            Assert.True(readerWriterLock.IsWriterLockHeld);
            readerWriterLock.ReleaseWriterLock();
            Assert.False(readerWriterLock.IsWriterLockHeld);
        }

        [Fact]
        public void FinalizerOnAThreadHoldingNoLockDoesNotThrow()
        {
            ReaderWriterLock readerWriterLock = new ReaderWriterLock();
            object[] locks = new object[2];
            // ReaderWriterLock ownership belongs to a thread. The owner thread takes both locks
            // and ends without disposing them, so the test thread holds neither.
            Thread owner = new Thread(() =>
            {
                locks[0] = new ReaderLock(readerWriterLock);
                locks[1] = new WriterLock(readerWriterLock);
            });
            owner.Start();
            owner.Join();

            // Stands in for the finalizer thread, which holds none of the owner's locks.
            foreach (object undisposed in locks)
            {
                // Invoke wraps any exception the finalizer throws in a TargetInvocationException,
                // which would fail the test.
                undisposed.GetType().GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(undisposed, null);
            }
        }
    }
}
