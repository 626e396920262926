using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using CommonComponents.Shared.Strategy;
using ObteTor.Classifiers.FIAS;
using Xunit;

namespace ObteTor.Classifiers.Tests
{
    /// <summary>The server (002) through IFiasProcessor2 as the platform hands it out.</summary>
    public class ServerTests
    {
        /// <summary>
        /// Each test instance asks the shared platform for a new processor.
        /// </summary>
        private readonly IFiasProcessor2 fias = Platform.Processor;

        /// <summary>
        /// Ids passes false as the first argument; the district query below passes true and reads
        /// AddressDetails.Oktmo.
        /// </summary>
        private ulong[] Ids(params AddressFilter[] filters) => fias.GetAddressPart(false, filters).Select(p => p.IdObject).ToArray();

        /// <summary>
        /// Under asks for the parts of one municipal rank beneath a given parent id.
        /// </summary>
        private static ParentAddressRunkMunFilter Under(ulong parent, RankAddressObjectMun rank) => new ParentAddressRunkMunFilter { IdObject = parent, AddressRank = rank };

        [Fact]
        public void RegionsAndAddressPartsAreFoundByFilter()
        {
            var regions = fias.GetRegions().ToList();
            // FullName puts the short type where the name would read it: "Московская обл" but "г
            // Москва".
            Assert.Equal(new[] { "Московская обл", "г Москва", "г Санкт-Петербург" }, regions.Select(r => r.FullName));
            Assert.Equal("50", regions[0].RegionCode);

            var districts = fias.GetAddressPart(true, Under(1000050, RankAddressObjectMun.MunicipalDistrict)).Cast<AddressObject>().ToList();
            Assert.Equal(new[] { ("Одинцовский", 2, "46755000"), ("Рузский", 1, "46768000") },
                districts.Select(d => (d.Name, d.TypeFormCode, d.AddressDetails.Oktmo)));
            Assert.Equal(new ulong[] { 1001021 }, Ids(new AddressIdObjectFilter { IdObject = 1001021 }));
            Assert.Equal(new ulong[] { 1001007 }, Ids(new FiasCodeFilter { FiasCode = MdmLocal.Fias(1001007) }));
            // NamePrefix "лен" matches "Ленина" whatever the case.
            Assert.Equal(new ulong[] { 1001006 }, Ids(new AddressLevelFilter { AddressLevel = AddressLevel.Street }, new AddressObjectFilter { NamePrefix = "лен" }));
            // NamePart matches inside the name: "цовск" is found in "Одинцовский".
            Assert.Equal(new ulong[] { 1001002 }, Ids(new AddressLevelFilter { AddressLevel = AddressLevel.MunicipalDistrict }, new AddressObjectNamePartFilter { NamePart = "цовск" }));
            // OktmoFilter "46768" picks the settlement whose code begins with the Рузский
            // district's 46768000.
            Assert.Equal(new ulong[] { 1001012 }, Ids(new AddressLevelFilter { AddressLevel = AddressLevel.Settlement }, new OktmoFilter { Oktmo = "46768" }));
            // Under street 1001006 are the stead 1001008 and the houses 1001020 and 1001021.
            Assert.Equal(new ulong[] { 1001008, 1001020, 1001021 }, Ids(new ParentFiasCodeFilter { ParentFiasCode = MdmLocal.Fias(1001006) }));
            // With no filters the processor returns the three regions.
            Assert.Equal(new ulong[] { 1000050, 1000077, 1000078 }, Ids());
        }

        [Fact]
        public void RanksAskForTheirLevels()
        {
            Assert.Equal(new ulong[] { 1001011 }, Ids(Under(1000050, RankAddressObjectMun.CitySettlement)));
            // The City rank brings both Одинцово (1001004) and 1001012, which is found at the
            // Settlement level above, so one rank asks for more than one level.
            Assert.Equal(new ulong[] { 1001004, 1001012 }, Ids(Under(1000050, RankAddressObjectMun.City)));
            Assert.Equal(new ulong[] { 1001005 }, Ids(Under(1001004, RankAddressObjectMun.PlanningStucture)));
            Assert.Equal(new ulong[] { 1001006, 1001007 }, Ids(Under(1001004, RankAddressObjectMun.Street)));
            Assert.IsType<SteadObject>(fias.GetAddressPart(false, Under(1001006, RankAddressObjectMun.Stead)).Single());
            // A house's FullName is its type and number followed by two comma-separated slots,
            // empty when absent: "д. 5,," and "д. 7,к. 2,".
            Assert.Equal(new[] { "д. 5,,", "д. 7,к. 2," }, fias.GetAddressPart(false, Under(1001006, RankAddressObjectMun.Building)).Select(h => h.FullName));
            Assert.Equal(new ulong[] { 1001030, 1001031 }, Ids(Under(1001020, RankAddressObjectMun.Flat)));
            Assert.Equal(new ulong[] { 1001040 }, Ids(Under(1001020, RankAddressObjectMun.Room)));
            // Administrative ranks use their own tree: District under the region gives 1001001 and
            // 1001013, and Одинцово lies under district 1001001.
            Assert.Equal(new ulong[] { 1001001, 1001013 }, Ids(new ParentAddressRunkAdmFilter { IdObject = 1000050, AddressRank = RankAddressObjectAdm.District }));
            Assert.Equal(new ulong[] { 1001004 }, Ids(new ParentAddressRunkAdmFilter { IdObject = 1001001, AddressRank = RankAddressObjectAdm.City }));
        }

        [Fact]
        public void AnItemIsFoundByIdAndByFiasCodeInEitherView()
        {
            var mun = fias.GetAddresItemById(1001021, AddressViewType.Municipal, true);
            // The municipal chain runs region, municipal district, city, street, house.
            Assert.Equal(new ulong[] { 1000050, 1001002, 1001004, 1001006, 1001021 }, mun.AddressParts.Select(p => p.IdObject));
            Assert.Equal((1001021UL, "143002", AddressViewType.Municipal), (mun.IdObject, mun.AddressDetails.PostIndex, mun.AddressViewType));
            Assert.Equal("Московская область, район Одинцовский, город Одинцово, улица Ленина, дом 7 корпус 2",
                fias.GetAddresItemByFias(MdmLocal.Fias(1001021), AddressViewType.Administrative).MakeAdmAddress(false, false));
            Assert.Equal("46241501000", fias.GetAddressObjectDetails(1001006).Okato);
            // An unknown id gives null rather than an exception.
            Assert.Null(fias.GetAddresItemById(999, AddressViewType.Municipal));
        }

        [Fact]
        public void SearchesByStringAndObjectTypes()
        {
            var street = fias.SearchAddressByString(AddressViewTypeSearch.Municipal, "Одинцово Ленина", AddressViewType.Municipal).Single();
            Assert.Equal(1001006UL, street.AddressItem.IdObject);
            // Each analysis result for a string search is CorrectMissing.
            Assert.All(street.AddressAnalyzeResult, r => Assert.Equal(SearchAnalyzeResultCode.CorrectMissing, r.ResultCode));
            Assert.Equal(1001021UL, fias.SearchAddressByString("ленина 7", AddressViewType.Municipal, false).Single().AddressItem.IdObject);
            Assert.Equal(new ulong[] { 1001006, 1001014 }, fias.SearchAddressByString("парт", AddressViewType.Municipal, true)
                .Concat(fias.SearchAddressByString("ленин", AddressViewType.Municipal, true)).Select(r => r.AddressItem.IdObject).OrderBy(i => i));
            Assert.Contains("Партизанская", fias.SearchFullAddressByString(AddressViewTypeSearch.Municipal, "Тучково Партизанская", AddressViewType.Municipal).Single().FullName);
            Assert.Equal(1077003, fias.SearchAddress("Арбат 10", AddressViewType.Municipal).Single().IdObject);
            // A blank search string gives null.
            Assert.Null(fias.SearchAddress(" ", AddressViewType.Municipal));
            var types = fias.GetFiasObjectTypes(true);
            Assert.All(types, t => Assert.True(t.isActive));
            Assert.Contains(types, t => t.AddressLevel == AddressLevel.MunicipalDistrict && t.FormCode == 2 && t.TypeName == "городской округ");
        }

        [Fact]
        public void AnItemIsFoundByItsPartsAndAStructuredAddressByParts()
        {
            var item = fias.GetAddresItemById(1001021, AddressViewType.Municipal);
            ((AddressObject)item.AddressParts[2]).ShortTypeName = "гор.";
            item.AddressParts.Insert(1, new AddressObject { AddressLevel = AddressLevel.District, Name = "Одинцовский" });
            var found = fias.SearchAddressItemByParts(item, AddressViewType.Municipal).Single();
            Assert.Equal(1001021UL, found.AddressItem.IdObject);
            // The six codes follow the changed parts: region found, inserted district discarded,
            // municipal district found, city with its type corrected, then street and house found.
            Assert.Equal(new[] { SearchAnalyzeResultCode.CorrectSuccess, SearchAnalyzeResultCode.CorrectDiscarded, SearchAnalyzeResultCode.CorrectSuccess,
                    SearchAnalyzeResultCode.CorrectCorrected, SearchAnalyzeResultCode.CorrectSuccess, SearchAnalyzeResultCode.CorrectSuccess },
                found.AddressAnalyzeResult.Select(r => r.ResultCode).ToArray());

            var withoutBuilding = fias.GetAddresItemById(1001021, AddressViewType.Municipal);
            ((HouseObject)withoutBuilding.AddressParts.Last()).NumberDop1 = null;
            // Without the corpus, house 7 corpus 2 is not matched, and the search gives an empty
            // list rather than null.
            Assert.Empty(fias.SearchAddressItemByParts(withoutBuilding, AddressViewType.Municipal));

            var address = new StructuredAddress
            {
                Region = new StructuredAddress.AddressObject { Name = "Московская", TypeName = "область" },
                City = new StructuredAddress.AddressObject { Name = "Одинцово", TypeName = "город" },
                Street = new StructuredAddress.AddressObject { Name = "Ленина", TypeName = "улица" },
                House = new StructuredAddress.EstateObject { Number = "7", TypeName = "дом" },
                Building = new StructuredAddress.EstateObject { Number = "2", TypeName = "корпус" },
                ObjectLevelId = (int)AddressLevel.House
            };
            var result = fias.SearchByParts(address);
            // A full match gives the house as both ObjectId and LastFoundObjectId and a null
            // Error.
            Assert.Equal((1001021L, 1001021L, null), (result.ObjectId, result.LastFoundObjectId, result.Error));
            address.House.Number = "99";
            result = fias.SearchByParts(address);
            // House 99 is absent, so ObjectId is 0, LastFoundObjectId stops at the street 1001006
            // and Error is "NOT_FOUND".
            Assert.Equal((0L, 1001006L, "NOT_FOUND"), (result.ObjectId, result.LastFoundObjectId, result.Error));
        }

        [Fact]
        public void DescendantsAreCheckedInTheGivenView()
        {
            Assert.True(fias.IsDescendantAddress(1001002, 1001021, AddressViewType.Municipal));
            // 1001002 is a municipal district, so it counts as an ancestor of the house only in
            // the municipal view.
            Assert.False(fias.IsDescendantAddress(1001002, 1001021, AddressViewType.Administrative));
            Assert.True(fias.HasDescendantAddressParts(1001006, AddressLevel.House, AddressViewType.Municipal));
            Assert.False(fias.HasDescendantAddressParts(1001021, AddressLevel.Room, AddressViewType.Municipal));
            var unknown = Assert.ThrowsAny<Exception>(() => fias.IsDescendantAddress(999, 1001021, AddressViewType.Municipal));
            // An unknown ancestor id surfaces as SPAS's ObjectNotFoundException wrapped in an
            // outer exception.
            Assert.IsType<Gnivc.Fias.Contract.Spas.ObjectNotFoundException>(unknown.InnerException);
        }

        [Fact]
        public void DictionaryRecordsComeFromTheDatabase()
        {
            // These records come from the MDM_LOCAL database, not from SPAS.
            Assert.Equal(("21", "Инспекция ФНС России по г. Одинцово Московской области"), (fias.GetSOUNDictRecord("5032").VID, fias.GetSOUNDictRecord("5032").Description));
            Assert.Equal("Одинцовский городской округ", fias.GetOKTMODictRecord("46755000").Description);
            Assert.Null(fias.GetOKATODictRecord("46299000000").Code);
        }

        [Fact]
        public void TheServerStrategyRefusesAMissingOrEmptyUrlAndRegistersItsServices()
        {
            var strategy = new ClassifiersServerStrategy();
            // A settings set without SPASServiceUrl and one with an empty value are both refused.
            foreach (var settings in new[] { new Dictionary<string, string>(), new Dictionary<string, string> { { "SPASServiceUrl", "" } } })
            {
                var services = new ServiceCollection();
                var error = Assert.Throws<ConfigurationErrorsException>(() => strategy.InitializePreHandler(
                    new StrategyContext(services, new ConfiguredStrategy("server.config", settings), new InstrumentationService().CreateProfilingEntry(TraceEventType.Information))));
                // The error names the strategy's configuration file, and nothing is registered
                // when initialization throws.
                Assert.Equal("server.config", error.Filename);
                Assert.Null(services.Get<IClassifiersService>());
            }
            var classifiers = Platform.Shared.Get<IClassifiersService>();
            Assert.Equal(Platform.Token, classifiers.SPASServiceToken);
            Assert.Equal(3, classifiers.CreateFiasProcessor().GetRegions().Count());
            Assert.NotNull(Platform.Shared.Get<IFiasProxyService>());
        }

        [Fact]
        public void TheProxyCallsUnderTheBaseAddressWithTheTokenAndRefusesOthers()
        {
            var proxy = Platform.Shared.Get<IFiasProxyService>();
            // The proxy takes a path under the SPAS base address, adds the token, and returns the
            // status code with the raw JSON body.
            var details = proxy.Get("/api/spas/v2.0/GetDetails?object_id=1001006");
            Assert.Equal(HttpStatusCode.OK, details.Code);
            Assert.Contains("\"postal_code\":\"143002\"", details.Body);
            var items = proxy.Post("/api/spas/v2.0/GetAddressItems", "{\"address_type\":2,\"parent_object_id\":1001006,\"object_level_id\":10,\"name\":null}");
            Assert.Contains("\"object_id\":1001021", items.Body);
            // A wrong token comes back as a 403 code rather than an exception.
            Assert.Equal(HttpStatusCode.Forbidden, Platform.ServicesWithToken("wrong").Get<IFiasProxyService>().Get("/api/spas/v2.0/GetRegions").Code);
            // A path outside /api/spas/ and an absolute URL to another host are both refused with
            // an Exception.
            Assert.Throws<Exception>(() => proxy.Get("/api/other"));
            Assert.Throws<Exception>(() => proxy.Get("http://127.0.0.2/api/spas/GetRegions"));
            // Serve with a start action that does nothing picks a free port and starts no server
            // there, so the call fails with a WebException.
            var unreached = Platform.Services(Platform.Serve(_ => { }) + "api/spas/", Platform.Token).Get<IFiasProxyService>();
            Assert.Throws<WebException>(() => unreached.Get("/api/spas/v2.0/GetRegions"));
        }
    }
}
