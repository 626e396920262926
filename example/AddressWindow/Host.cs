/*
 * Builds the service collection and runs the strategies' handlers for the host's events.
 * Initialize registers the communication, instrumentation, message and DAL services before raising
 * "ApplicationHost.Initialize", so handlers can already read them. Deinitialize raises
 * "ApplicationHost.Deinitialize" with no strategy object. Raise finds handlers by reflection and
 * calls each one with a fresh context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommonComponents.Dal;
using CommonComponents.GenericPlatform;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using CommonComponents.Shared.Strategy;
using CommonComponents.Uc.Infrastructure.Interface.Services;

namespace AddressWindow
{
    /// <summary>
    /// The platform application host's part: fills the service collection and runs the strategies'
    /// handlers for the host's events.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Raise walks this array in order, so for each event the database strategy's handlers run
        /// first and the client strategy's last.
        /// </summary>
        private static readonly object[] Strategies =
        {
            new ObteTor.Classifiers.Dal.ClassifiersOracleDatabaseStrategy(),
            new ObteTor.Classifiers.ClassifiersServerStrategy(),
            new ObteTor.Classifiers.ClassifiersClientStrategy(),
        };

        public static ServiceCollection Initialize(IDictionary<string, string> settings, string configSource)
        {
            var services = new ServiceCollection();
            services.Add<IGenericCommunicationService>(new GenericCommunicationService(services));
            services.Add<IInstrumentationService>(new InstrumentationService());
            services.Add<IUcMessageService>(new UcMessageService());
            // The Dictionary indexer throws KeyNotFoundException when the settings lack a
            // "Database" key.
            services.Add<IDalEngineService>(new DalEngineService(settings["Database"]));
            Raise("ApplicationHost.Initialize", services, new ConfiguredStrategy(configSource, settings));
            return services;
        }

        public static void Deinitialize(IReadOnlyServiceCollection services)
        {
            Raise("ApplicationHost.Deinitialize", services, null);
        }

        private static void Raise(string eventName, IReadOnlyServiceCollection services, object strategy)
        {
            foreach (var instance in Strategies)
            {
                // GetMethods returns only public methods, in no fixed order, so two handlers of
                // one event in one strategy have no set order between them.
                var handlers = instance.GetType().GetMethods()
                    .Where(m => m.GetCustomAttributes<PreHandlerAttribute>().Any(a => a.EventName == eventName));
                foreach (var handler in handlers)
                {
                    // Each handler gets its own context, holding a new profiling entry whose
                    // source is the strategy's class name.
                    var context = new StrategyContext(services, strategy,
                        services.Get<IInstrumentationService>().CreateProfilingEntry(System.Diagnostics.TraceEventType.Information, source: instance.GetType().Name));
                    try
                    {
                        // The handler must take exactly one parameter that accepts the context, or
                        // Invoke throws.
                        handler.Invoke(instance, new object[] { context });
                    }
                    catch (TargetInvocationException e)
                    {
                        // Rethrows the handler's own exception with its stack trace kept, instead
                        // of the reflection wrapper. It also stops the remaining handlers and
                        // strategies.
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                }
            }
        }
    }
}
