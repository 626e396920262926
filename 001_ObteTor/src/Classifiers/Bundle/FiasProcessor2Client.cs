/*
 * Builds the client side of the FIAS processor: the base receives the services, the cache ceiling
 * is set to the building rank, and the processor proxy is created through the generic
 * communication service. Any failure there is logged as an error profiling entry carrying the
 * exception, then rethrown.
 */
namespace Classifiers.Bundle
{
	/// <summary>
	/// Клиентская обертка над Fias2
	/// </summary>
	public class FiasProcessor2Client : FiasProcessor2Base
	{
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="FiasProcessor2Client"/>.
		/// </summary>
		/// <param name="services">Сервисы для FiasProcessor.</param>
		public FiasProcessor2Client(CommonComponents.Shared.IReadOnlyServiceCollection services)
			: base(services)
		{
			try
			{
				this.MaxCashLevel = ObteTor.Classifiers.FIAS.RankAddressObjectMun.Building;
				var comm = services.Get<CommonComponents.GenericPlatform.IGenericCommunicationService>();
				this.fiasProcessor = comm.Create<ObteTor.Classifiers.FIAS.IFiasProcessor2>();
			}
			catch (System.Exception exception)
			{
				var profEntry = this.instrumentationService.CreateProfilingEntry(System.Diagnostics.TraceEventType.Error, CommonComponents.Instrumentation.CommonMonitoredUnit.Client, this.fiasProfilingName, 99);
				CommonComponents.Instrumentation.ProfilingEntryHelper.SetMessage(CommonComponents.Instrumentation.ProfilingEntryHelper.AddMonitoringItem(profEntry, "Exception", exception), "Ошибка создания сервиса FiasProcessor");
				this.instrumentationService.Write(profEntry);
				// The bare throw keeps the original stack trace and aborts construction, so no
				// instance exists without a processor.
				throw;
			}
		}
	}
}
