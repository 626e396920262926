using CommonComponents.Shared;
using ObteTor.Classifiers.FIAS;

namespace ObteTor.Classifiers.Dal
{
	/// <summary>
	/// Registered as the default provider factory when none has been set up beforehand.
	/// </summary>
	internal class ClassifiersOracleDatabaseProviderFactory : IClassifiersDatabaseProviderFactory
	{
		/// <summary>
		/// Создает экземпляр поставщика доступа к данным.
		/// </summary>
		/// <param name="services">Коллекция сервисов который будет использоваться поставщиком.</param>
		/// <returns>Экземпляр поставщика доступа к данным.</returns>
		public IClassifiersDatabaseProvider CreateDal(IReadOnlyServiceCollection services)
		{
			// Each call creates a new FiasDal bound to the given collection, and nothing is cached
			// between calls.
			return new global::Classifiers.Dal.FiasDal(services);
		}
	}
}
