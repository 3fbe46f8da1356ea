namespace Minerex.Financial.Framework
{
    /// <summary>
    /// Read returns null both on error and when nothing exists, so callers cannot distinguish them.
    /// </summary>
    public interface IStorageProvider : IConfigurationProvider
    {
        /// <summary>
        /// Retrieve the contents from the storage medium.
        /// </summary>
        /// <returns>An <see cref="object"/> containing the contents from the storage medium; <see langword="null"/> if an error occurred or if the object wasn't found.</returns>
        object Read();
    }
}
