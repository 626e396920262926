// Stand-in for Gnivc.Fias.Models: the SPAS 2.0 wire objects. Their public properties carry the
// wire names (System.Text.Json default, case-sensitive); the contract interfaces are implemented
// explicitly over them.
using System;
using System.Collections.Generic;
using Gnivc.Fias.Contract.Spas;

namespace Gnivc.Fias.Models
{
    public class AddressItemModel : IAddressItem
    {
        public long object_id { get; set; }
        public int object_level_id { get; set; }
        public Guid object_guid { get; set; }
        public AddressType address_type { get; set; }
        public string full_name { get; set; }
        public string path { get; set; }
        public bool is_active { get; set; }
        public AddressDetailsModel address_details { get; set; }

        long IAddressItem.ObjectId => object_id;
        int IAddressItem.ObjectLevel => object_level_id;
        Guid IAddressItem.ObjectGuid => object_guid;
        AddressType IAddressItem.AddressType => address_type;
        string IAddressItem.FullName => full_name;
        string IAddressItem.Path => path;
        bool IAddressItem.IsActive => is_active;
        IAddressDetails IAddressItem.Details => address_details;
    }

    public class AddressDetailsModel : IAddressDetails
    {
        public string postal_code { get; set; }
        public string ifns_ul { get; set; }
        public string ifns_fl { get; set; }
        public string ifns_tul { get; set; }
        public string ifns_tfl { get; set; }
        public string okato { get; set; }
        public string oktmo { get; set; }
        public string kladr_code { get; set; }
        public string cadastral_number { get; set; }

        string IAddressDetails.PostalCode => postal_code;
        string IAddressDetails.IfnsUl => ifns_ul;
        string IAddressDetails.IfnsFl => ifns_fl;
        string IAddressDetails.IfnsTul => ifns_tul;
        string IAddressDetails.IfnsTfl => ifns_tfl;
        string IAddressDetails.Okato => okato;
        string IAddressDetails.Oktmo => oktmo;
        string IAddressDetails.KladrCode => kladr_code;
        string IAddressDetails.CadastralNumber => cadastral_number;
    }

    public class AddressHintModel : IAddressHintItem
    {
        public long object_id { get; set; }
        public string full_name { get; set; }
        public string path { get; set; }

        long IAddressHintItem.ObjectId => object_id;
        string IAddressHintItem.FullName => full_name;
        string IAddressHintItem.Path => path;
    }

    public class FiasTypeModel : IFiasType
    {
        public int id { get; set; }
        public int object_level_id { get; set; }
        public string short_name { get; set; }
        public string name { get; set; }
        public bool is_active { get; set; }
        public int? form_code { get; set; }

        int IFiasType.Id => id;
        int IFiasType.ObjectLevel => object_level_id;
        string IFiasType.ShortName => short_name;
        string IFiasType.Name => name;
        bool IFiasType.IsActive => is_active;
        int? IFiasType.FormCode => form_code;
    }

    public class AddressesResult
    {
        public List<AddressItemModel> addresses { get; set; }

        public IEnumerable<IAddressItem> GetAddresses() => addresses;
    }

    public class HintResult
    {
        public List<AddressHintModel> hints { get; set; }

        public IEnumerable<IAddressHintItem> GetHints() => hints;
    }

    public class AddressDetailsResult
    {
        public AddressDetailsModel address_details { get; set; }

        public IAddressDetails GetInterface() => address_details;
    }

    public class FiasTypesResult
    {
        public List<FiasTypeModel> types { get; set; }

        public IEnumerable<IFiasType> GetInterface() => types;
    }

    public class CheckResult
    {
        public bool check { get; set; }
    }

    public class SearchByPartsResult : ISearchByPartsResult
    {
        public string error { get; set; }
        public string description { get; set; }
        public AddressItemModel address_item { get; set; }
        public AddressItemModel last_found_item { get; set; }

        public ISearchByPartsResult GetInterface() => this;

        string ISearchByPartsResult.Error => error;
        string ISearchByPartsResult.Description => description;
        IAddressItem ISearchByPartsResult.AddressItem => address_item;
        IAddressItem ISearchByPartsResult.LastFoundItem => last_found_item;
    }

    public class ErrorResult
    {
        public string description { get; set; }
    }

    public class AddNoticeResult
    {
        public long notice_id { get; set; }
    }

    public class NoticeResult : INoticeResult
    {
        public long notice_id { get; set; }
        public string status { get; set; }
        public string description { get; set; }

        public INoticeResult GetInterface() => this;

        long INoticeResult.NoticeId => notice_id;
        string INoticeResult.Status => status;
        string INoticeResult.Description => description;
    }

    public class NoticeItemModel : INoticeItem
    {
        public long notice_id { get; set; }
        public string status { get; set; }
        public string description { get; set; }
        public DateTime created { get; set; }
        public StructuredAddressModel address { get; set; }

        long INoticeResult.NoticeId => notice_id;
        string INoticeResult.Status => status;
        string INoticeResult.Description => description;
        DateTime INoticeItem.Created => created;
        IStructuredAddress INoticeItem.Address => address;
    }

    public class NoticeItemsResult
    {
        public List<NoticeItemModel> notices { get; set; }

        public IEnumerable<INoticeItem> GetNotices() => notices;
    }

    public class StructuredAddressObjectModel : IStructuredAddressObject
    {
        public string name { get; set; }
        public string type_name { get; set; }

        string IStructuredAddressObject.Name { get => name; set => name = value; }
        string IStructuredAddressObject.TypeName { get => type_name; set => type_name = value; }
    }

    public class StructuredEstateObjectModel : IStructuredEstateObject
    {
        public string number { get; set; }
        public string type_name { get; set; }

        string IStructuredEstateObject.Number { get => number; set => number = value; }
        string IStructuredEstateObject.TypeName { get => type_name; set => type_name = value; }
    }

    public class StructuredHouseModel : StructuredEstateObjectModel, IStructuredHouse
    {
        public StructuredEstateObjectModel additional1 { get; set; }

        IStructuredEstateObject IStructuredHouse.Additional1 { get => additional1; set => additional1 = (StructuredEstateObjectModel)value; }
    }

    /// <summary>The parts take the objects the factory makes.</summary>
    public class StructuredAddressModel : IStructuredAddress
    {
        public StructuredAddressObjectModel region { get; set; }
        public StructuredAddressObjectModel district { get; set; }
        public StructuredAddressObjectModel city { get; set; }
        public StructuredAddressObjectModel settlement { get; set; }
        public StructuredAddressObjectModel planning_structure { get; set; }
        public StructuredAddressObjectModel street { get; set; }
        public StructuredHouseModel house { get; set; }
        public StructuredEstateObjectModel flat { get; set; }
        public string postal_code { get; set; }
        public string kladr_code { get; set; }
        public int object_level_id { get; set; }

        IStructuredAddressObject IStructuredAddress.Region { get => region; set => region = (StructuredAddressObjectModel)value; }
        IStructuredAddressObject IStructuredAddress.District { get => district; set => district = (StructuredAddressObjectModel)value; }
        IStructuredAddressObject IStructuredAddress.City { get => city; set => city = (StructuredAddressObjectModel)value; }
        IStructuredAddressObject IStructuredAddress.Settlement { get => settlement; set => settlement = (StructuredAddressObjectModel)value; }
        IStructuredAddressObject IStructuredAddress.PlanningStructure { get => planning_structure; set => planning_structure = (StructuredAddressObjectModel)value; }
        IStructuredAddressObject IStructuredAddress.Street { get => street; set => street = (StructuredAddressObjectModel)value; }
        IStructuredHouse IStructuredAddress.House { get => house; set => house = (StructuredHouseModel)value; }
        IStructuredEstateObject IStructuredAddress.Flat { get => flat; set => flat = (StructuredEstateObjectModel)value; }
        string IStructuredAddress.PostalCode { get => postal_code; set => postal_code = value; }
        string IStructuredAddress.KladrCode { get => kladr_code; set => kladr_code = value; }
        int IStructuredAddress.ObjectLevel { get => object_level_id; set => object_level_id = value; }
    }

    public class FilterObjectModel : IFilterObject
    {
        public AddressType address_type { get; set; }
        public long? parent_object_id { get; set; }
        public int? object_level_id { get; set; }
        public string name { get; set; }

        AddressType IFilterObject.AddressType { get => address_type; set => address_type = value; }
        long? IFilterObject.ParentObjectId { get => parent_object_id; set => parent_object_id = value; }
        int? IFilterObject.ObjectLevel { get => object_level_id; set => object_level_id = value; }
        string IFilterObject.Name { get => name; set => name = value; }
    }

    public class NoticeModel : INotice
    {
        public StructuredAddressModel address { get; set; }
        public string description { get; set; }

        IStructuredAddress INotice.Address { get => address; set => address = (StructuredAddressModel)value; }
        string INotice.Description { get => description; set => description = value; }
    }

    public class NoticeFilterObjectModel : INoticeFilterObject
    {
        public string status { get; set; }
        public DateTime? date_from { get; set; }
        public DateTime? date_to { get; set; }

        string INoticeFilterObject.Status { get => status; set => status = value; }
        DateTime? INoticeFilterObject.DateFrom { get => date_from; set => date_from = value; }
        DateTime? INoticeFilterObject.DateTo { get => date_to; set => date_to = value; }
    }

    internal class StructuredAddressFactory : IStructuredAddressFactory
    {
        public IStructuredAddress CreateStructuredAddress(Action<IStructuredAddress, IStructuredAddressFactory> fill = null)
        {
            var address = new StructuredAddressModel();
            fill?.Invoke(address, this);
            return address;
        }

        public IStructuredAddressObject CreateAO(string name, string typeName)
            => new StructuredAddressObjectModel { name = name, type_name = typeName };

        public IStructuredEstateObject CreateEstate(string number, string typeName)
            => new StructuredEstateObjectModel { number = number, type_name = typeName };

        public IStructuredHouse CreateHouse(Action<IStructuredHouse> fill = null)
        {
            var house = new StructuredHouseModel();
            fill?.Invoke(house);
            return house;
        }
    }

    internal class FilterObjectFactory : IFilterObjectFactory
    {
        public IFilterObject Create() => new FilterObjectModel();
    }

    internal class NoticeFactory : INoticeFactory
    {
        public INotice Create(Action<IStructuredAddress, IStructuredAddressFactory> fillStructuredAddress = null)
            => new NoticeModel { address = (StructuredAddressModel)new StructuredAddressFactory().CreateStructuredAddress(fillStructuredAddress) };
    }

    internal class NoticeFilterObjectFactory : INoticeFilterObjectFactory
    {
        public INoticeFilterObject Create() => new NoticeFilterObjectModel();
    }
}
