/*
 * A label-and-text pair with child elements of the same type, forming a tree whose state is set
 * only in the constructor. The constructor copies the given children into a new list, optionally
 * sorts them and wraps them in a read-only collection. Equals, the relational operators and the
 * child sort all rely on CompareTo, which compares label, text, child count and then each child in
 * turn.
 */
using System;
using System.Collections.Generic;
using Minerex.Financial.Framework.Collections;

namespace Minerex.Financial.Framework
{
    [Serializable]
    public class DisplayElement : IComparable
    {
        /// <summary>
        /// Null constant used as the "no children" default by the shorter constructors; the main
        /// constructor turns it into an empty collection.
        /// </summary>
        private const IList<DisplayElement> _emptyChildDisplayElements = null;
        private const bool _defaultSortChildDisplayElements = true;

        private string _displayLabel;
        private string _displayText;
        private ReadOnlyCollection<DisplayElement> _childDisplayElements;
        private bool _sortChildDisplayElements;

        public DisplayElement(string displayLabel, string displayText)
            : this(displayLabel, displayText, _emptyChildDisplayElements, _defaultSortChildDisplayElements)
        {
        }

        public DisplayElement(string displayLabel, string displayText, IList<DisplayElement> childDisplayElements)
            : this(displayLabel, displayText, childDisplayElements, _defaultSortChildDisplayElements)
        {
        }

        public DisplayElement(string displayLabel, string displayText, IList<DisplayElement> childDisplayElements, bool sortChildDisplayElements)
        {
            _displayLabel = displayLabel;
            _displayText = displayText;
            // Kept only so callers can see whether children were sorted; the sort below tests the
            // parameter itself.
            this.SortChildDisplayElements = sortChildDisplayElements;

            // Copying into a new list means sorting never reorders the caller's list, and later
            // additions to that list do not reach this element.
            List<DisplayElement> sortedChildDisplayElements = new List<DisplayElement>();
            if (childDisplayElements != null)
            {
                sortedChildDisplayElements.AddRange(childDisplayElements);
                if (sortChildDisplayElements)
                {
                    // Sorting goes through CompareTo below; List.Sort is not stable, so children
                    // that compare as tied may come out in any order.
                    sortedChildDisplayElements.Sort();
                }
            }
            _childDisplayElements = new ReadOnlyCollection<DisplayElement>(sortedChildDisplayElements);
        }

        public string DisplayLabel
        {
            get { return _displayLabel; }
        }

        public string DisplayText
        {
            get { return _displayText; }
        }

        public ReadOnlyCollection<DisplayElement> ChildDisplayElements
        {
            get { return _childDisplayElements; }
        }

        public bool SortChildDisplayElements
        {
            get { return _sortChildDisplayElements; }
            private set { _sortChildDisplayElements = value; }
        }

        #region IComparable Members

        /// <summary>
        /// A null or non-DisplayElement argument yields 1, so this element ranks after it.
        /// </summary>
        public int CompareTo(object obj)
        {
            DisplayElement rhsDisplayElement = obj as DisplayElement;
            if (rhsDisplayElement == null)
                return 1;

            int comparison = this.DisplayLabel.CompareTo(rhsDisplayElement.DisplayLabel);
            if (comparison != 0)
                return comparison;

            comparison = this.DisplayText.CompareTo(rhsDisplayElement.DisplayText);
            if (comparison != 0)
                return comparison;

            // Fewer children rank first: with equal label and text, an element with 1 child
            // against one with 3 gives -1.
            comparison = this.ChildDisplayElements.Count.CompareTo(rhsDisplayElement.ChildDisplayElements.Count);
            if (comparison != 0)
                return comparison;

            // Reached only when the counts are equal, so Math.Min is just the shared count and
            // children are compared pairwise in stored order.
            for (int i = 0; i < Math.Min(this.ChildDisplayElements.Count,rhsDisplayElement.ChildDisplayElements.Count); i++)
            {
                comparison = this.ChildDisplayElements[i].CompareTo(rhsDisplayElement.ChildDisplayElements[i]);
                if (comparison != 0)
                    return comparison;
            }

            // Every step tied, so this is 0; with no children the loop never runs and the 0 from
            // the count comparison is returned.
            return comparison;
        }


        #endregion

        #region Override Equals
        public override bool Equals(object obj)
        {
            // Equal means every field ties under CompareTo, including the whole child tree.
            return (this.CompareTo(obj) == 0);
        }
        #endregion Equals

        #region Compare operators
        /// <summary>
        /// Compares references, not contents: two separately built elements with the same label and
        /// text are Equals but not ==. The null checks in &lt; and &gt; below therefore test
        /// references too.
        /// </summary>
        public static bool operator ==(DisplayElement displayElement1, DisplayElement displayElement2)
        {
            return object.ReferenceEquals(displayElement1, displayElement2);
        }

        public static bool operator !=(DisplayElement displayElement1, DisplayElement displayElement2)
        {
            return !object.ReferenceEquals(displayElement1, displayElement2);
        }

        public static bool operator <(DisplayElement displayElement1, DisplayElement displayElement2)
        {
            // A null left side is less than any non-null right side, and not less than null.
            if (displayElement1 == null)
                if (displayElement2 == null)
                    return false;
                else
                    return true;
            return displayElement1.CompareTo(displayElement2) < 0;
        }

        public static bool operator >(DisplayElement displayElement1, DisplayElement displayElement2)
        {
            // A null left side is never greater; a non-null left side against null gets 1 from
            // CompareTo, so true.
            if (displayElement1 == null)
                return false;
            return displayElement1.CompareTo(displayElement2) > 0;
        }
        #endregion compare

        #region public hashcode
        public override int GetHashCode()
        {
            // Combines hashes with XOR, so child order does not change the result, and two
            // children with the same hash cancel each other out.
            int hash = this.DisplayLabel.GetHashCode();
            hash = hash ^ this.DisplayText.GetHashCode();
            foreach (DisplayElement childDisplayElement in this.ChildDisplayElements)
            {
                hash = hash ^ childDisplayElement.GetHashCode();
            }
            return hash;
        }
        #endregion public hashcode
    }
}
