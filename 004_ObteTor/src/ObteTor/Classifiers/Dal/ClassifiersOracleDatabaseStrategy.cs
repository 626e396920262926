using System;
using System.Configuration;
using System.Linq;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using CommonComponents.Utils;
using CommonComponents.Utils.Extension;
using ObteTor.Classifiers.FIAS;

namespace ObteTor.Classifiers.Dal
{
	/// <summary>
	/// Стратегия, обеспечивающая доступ к классификаторам ФНС.
	/// </summary>
	public sealed class ClassifiersOracleDatabaseStrategy
	{
		/// <summary>
		/// Тип реализуемой стратегии.
		/// </summary>
		public string InstanceType
		{
			// Reports the full type name of the runtime class.
			get { return GetType().FullName; }
		}

		/// <summary>
		/// Реализация доменного алгоритма инициализации подсистемы.
		/// </summary>
		/// <param name="context">Контекст.</param>
		[PreHandler("ApplicationHost.Initialize")]
		public void InitializePreHandler(IStrategyContext context)
		{
			var strategyName = GetType().FullName;
			var services = (IServiceCollection) context.ServiceCollection;

			var strategy = context.CurrentStrategy as ConfiguredStrategy;
			// Only ConfiguredStrategy is accepted. Any other kind is logged to profiling and then
			// stops initialization with a configuration error.
			if (strategy == null)
			{
				context.ProfilingEntry.AddMonitoringItem("StrategyName", strategyName);
				context.ProfilingEntry.AddMonitoringItem("ErrorMessage",
					"Объявленная стратегия не является конфигурируемой стратегией");
				throw new ConfigurationErrorsException("Объявленная стратегия не является конфигурируемой стратегией");
			}

			//запись фабрики поставщика по умолчанию, если таковая не была указана явным образом
			if (!services.Contains<IClassifiersDatabaseProviderFactory>())
			{
				services.Add<IClassifiersDatabaseProviderFactory>(new ClassifiersOracleDatabaseProviderFactory());
			}

            // The checkpoint is recorded even when an existing factory was kept.
            context.ProfilingEntry.CreateCheckpoint("ServiceReady", "Создан сервис ClassifiersService");
        }

		/// <summary>
		/// Реализация доменного алгоритма деинициализации подсистемы.
		/// </summary>
		/// <param name="context">Контекст.</param>
		[PreHandler("ApplicationHost.Deinitialize")]
		public void DeinitializePreHandler(IStrategyContext context)
		{
			// Only checks its argument, because deinitialization has nothing to release.
			if (context == null) throw new ArgumentNullException("context");
		}
	}
}
