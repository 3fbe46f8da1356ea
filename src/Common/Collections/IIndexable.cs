namespace Minerex.Financial.Framework.Common.Collections
{
    /// <summary>
    /// Interface for indexed based data source
    /// </summary>
    /// <typeparam name="TKey">Indexer type</typeparam>
    /// <typeparam name="TValue">Value stored</typeparam>
    public interface IIndexable<TKey, TValue>
    {
        /// <summary>
        /// Provides indexing into the underlying data source
        /// </summary>
        /// <param name="key">Indexer</param>
        /// <returns>The value stored</returns>
        TValue this[TKey key]
        {
			// Implementers must supply both a getter and a setter.
			get;
			// Writes go straight to the underlying data source.
			set;
        }
    }
}
