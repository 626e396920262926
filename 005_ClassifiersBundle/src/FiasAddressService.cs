/*
 * Exposes FIAS address lookups by building a request to a v2.0 SPAS endpoint for each call and
 * handing it to a shared FiasCommonService. That service sends the request, waits out interim
 * replies, maps error codes to exceptions and deserializes the body into a result type whose
 * conversion yields the public interface. Lookups by key carry their arguments in the query
 * string, while filter and structured-address searches post them as JSON. Every Task here is built
 * with Task.FromResult, so the request completes before the method returns and a failure is thrown
 * by the call itself rather than stored in the task.
 */
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using Gnivc.Fias.Contract.Spas;
using Gnivc.Fias.Models;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace Classifiers.Bundle
{
    public class FiasAddressService : IAddressService, IAddressItemService, ISearchService, ISearchByPartsService
    {
        /// <summary>
        /// The proxy is named "AddressService", which becomes the log source and the prefix of
        /// wrapped error messages, e.g. AddressService.GetRegionsAsync. If the SPAS connection
        /// cannot be set up, the constructor throws.
        /// </summary>
        public FiasAddressService(IReadOnlyServiceCollection services)
        {
            CommonProxyService = new FiasCommonService(services, "AddressService");
            StructuredAddressFactory = StructuredAddressFactoryExtension.Create();
            FilterObjectFactory = FilterObjectFactoryExtension.Create();
        }

        protected FiasCommonService CommonProxyService { get; }
        protected IStructuredAddressFactory StructuredAddressFactory { get; }
        protected IFilterObjectFactory FilterObjectFactory { get; }

        /// <summary>
        /// Filter objects built here are what GetAddressItemsAsync later serializes and posts.
        /// </summary>
        public IFilterObject CreateFilterObject()
            => FilterObjectFactory.Create();
        /// <summary>
        /// The optional fill callback is passed to the factory as given; the resulting address is
        /// what SearchByPartsAsync posts.
        /// </summary>
        public IStructuredAddress CreateStructuredAddress(Action<IStructuredAddress, IStructuredAddressFactory> fill = null)
            => StructuredAddressFactory.CreateStructuredAddress(fill);

        /// <summary>
        /// Takes no arguments; the AddressesResult body is converted to address items, and nameof
        /// supplies the method name used in logs and error messages.
        /// </summary>
        public Task<IEnumerable<IAddressItem>> GetRegionsAsync(CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<AddressesResult, IEnumerable<IAddressItem>>
               ("/api/spas/v2.0/GetRegions",
               data => data.GetAddresses(),
               nameof(GetRegionsAsync)));

        /// <summary>
        /// The search string is escaped into the query; the address type is sent by its enum name
        /// here, not by its number.
        /// </summary>
        public Task<IEnumerable<IAddressHintItem>> GetAddressHintAsync(string searchString, AddressType addressType, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<HintResult, IEnumerable<IAddressHintItem>>
                ($"/api/spas/v2.0/GetAddressHint?search_string={Uri.EscapeDataString(searchString ?? "")}&address_type={addressType}",
                data => data.GetHints(),
                nameof(GetAddressHintAsync)));

        /// <summary>
        /// Same query shape as the hint lookup: the escaped search string and the enum name of the
        /// address type.
        /// </summary>
        public Task<IEnumerable<IAddressItem>> SearchAddressItemsAsync(string searchString, AddressType addressType, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<AddressesResult, IEnumerable<IAddressItem>>
                ($"/api/spas/v2.0/SearchAddressItems?search_string={Uri.EscapeDataString(searchString ?? "")}&address_type={addressType}",
                data => data.GetAddresses(),
                nameof(SearchAddressItemsAsync)));
        /// <summary>
        /// Looks up by numeric object id. The address type goes into the query as its integer
        /// value, e.g. a member with value 1 is sent as address_type=1.
        /// </summary>
        public Task<IEnumerable<IAddressItem>> GetAddressItemAsync(long objectId, AddressType addressType, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<AddressesResult, IEnumerable<IAddressItem>>
                ($"/api/spas/v2.0/GetAddressItemById?object_id={objectId}&address_type={(int)addressType}",
                data => data.GetAddresses(),
                nameof(GetAddressItemAsync)));

        /// <summary>
        /// Same lookup by GUID, which the interpolation writes in its default hyphenated form.
        /// </summary>
        public Task<IEnumerable<IAddressItem>> GetAddressItemAsync(Guid objectGuid, AddressType addressType, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<AddressesResult, IEnumerable<IAddressItem>>
                ($"/api/spas/v2.0/GetAddressItemByGuid?object_guid={objectGuid}&address_type={(int)addressType}",
                data => data.GetAddresses(),
                nameof(GetAddressItemAsync)));

        /// <summary>
        /// Same lookup keyed by cadastral number, placed in the query string as passed.
        /// </summary>
        public Task<IEnumerable<IAddressItem>> GetAddressItemAsync(string cadastralNumber, AddressType addressType, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<AddressesResult, IEnumerable<IAddressItem>>
                ($"/api/spas/v2.0/GetAddressItemByCadastralNumber?cadastral_number={cadastralNumber}&address_type={(int)addressType}",
                data => data.GetAddresses(),
                nameof(GetAddressItemAsync)));

        /// <summary>
        /// The filter's implementation object is serialized with System.Text.Json and posted as the
        /// request body; the reply is read as AddressesResult.
        /// </summary>
        public Task<IEnumerable<IAddressItem>> GetAddressItemsAsync(IFilterObject filter, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.PostFromSpas<AddressesResult, IEnumerable<IAddressItem>>
                ("/api/spas/v2.0/GetAddressItems",
                JsonSerializer.Serialize(filter.GetImplementation()),
                data => data.GetAddresses(),
                nameof(GetAddressItemsAsync)));

        /// <summary>
        /// Returns one details object rather than a list, taken from the AddressDetailsResult
        /// conversion.
        /// </summary>
        public Task<IAddressDetails> GetDetailsAsync(long objectId, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<AddressDetailsResult, IAddressDetails>
                ($"/api/spas/v2.0/GetDetails?object_id={objectId}",
                data => data.GetInterface(),
                nameof(GetDetailsAsync)));

        public Task<IEnumerable<IFiasType>> GetFiasTypesAsync(CancellationToken cancellationToken = default)
           => Task.FromResult(CommonProxyService.GetFromSpas<FiasTypesResult, IEnumerable<IFiasType>>
               ($"/api/spas/v2.0/GetFiasObjectTypes",
               data => data.GetInterface(),
               nameof(GetFiasTypesAsync)));

        /// <summary>
        /// Both ids and the integer address type go into the query; the answer is the check flag of
        /// CheckResult.
        /// </summary>
        public Task<bool> IsDescendantAsync(long ancestor, long descendant, AddressType addressType, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<CheckResult, bool>(
                $"/api/spas/v2.0/IsDescendant?ancestor={ancestor}&descendant={descendant}&address_type={(int)addressType}",
                data => data.check,
                nameof(IsDescendantAsync)));

        /// <summary>
        /// upToLevel is passed through unchanged as up_to_level; the answer is again the check
        /// flag.
        /// </summary>
        public Task<bool> HasDescendantsAsync(long parent, int upToLevel, AddressType addressType, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<CheckResult, bool>(
                 $"/api/spas/v2.0/HasDescendants?parent={parent}&up_to_level={upToLevel}&address_type={(int)addressType}",
                 data => data.check,
                 nameof(HasDescendantsAsync)));

        /// <summary>
        /// StructuredAddressJsonHelper reduces the address to its implementation before it is
        /// serialized and posted.
        /// </summary>
        public Task<ISearchByPartsResult> SearchByPartsAsync(IStructuredAddress address, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.PostFromSpas<SearchByPartsResult, ISearchByPartsResult>
               ("/api/spas/v2.0/SearchByParts",
               JsonSerializer.Serialize(StructuredAddressJsonHelper.GetImplementation(address)),
               data => data.GetInterface(),
               nameof(SearchByPartsAsync)));
    }
}
