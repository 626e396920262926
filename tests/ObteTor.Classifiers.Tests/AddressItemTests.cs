/*
 * Tests AddressItem's address strings and part lookups on one fixed item. The item has a
 * Moscow-region address holding both an administrative district and a municipal district, then a
 * city, a street, a house with a corpus and a flat. The first test checks that the municipal and
 * administrative strings each pick their own view's parts, then swaps the house and flat for a
 * stead and then a car place. The second test finds parts by rank, by level and as the last FIAS
 * part.
 */
using System.Collections.Generic;
using ObteTor.Classifiers.FIAS;
using Xunit;

namespace ObteTor.Classifiers.Tests
{
    public class AddressItemTests
    {
        /// <summary>
        /// Item() is rebuilt on each call, so one test's changes to AddressParts never reach
        /// another; index 1 is the District part and index 2 the MunicipalDistrict part, both named
        /// "Одинцовский".
        /// </summary>
        private static AddressItem Item() => new AddressItem
        {
            AddressDetails = new AddressDetails { PostIndex = "143000" },
            AddressParts = new List<AddressPart>
            {
                new AddressRegionObject { IdObject = 1, Name = "Московская", TypeName = "область", ShortTypeName = "обл", RegionCode = "50" },
                new AddressObject { IdObject = 2, AddressLevel = AddressLevel.District, Name = "Одинцовский", TypeName = "район" },
                new AddressObject { IdObject = 3, AddressLevel = AddressLevel.MunicipalDistrict, Name = "Одинцовский", TypeName = "городской округ" },
                new AddressObject { IdObject = 4, AddressLevel = AddressLevel.City, Name = "Одинцово", ShortTypeName = "г" },
                new AddressObject { IdObject = 5, AddressLevel = AddressLevel.Street, Name = "Ленина", TypeName = "улица", ShortTypeName = "ул" },
                new HouseObject { ShortType = "д.", Number = "5", NumberDop1 = "2", TypeDop1 = "корпус" },
                new FlatObject { Type = "квартира", Number = "12" },
            }
        };

        [Fact]
        public void AddressStringsKeepTheirOwnViewsPartsInOrder()
        {
            var item = Item();
            // By these assertions the municipal string keeps the "городской округ" part and drops
            // the "район" one, and the administrative string does the reverse; each part prints as
            // type then name, and the city has only a short type ("г").
            Assert.Equal("Московская область, городской округ Одинцовский, г Одинцово, улица Ленина, д. 5 корпус 2, квартира 12",
                item.MakeMunAddress(false, false));
            Assert.Equal("Московская область, район Одинцовский, г Одинцово, улица Ленина, д. 5 корпус 2, квартира 12",
                item.GetAdmAddress());
            // With both flags true the string gains the postcode and "Российская Федерация" ahead
            // of the region.
            Assert.StartsWith("143000, Российская Федерация, Московская область, городской округ Одинцовский,", item.MakeMunAddress(true, true));

            // RemoveRange(5, 2) drops the house and the flat, so the street is at index 4 and the
            // stead is appended at index 5.
            item.AddressParts.RemoveRange(5, 2);
            item.AddressParts.Add(new SteadObject { Number = "15" });
            Assert.EndsWith("улица Ленина, Земельный участок 15", item.MakeMunAddress(false, false));
            Assert.EndsWith("улица Ленина, Земельный участок 15", item.GetAdmAddress());

            // Index 5 is the stead added above, so the car place takes its place as the last part.
            item.AddressParts[5] = new CarPlaceObject { Number = "3" };
            Assert.EndsWith("улица Ленина, Машино-место 3", item.MakeMunAddress(false, false));
        }

        [Fact]
        public void PartsAreFoundByRankAndLevelAndTheLastFiasPartSkipsHandEnteredOnes()
        {
            var item = Item();
            Assert.Same(item.AddressParts[3], item.GetAddressPartByRank(RankAddressObjectMun.City));
            Assert.Same(item.AddressParts[2], item.GetAddressPartByRank(RankAddressObjectMun.MunicipalDistrict));
            Assert.Null(item.GetAddressPartByRank(RankAddressObjectMun.LandPlot));
            // RankAddressObjectMun.None, like LandPlot with no stead in the item, gives null
            // rather than a part.
            Assert.Null(item.GetAddressPartByRank(RankAddressObjectMun.None));
            Assert.Same(item.AddressParts[1], item.GetAddressPartByLevel(AddressLevel.District));
            // The street at index 4 is returned rather than the house or flat after it, and
            // neither of those has an IdObject set here.
            Assert.Same(item.AddressParts[4], item.GetLastPartFias());
        }
    }
}
