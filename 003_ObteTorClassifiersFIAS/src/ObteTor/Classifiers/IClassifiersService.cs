/*
 * The service entry point creates an address processor and holds the SPASServiceUrl and
 * SPASServiceToken settings, which can be read and written.
 */
namespace ObteTor.Classifiers {
    using ObteTor.Classifiers.FIAS;
    using CommonComponents.GenericPlatform;
    
    
    /// <summary>
    /// Russian: Сервис для работы с адресами.
    /// </summary>
    [GenericContractAttribute(Name="CTS.Generic.ClassifiersService")]
    public interface IClassifiersService {
        
        ObteTor.Classifiers.FIAS.IFiasProcessor2 CreateFiasProcessor();
        
        string SPASServiceUrl { get; set; }
        
        string SPASServiceToken { get; set; }
    }
}
