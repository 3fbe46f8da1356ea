using System;
using System.Collections;
using System.Collections.Generic;

namespace Minerex.Financial.Framework.Collections
{
	/// <summary>
	/// Read-only view over a list: every member reads through to the list it was given.
	/// </summary>
	[Serializable]
	public class ReadOnlyCollection<T> : IReadOnlyCollection<T>
	{
		private IList<T> _list;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="list">The list to read through to; it is kept, not copied.</param>
		public ReadOnlyCollection(IList<T> list)
		{
			_list = list;
		}

		public bool Contains(T item)
		{
			return _list.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return _list.Count; }
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		public int IndexOf(T item)
		{
			return _list.IndexOf(item);
		}

		public T this[int index]
		{
			get { return _list[index]; }
		}

		public IEnumerator<T> GetEnumerator()
		{
			return _list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
	}
}
