namespace ObteTor.Classifiers
{
	using System;

	using ObteTor.Classifiers.Controls;

	using Infragistics.Win.Misc;

	using CommonComponents.GenericPlatform;
	using CommonComponents.Instrumentation;
	using CommonComponents.Shared;
	using CommonComponents.Shared.Strategy;

	/// <summary>
	/// Клиентская стратегия модуля классификаторов.
	/// </summary>
	public sealed class ClassifiersClientStrategy
	{
		/// <summary>
		/// Имя атрибута адреса сервиса
		/// </summary>
		private const string AddressServiceUrlAttribute = "addressServiceUrl";

		/// <summary>
		/// Возвращает тип экземпляра стратегии.
		/// </summary>
		public string InstanceType
		{
			get
			{
				return this.GetType().FullName;
			}
		}

		/// <summary>
		/// Выполняет инициализацию процесса до начала работы ApplicationHost.Initialize.
		/// </summary>
		/// <param name="context">Контекст.</param>
		[PreHandler("ApplicationHost.Initialize")]
		public void InitializePreHandler(IStrategyContext context)
		{
			// The type name is captured only to identify this strategy in the profiling entry when
			// the check fails.
			string strategyName = this.GetType().FullName;
			// The cast result is never used, and a collection of another type throws
			// InvalidCastException before the strategy check runs.
			var services = (CommonComponents.Shared.IServiceCollection)context.ServiceCollection;
			var strategy = context.CurrentStrategy as ConfiguredStrategy;
			// Start-up is aborted unless the current strategy is a ConfiguredStrategy, and the
			// reason goes into the profiling entry first.
			if (strategy == null)
			{
				context.ProfilingEntry.AddMonitoringItem("StrategyName", strategyName);
				context.ProfilingEntry.AddMonitoringItem("ErrorMessage", "Объявленная стратегия не является конфигурируемой стратегией");
				throw new System.Configuration.ConfigurationErrorsException("Объявленная стратегия не является конфигурируемой стратегией");
			}
		}

		/// <summary>
		/// Выполняет действия до начала работы ApplicationHost.Deinitialize.
		/// </summary>
		/// <param name="context">Контекст.</param>
		[PreHandler("ApplicationHost.Deinitialize")]
		public void DeinitializePreHandler(IStrategyContext context)
		{
			// Only a null context is rejected; otherwise nothing else happens before
			// deinitialization.
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
		}
	}
}
