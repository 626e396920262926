using System;
using System.Collections.Generic;
using System.Linq;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Адрес: части адреса от региона до помещения в одном из представлений
    /// </summary>
    [Serializable]
    public class AddressItem
    {
        public AddressItem()
        {
            AddressParts = new List<AddressPart>();
        }

        /// <summary>
        /// Parts from the top level down.
        /// </summary>
        public List<AddressPart> AddressParts { get; set; }

        /// <summary>
        /// Id of the deepest part.
        /// </summary>
        public ulong IdObject { get; set; }

        /// <summary>
        /// Details of the deepest part.
        /// </summary>
        public AddressDetails AddressDetails { get; set; }

        public AddressViewType AddressViewType { get; set; }

        /// <summary>
        /// Адрес в муниципальном делении: every part but the administrative district.
        /// </summary>
        /// <param name="withPostIndex">Put the postal code of the address first.</param>
        /// <param name="withCountry">Put the country first.</param>
        public string MakeMunAddress(bool withPostIndex, bool withCountry)
        {
            return MakeAddress(withPostIndex, withCountry, AddressLevel.District);
        }

        /// <summary>
        /// Адрес в административном делении: every part but the municipal district and settlement.
        /// </summary>
        public string MakeAdmAddress(bool withPostIndex, bool withCountry)
        {
            return MakeAddress(withPostIndex, withCountry, AddressLevel.MunicipalDistrict, AddressLevel.CitySettlement);
        }

        public string GetMunAddress()
        {
            return MakeMunAddress(false, false);
        }

        public string GetAdmAddress()
        {
            return MakeAdmAddress(false, false);
        }

        /// <summary>
        /// The names of the parts, comma-separated; parts without a name are left out.
        /// </summary>
        private string MakeAddress(bool withPostIndex, bool withCountry, params AddressLevel[] otherView)
        {
            var names = AddressParts
                .Where(p => p != null && !otherView.Contains(p.AddressLevel))
                .Select(p => p.GetName());
            if (withCountry)
                names = new[] { "Российская Федерация" }.Concat(names);
            if (withPostIndex)
                names = new[] { AddressDetails?.PostIndex }.Concat(names);
            return string.Join(", ", names.Where(s => !string.IsNullOrWhiteSpace(s)));
        }

        /// <summary>
        /// The deepest part found in FIAS, skipping the parts entered by hand.
        /// </summary>
        public AddressPart GetLastPartFias()
        {
            return AddressParts.LastOrDefault(p => p.IdObject != 0);
        }

        /// <summary>
        /// The part of the municipal rank, or null.
        /// </summary>
        public AddressPart GetAddressPartByRank(RankAddressObjectMun rank)
        {
            return rank == RankAddressObjectMun.None ? null : AddressParts.FirstOrDefault(p => p.AddressRankMun == rank);
        }

        /// <summary>
        /// The part of the level, or null.
        /// </summary>
        public AddressPart GetAddressPartByLevel(AddressLevel level)
        {
            return AddressParts.FirstOrDefault(p => p.AddressLevel == level);
        }
    }
}
