/*
 * Checks that the exception's read-only details answer Contains, IndexOf, CopyTo and the indexer
 * from the sorted list.
 */
using System.Collections.Generic;
using Minerex.Financial.Framework.Collections;
using Xunit;

namespace Minerex.Financial.Framework.Tests
{
    public class ReadOnlyCollectionTests
    {
        [Fact]
        public void ReadsThroughToTheDetails()
        {
            DisplayElement a = new DisplayElement("a", "1");
            DisplayElement b = new DisplayElement("b", "2");
            // Given as b, a and sorted to a, b. This is why IndexOf(b) is 1, and why copying at
            // offset 1 leaves slot 0 null.
            ReadOnlyCollection<DisplayElement> details = new TFException("m", null, new List<DisplayElement> { b, a }, "u").ErrorDetails;
            DisplayElement[] copy = new DisplayElement[3];
            details.CopyTo(copy, 1);

            Assert.True(details.Contains(b));
            Assert.False(details.Contains(new DisplayElement("c", "3")));
            Assert.Equal(1, details.IndexOf(b));
            Assert.Equal(new DisplayElement[] { null, a, b }, copy);
            // Same instance: sorting reorders the given elements without copying them.
            Assert.Same(a, details[0]);
            Assert.True(details.IsReadOnly);
        }
    }
}
