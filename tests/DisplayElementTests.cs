/*
 * Checks how DisplayElement orders and compares. Children are sorted by default, and the
 * constructor keeps its own list of them. CompareTo goes by label, then text, then child count,
 * then the children. Equals compares values while == and != compare references. The ordering
 * operators place null before any element.
 */
using System.Collections.Generic;
using Xunit;

namespace Minerex.Financial.Framework.Tests
{
    public class DisplayElementTests
    {
        /// <summary>
        /// Joins the child labels in enumeration order, so "ab" means a came before b.
        /// </summary>
        private static string Labels(DisplayElement element)
        {
            string labels = "";
            foreach (DisplayElement child in element.ChildDisplayElements)
            {
                labels += child.DisplayLabel;
            }
            return labels;
        }

        [Fact]
        public void ChildrenAreSortedUnlessToldOtherwiseAndCopied()
        {
            List<DisplayElement> children = new List<DisplayElement> { new DisplayElement("b", "1"), new DisplayElement("a", "2") };
            DisplayElement sorted = new DisplayElement("p", "t", children);
            DisplayElement unsorted = new DisplayElement("p", "t", children, false);
            // Added after both elements were built. Both still show two children, so each element
            // holds its own copy of the list.
            children.Add(new DisplayElement("c", "3"));

            Assert.Equal("ab", Labels(sorted));
            Assert.Equal("ba", Labels(unsorted));
        }

        [Fact]
        public void CompareToOrdersByLabelTextChildCountThenChildren()
        {
            // Each comparison differs from this element at one further step: the label b > a, the
            // text b < c, the child count 1 > 0, then the first child x < y.
            DisplayElement element = new DisplayElement("b", "b", new List<DisplayElement> { new DisplayElement("x", "1") });

            Assert.True(element.CompareTo(new DisplayElement("a", "z")) > 0);
            Assert.True(element.CompareTo(new DisplayElement("b", "c")) < 0);
            Assert.True(element.CompareTo(new DisplayElement("b", "b")) > 0);
            Assert.True(element.CompareTo(new DisplayElement("b", "b", new List<DisplayElement> { new DisplayElement("y", "0") })) < 0);
            // A non-DisplayElement argument gives 1 rather than an exception.
            Assert.Equal(1, element.CompareTo("b"));
        }

        [Fact]
        public void EqualsIsByValueWhileEqualityOperatorIsByReference()
        {
            DisplayElement first = new DisplayElement("a", "b", new List<DisplayElement> { new DisplayElement("c", "d") });
            DisplayElement second = new DisplayElement("a", "b", new List<DisplayElement> { new DisplayElement("c", "d") });

            Assert.True(first.Equals(second));
            Assert.False(first == second);
            Assert.True(first != second);
            // Value-equal elements must give equal hash codes to act as equal dictionary keys.
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
        }

        [Fact]
        public void OrderingOperatorsPlaceNullFirst()
        {
            DisplayElement element = new DisplayElement("a", "b");
            DisplayElement none = null;
            DisplayElement otherNone = null;

            Assert.True(none < element);
            // Two nulls are not less than each other.
            Assert.False(none < otherNone);
            Assert.False(element < none);
            Assert.True(element > none);
            Assert.False(none > element);
        }
    }
}
