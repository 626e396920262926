/*
 * Carries address search inputs and outputs: a query is one string or pre-split parts, each tagged
 * with a view type, and a result is either one item with a status or a status with analyzed
 * candidates.
 */
namespace ObteTor.Classifiers.FIAS
{
    [System.Serializable]
    public class AddressSearchString
    {
        public AddressViewTypeSearch AddressViewType { get; set; }

        public string AddressString { get; set; }
    }

    [System.Serializable]
    public class AddressSearchParts
    {
        public AddressViewTypeSearch AddressViewType { get; set; }

        public string[] AddressParts { get; set; }
    }


    [System.Serializable]
    public class SearchAddressResult
    {
        public SearchResultCode ValidityStatusSearch { get; set; }

        public AddressItem AddressItem { get; set; }
    }

    [System.Serializable]
    public class SearchAddressResultWithDetails
    {
        public SearchResultCode SearchResultCode { get; set; }

        public AddressWithAnalyzeResult[] SearchResults { get; set; }
    }
}
