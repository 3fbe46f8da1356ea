/*
 * Checks how TFException orders its error and technical detail lists, and how it fills in missing
 * parts from its constructor arguments.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Minerex.Financial.Framework.Tests
{
    public class TFExceptionTests
    {
        /// <summary>
        /// Deliberately out of order, and shared between both detail lists in the first test.
        /// </summary>
        private static readonly List<DisplayElement> Details = new List<DisplayElement> { new DisplayElement("b", "2"), new DisplayElement("a", "1") };

        [Fact]
        public void DetailsAreSortedByDefaultAndKeptInOrderOtherwise()
        {
            TFException sorted = new TFException("m", null, Details, "do this", Details);
            // The fifth argument is the technical details. The false turns off sorting for both
            // lists.
            TFException unsorted = new TFException("m", null, Details, "do this", Details, false);

            Assert.Equal("a", sorted.ErrorDetails[0].DisplayLabel);
            Assert.Equal("a", sorted.TechnicalDetails[0].DisplayLabel);
            Assert.Equal("b", unsorted.ErrorDetails[0].DisplayLabel);
            Assert.Equal("b", unsorted.TechnicalDetails[0].DisplayLabel);
        }

        [Fact]
        public void NullDetailListsGiveEmptyCollectionsAndTheRestIsKept()
        {
            Exception inner = new InvalidOperationException();
            // A null error list, with no technical list given, must give empty collections rather
            // than null.
            TFException exception = new TFException("m", inner, null, "call support");

            Assert.Empty(exception.ErrorDetails);
            Assert.Empty(exception.TechnicalDetails);
            Assert.Equal("call support", exception.UserActionMessage);
            Assert.Same(inner, exception.InnerException);
        }
    }
}
