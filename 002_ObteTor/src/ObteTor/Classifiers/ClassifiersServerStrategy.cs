/*
 * Registers the SPAS-backed classifier services during application host initialization, using the
 * service URL and token from the strategy's configuration.
 */
namespace ObteTor.Classifiers
{
    using System.Configuration;
    using CommonComponents.Shared;
    using ObteTor.Classifiers.FIAS;
    using global::Classifiers.Bundle.Server;
 
    public sealed class ClassifiersServerStrategy
    {
        [PreHandler("ApplicationHost.Initialize")]
        public void InitializePreHandler(IStrategyContext context)
        {
            var serviceCollection = (IServiceCollection)context.ServiceCollection;
            var configuredStrategy = (ConfiguredStrategy)context.CurrentStrategy;
            // The URL is required and must not be empty, or startup fails with a configuration
            // error that points at the config source. The token is optional and stays null when
            // absent.
            if (!configuredStrategy.TryGetValue<string>("SPASServiceUrl", out string spasURL)) 
            {
                throw new ConfigurationErrorsException("Не задан атрибут SPASServiceUrl для стратегии ClassifiersServerStrategy", configuredStrategy.ConfigSource, 0);
            }
            if (string.IsNullOrEmpty(spasURL))
            {
                throw new ConfigurationErrorsException("Параметр SPASServiceUrl пустой", configuredStrategy.ConfigSource, 0);
            }
            configuredStrategy.TryGetValue<string>("SPASServiceToken", out string spasToken);
            // ClassifiersService has to be added first because the FiasProxyService constructor
            // fetches it from the same collection and throws if it is missing.
            serviceCollection.Add<IClassifiersService>(
                new ClassifiersService(serviceCollection) { SPASServiceUrl = spasURL, SPASServiceToken = spasToken });
            serviceCollection.Add<IFiasProxyService>(new FiasProxyService(serviceCollection));
        }
    }
}
