// Stand-in for Gnivc.Fias.Contract.Spas: the SPAS 2.0 service contracts, the structured-address,
// filter and notice interfaces with their factories, the result interfaces and the errors.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Gnivc.Fias.Models;

namespace Gnivc.Fias.Contract.Spas
{
    /// <summary>The view of the address chain: through administrative or municipal parents.</summary>
    public enum AddressType
    {
        Administrative = 1,
        Municipal = 2
    }

    public interface IAddressItemService
    {
        IFilterObject CreateFilterObject();
        Task<IEnumerable<IAddressItem>> GetAddressItemAsync(long objectId, AddressType addressType, CancellationToken cancellationToken = default);
        Task<IEnumerable<IAddressItem>> GetAddressItemAsync(Guid objectGuid, AddressType addressType, CancellationToken cancellationToken = default);
        Task<IEnumerable<IAddressItem>> GetAddressItemAsync(string cadastralNumber, AddressType addressType, CancellationToken cancellationToken = default);
        Task<IEnumerable<IAddressItem>> GetAddressItemsAsync(IFilterObject filter, CancellationToken cancellationToken = default);
        Task<IAddressDetails> GetDetailsAsync(long objectId, CancellationToken cancellationToken = default);
        Task<bool> IsDescendantAsync(long ancestor, long descendant, AddressType addressType, CancellationToken cancellationToken = default);
        Task<bool> HasDescendantsAsync(long parent, int upToLevel, AddressType addressType, CancellationToken cancellationToken = default);
    }

    public interface ISearchService
    {
        Task<IEnumerable<IAddressHintItem>> GetAddressHintAsync(string searchString, AddressType addressType, CancellationToken cancellationToken = default);
        Task<IEnumerable<IAddressItem>> SearchAddressItemsAsync(string searchString, AddressType addressType, CancellationToken cancellationToken = default);
    }

    public interface ISearchByPartsService
    {
        IStructuredAddress CreateStructuredAddress(Action<IStructuredAddress, IStructuredAddressFactory> fill = null);
        Task<ISearchByPartsResult> SearchByPartsAsync(IStructuredAddress address, CancellationToken cancellationToken = default);
    }

    /// <summary>The whole address service: regions and types plus the item, search and by-parts calls.</summary>
    public interface IAddressService : IAddressItemService, ISearchService, ISearchByPartsService
    {
        Task<IEnumerable<IAddressItem>> GetRegionsAsync(CancellationToken cancellationToken = default);
        Task<IEnumerable<IFiasType>> GetFiasTypesAsync(CancellationToken cancellationToken = default);
    }

    public interface INoticeService
    {
        INotice CreateNotice(Action<IStructuredAddress, IStructuredAddressFactory> fillStructuredAddress = null);
        INoticeFilterObject GetFilterObject();
        Task<long> AddNoticeAsync(INotice notice, CancellationToken cancellationToken = default);
        Task<INoticeResult> GetNoticeResultAsync(long id, CancellationToken cancellationToken = default);
        Task<IEnumerable<INoticeItem>> GetNoticeItemsAsync(INoticeFilterObject filter, CancellationToken cancellationToken = default);
    }

    public interface IAddressItem
    {
        long ObjectId { get; }
        int ObjectLevel { get; }
        Guid ObjectGuid { get; }
        AddressType AddressType { get; }
        string FullName { get; }
        string Path { get; }
        bool IsActive { get; }
        IAddressDetails Details { get; }
    }

    public interface IAddressDetails
    {
        string PostalCode { get; }
        string IfnsUl { get; }
        string IfnsFl { get; }
        string IfnsTul { get; }
        string IfnsTfl { get; }
        string Okato { get; }
        string Oktmo { get; }
        string KladrCode { get; }
        string CadastralNumber { get; }
    }

    public interface IAddressHintItem
    {
        long ObjectId { get; }
        string FullName { get; }
        string Path { get; }
    }

    public interface IFiasType
    {
        int Id { get; }
        int ObjectLevel { get; }
        string ShortName { get; }
        string Name { get; }
        bool IsActive { get; }
        int? FormCode { get; }
    }

    public interface ISearchByPartsResult
    {
        string Error { get; }
        string Description { get; }
        IAddressItem AddressItem { get; }
        IAddressItem LastFoundItem { get; }
    }

    public interface IStructuredAddressObject
    {
        string Name { get; set; }
        string TypeName { get; set; }
    }

    public interface IStructuredEstateObject
    {
        string Number { get; set; }
        string TypeName { get; set; }
    }

    public interface IStructuredHouse : IStructuredEstateObject
    {
        IStructuredEstateObject Additional1 { get; set; }
    }

    public interface IStructuredAddress
    {
        IStructuredAddressObject Region { get; set; }
        IStructuredAddressObject District { get; set; }
        IStructuredAddressObject City { get; set; }
        IStructuredAddressObject Settlement { get; set; }
        IStructuredAddressObject PlanningStructure { get; set; }
        IStructuredAddressObject Street { get; set; }
        IStructuredHouse House { get; set; }
        IStructuredEstateObject Flat { get; set; }
        string PostalCode { get; set; }
        string KladrCode { get; set; }
        /// <summary>The level of the object looked for.</summary>
        int ObjectLevel { get; set; }
    }

    public interface IStructuredAddressFactory
    {
        IStructuredAddress CreateStructuredAddress(Action<IStructuredAddress, IStructuredAddressFactory> fill = null);
        IStructuredAddressObject CreateAO(string name, string typeName);
        IStructuredEstateObject CreateEstate(string number, string typeName);
        IStructuredHouse CreateHouse(Action<IStructuredHouse> fill = null);
    }

    /// <summary>Conditions of GetAddressItems; a null one is no condition.</summary>
    public interface IFilterObject
    {
        AddressType AddressType { get; set; }
        long? ParentObjectId { get; set; }
        int? ObjectLevel { get; set; }
        string Name { get; set; }
    }

    public interface IFilterObjectFactory
    {
        IFilterObject Create();
    }

    public interface INotice
    {
        IStructuredAddress Address { get; set; }
        string Description { get; set; }
    }

    public interface INoticeFactory
    {
        INotice Create(Action<IStructuredAddress, IStructuredAddressFactory> fillStructuredAddress = null);
    }

    /// <summary>Conditions of GetNoticeItems; a null one is no condition.</summary>
    public interface INoticeFilterObject
    {
        string Status { get; set; }
        DateTime? DateFrom { get; set; }
        DateTime? DateTo { get; set; }
    }

    public interface INoticeFilterObjectFactory
    {
        INoticeFilterObject Create();
    }

    public interface INoticeResult
    {
        long NoticeId { get; }
        string Status { get; }
        string Description { get; }
    }

    public interface INoticeItem : INoticeResult
    {
        DateTime Created { get; }
        IStructuredAddress Address { get; }
    }

    public static class StructuredAddressFactoryExtension
    {
        public static IStructuredAddressFactory Create() => new StructuredAddressFactory();
    }

    public static class FilterObjectFactoryExtension
    {
        public static IFilterObjectFactory Create() => new FilterObjectFactory();
    }

    public static class NoticeFactoryExtension
    {
        public static INoticeFactory Create() => new NoticeFactory();
    }

    public static class NoticeFilterObjectFactoryExtension
    {
        public static INoticeFilterObjectFactory Create() => new NoticeFilterObjectFactory();
    }

    /// <summary>The objects sent as request bodies; they serialize to the wire names.</summary>
    public static class StructuredAddressJsonHelper
    {
        public static StructuredAddressModel GetImplementation(IStructuredAddress address) => (StructuredAddressModel)address;

        public static FilterObjectModel GetImplementation(this IFilterObject filter) => (FilterObjectModel)filter;

        public static NoticeModel GetImplementation(this INotice notice) => (NoticeModel)notice;

        public static NoticeFilterObjectModel GetImplementation(this INoticeFilterObject filter) => (NoticeFilterObjectModel)filter;
    }

    public class PermissionDeniedException : Exception
    {
        public PermissionDeniedException(string message) : base(message) { }
    }

    public class ObjectNotFoundException : Exception
    {
        public ObjectNotFoundException(string message) : base(message) { }
    }

    public class TooMuchRequestsException : Exception
    {
        public TooMuchRequestsException(string message) : base(message) { }
    }
}
