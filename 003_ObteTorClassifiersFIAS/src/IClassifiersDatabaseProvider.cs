/*
 * Declares the classifier data access: it looks up SOUN, OKTMO and OKATO records by code, and FIAS
 * address parts by code, by parent code or by a set of filters. A separate factory builds a
 * provider from a read-only service collection.
 */
using System.Collections.Generic;
using CommonComponents.Shared;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Поставщик доступа к данным классификаторов
    /// </summary>
    public interface IClassifiersDatabaseProvider
    {
        SounValue GetSOUNDictRecord(string code);
        DictionaryValue GetOKTMODictRecord(string code);
        DictionaryValue GetOKATODictRecord(string code);
        AddressPart GetAddressPartByFiasCode(FiasCodeFilter fiasCodeFilter);
        IEnumerable<AddressPart> GetAddressPartByParentFiasCode(ParentFiasCodeFilter parentFiasCodeFilter);
        IEnumerable<AddressPart> GetAddressPartsByFilter(AddressFilter[] addressFilters);
    }

    /// <summary>
    /// Фабрика поставщика доступа к данным классификаторов
    /// </summary>
    public interface IClassifiersDatabaseProviderFactory
    {
        IClassifiersDatabaseProvider CreateDal(IReadOnlyServiceCollection services);
    }
}
