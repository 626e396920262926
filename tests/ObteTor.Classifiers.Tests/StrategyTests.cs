/*
 * Checks that the Oracle classifiers strategy registers a provider factory in the service
 * collection on its first initialisation and keeps that same factory on a second one. It also
 * checks that both the database strategy and the client strategy refuse a strategy object that is
 * not a ConfiguredStrategy, and refuse a null deinitialisation context.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using CommonComponents.Shared.Strategy;
using ObteTor.Classifiers.Dal;
using ObteTor.Classifiers.FIAS;
using Xunit;

namespace ObteTor.Classifiers.Tests
{
    public class StrategyTests
    {
        /// <summary>
        /// Wraps the services and the strategy object in a StrategyContext with a new
        /// information-level profiling entry, so each pre-handler call gets a context of its own.
        /// </summary>
        private static StrategyContext Context(IServiceCollection services, object strategy)
            => new StrategyContext(services, strategy, new InstrumentationService().CreateProfilingEntry(TraceEventType.Information));

        [Fact]
        public void InitializationRegistersAWorkingFactoryOnlyWhenNoneIsRegistered()
        {
            var services = MdmLocal.Services();
            var strategy = new ClassifiersOracleDatabaseStrategy();
            strategy.InitializePreHandler(Context(services, new ConfiguredStrategy("app.config", null)));
            var factory = services.Get<IClassifiersDatabaseProviderFactory>();
            // A second initialisation must leave the factory from the first one in place, which
            // Assert.Same checks below.
            strategy.InitializePreHandler(Context(services, new ConfiguredStrategy("app.config", null)));

            Assert.Same(factory, services.Get<IClassifiersDatabaseProviderFactory>());
            // Shows that the factory works end to end: a DAL built from it resolves SOUN code 7704
            // to its description.
            Assert.Equal("Инспекция ФНС России № 4 по г. Москве", factory.CreateDal(services).GetSOUNDictRecord("7704").Description);
        }

        [Fact]
        public void ANotConfiguredStrategyAndANullContextAreRefused()
        {
            var services = new ServiceCollection();
            var strategy = new ClassifiersOracleDatabaseStrategy();
            // A plain object is not a configured strategy, so initialisation throws, and the next
            // assert shows that nothing was registered before the throw.
            Assert.Throws<ConfigurationErrorsException>(() => strategy.InitializePreHandler(Context(services, new object())));
            Assert.Null(services.Get<IClassifiersDatabaseProviderFactory>());
            Assert.Throws<ArgumentNullException>(() => strategy.DeinitializePreHandler(null));

            var client = new ClassifiersClientStrategy();
            Assert.Throws<ConfigurationErrorsException>(() => client.InitializePreHandler(Context(services, new object())));
            Assert.Throws<ArgumentNullException>(() => client.DeinitializePreHandler(null));
        }
    }
}
