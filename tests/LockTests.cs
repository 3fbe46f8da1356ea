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
            Assert.False(readerWriterLock.IsReaderLockHeld);
        }

        [Fact]
        public void EachReleasesOnceOnDispose()
        {
            ReaderWriterLock readerWriterLock = new ReaderWriterLock();
            readerWriterLock.AcquireReaderLock(-1);
            ReaderLock readerLock = new ReaderLock(readerWriterLock);
            readerLock.Dispose();
            readerLock.Dispose();
            Assert.True(readerWriterLock.IsReaderLockHeld);
            readerWriterLock.ReleaseReaderLock();

            readerWriterLock.AcquireWriterLock(-1);
            WriterLock writerLock = new WriterLock(readerWriterLock);
            writerLock.Dispose();
            writerLock.Dispose();
            Assert.True(readerWriterLock.IsWriterLockHeld);
            readerWriterLock.ReleaseWriterLock();
            Assert.False(readerWriterLock.IsWriterLockHeld);
        }
    }
}
