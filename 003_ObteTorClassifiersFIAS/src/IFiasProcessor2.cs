/*
 * Declares the address-classifier operations: region and part listing, detail and dictionary
 * lookups, ancestry checks, and searches from free text, from an AddressItem or from structured
 * parts. IClassifiersService.CreateFiasProcessor returns this type. On most calls the
 * AddressViewType argument picks the administrative or the municipal view.
 */
using CommonComponents.GenericPlatform;
using System;
using System.Collections.Generic;

namespace ObteTor.Classifiers.FIAS
{
    [GenericContract(Name = "CTS.Generic.FiasProcessor2Service")]
    public interface IFiasProcessor2
	{
		IEnumerable<AddressRegionObject> GetRegions();
		IEnumerable<AddressPart> GetAddressPart(bool fillAddressDetails = false, params AddressFilter[] addressFilter);

        /// <summary>
        /// Object ids are ulong here, while Address.IdObject and the SearchByPartsResult ids are
        /// long, so callers must convert between them.
        /// </summary>
        AddressDetails GetAddressObjectDetails(ulong idObject);
        bool IsDescendantAddress(ulong ancestor, ulong descendant, AddressViewType addressViewType);
        bool HasDescendantAddressParts(ulong parentAddress, AddressLevel upTolevel, AddressViewType addressViewType);
        AddressItem GetAddresItemById(ulong idObject, AddressViewType addressViewType, bool fillAddressDetails = false);
        AddressItem GetAddresItemByFias(Guid fiasCode, AddressViewType addressViewType, bool fillAddressDetails = false);
        DictionaryValue GetOKTMODictRecord(string code);
		DictionaryValue GetOKATODictRecord(string code);
		SounValue GetSOUNDictRecord(string code);
		List<RecordObjectType> GetFiasObjectTypes(bool actual);
        /// <summary>
        /// This overload takes a search view selector first. The next overload takes a withLikeness
        /// flag in its place.
        /// </summary>
        IEnumerable<AddressWithAnalyzeResult> SearchAddressByString(AddressViewTypeSearch addressViewTypeSearch, 
            string addressString, AddressViewType addressViewType);

		IEnumerable<AddressWithAnalyzeResult> SearchAddressByString(string addressString, AddressViewType addressViewType,
			bool withLikeness);
		IEnumerable<AddressWithAnalyzeResult> SearchFullAddressByString(AddressViewTypeSearch addressViewTypeSearch,
			string addressString, AddressViewType addressViewType);

		IEnumerable<Address> SearchAddress(string addressString, AddressViewType addressViewType);

		IEnumerable<AddressWithAnalyzeResult> SearchAddressItemByParts(AddressItem address, AddressViewType addressViewType);

		/// <summary>
		/// Unlike the other searches, this returns one result holding object ids and error text
		/// instead of a sequence.
		/// </summary>
		SearchByPartsResult SearchByParts(StructuredAddress address);
	}
}
