using System;

namespace ObteTor.Classifiers.FIAS
{
    /// <summary>
    /// Часть адреса: объект адресации ФИАС любого уровня
    /// </summary>
    [Serializable]
    public class AddressPart
    {
        /// <summary>
        /// Уровень объекта; the part classes with a fixed level override the getter.
        /// </summary>
        public virtual AddressLevel AddressLevel { get; set; }

        /// <summary>
        /// Идентификатор объекта в ФИАС; 0 marks a part entered by hand.
        /// </summary>
        public ulong IdObject { get; set; }

        public AddressDetails AddressDetails { get; set; }

        /// <summary>
        /// The text the lists show, the same as ToString.
        /// </summary>
        public string FullName => ToString();

        /// <summary>
        /// Ранг в муниципальном делении; None for levels the municipal hierarchy lacks.
        /// </summary>
        public RankAddressObjectMun AddressRankMun
        {
            get
            {
                switch (AddressLevel)
                {
                    case AddressLevel.Region: return RankAddressObjectMun.Region;
                    case AddressLevel.MunicipalDistrict: return RankAddressObjectMun.MunicipalDistrict;
                    case AddressLevel.CitySettlement: return RankAddressObjectMun.CitySettlement;
                    case AddressLevel.City:
                    case AddressLevel.Settlement: return RankAddressObjectMun.City;
                    case AddressLevel.PlanningStructure: return RankAddressObjectMun.PlanningStructure;
                    case AddressLevel.Street: return RankAddressObjectMun.Street;
                    case AddressLevel.LandPlot: return RankAddressObjectMun.LandPlot;
                    case AddressLevel.House: return RankAddressObjectMun.House;
                    case AddressLevel.Flat: return RankAddressObjectMun.Flat;
                    case AddressLevel.Room: return RankAddressObjectMun.Room;
                    default: return RankAddressObjectMun.None;
                }
            }
        }

        /// <summary>
        /// Name of the part as it stands in an address string.
        /// </summary>
        public virtual string GetName()
        {
            return ToString();
        }
    }
}
