namespace ObteTor.Classifiers
{
    using CommonComponents.Shared;
    using ObteTor.Classifiers.FIAS;
    using global::Classifiers.Bundle;

    /// <summary>
    /// Сервис для работы с адресами: holds the SPAS endpoint and token the server strategy read from
    /// its settings.
    /// </summary>
    public sealed class ClassifiersService : IClassifiersService
    {
        private readonly IReadOnlyServiceCollection services;

        public ClassifiersService(IReadOnlyServiceCollection services)
        {
            this.services = services;
        }

        public string SPASServiceUrl { get; set; }

        public string SPASServiceToken { get; set; }

        public IFiasProcessor2 CreateFiasProcessor()
        {
            return new FiasProcessor2Server(services);
        }
    }
}
