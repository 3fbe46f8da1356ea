/*
 * Read-only list contract: enumeration plus membership, copy-out, count, position lookup and a
 * get-only indexer.
 */
using System.Collections.Generic;

namespace Minerex.Financial.Framework.Collections
{
	public interface IReadOnlyCollection<T> : IEnumerable<T>
	{
		bool Contains(T item);

		void CopyTo(T[] array, int arrayIndex);

		int Count { get; }

		bool IsReadOnly { get; }

		int IndexOf(T item);

		T this[int index] { get; }
	}
}
