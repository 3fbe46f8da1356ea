using System;

namespace Minerex.Financial.Framework
{
    /// <summary>
    /// Input and output are untyped; each provider decides which input it accepts.
    /// </summary>
    public interface IContentProvider : IConfigurationProvider
    {
        /// <summary>
        /// Deserialize the contents into an object.
        /// </summary>
        /// <param name="input">Object containing the contents to deserialize.</param>
        /// <returns>Resulting deserialized <see cref="object"/>.</returns>
        object Deserialize(object input);
    }
}
