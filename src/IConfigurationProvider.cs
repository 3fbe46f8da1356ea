using System.Configuration.Provider;
using System.Configuration;

namespace Minerex.Financial.Framework
{
    /// <summary>
    /// Shared contract for providers that are set up from a configuration entry.
    /// </summary>
    public interface IConfigurationProvider
    {
        /// <summary>
        /// Initializes the provider.
        /// </summary>
        /// <param name="settings">Configuration information to initialize the provider with.</param>
        void Initialize(ProviderSettings settings);
    }
}
