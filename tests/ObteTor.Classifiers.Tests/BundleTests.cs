using System;
using System.Linq;
using Classifiers.Bundle;
using Gnivc.Fias.Contract.Spas;
using Xunit;

namespace ObteTor.Classifiers.Tests
{
    /// <summary>The SPAS 2.0 adapters (005) through the platform's proxy service and the SPAS stand-in.</summary>
    public class BundleTests
    {
        private readonly FiasAddressService addresses = new FiasAddressService(Platform.Shared);

        [Fact]
        public void AddressServiceAnswersEveryLookup()
        {
            // .Result blocks on each call; the regions come back in the order 1000050, 1000077,
            // 1000078.
            Assert.Equal(new long[] { 1000050, 1000077, 1000078 }, addresses.GetRegionsAsync().Result.Select(r => r.ObjectId));
            Assert.Contains(addresses.GetAddressHintAsync("Партиз", AddressType.Municipal).Result, h => h.ObjectId == 1001014);
            Assert.Equal(1077003, addresses.SearchAddressItemsAsync("Арбат 10", AddressType.Municipal).Result.Single().ObjectId);
            var house = addresses.GetAddressItemAsync(1001021, AddressType.Administrative).Result.Single();
            // The house's Path lists its ancestors' object ids from the region down, joined by
            // dots.
            Assert.Equal((10, "1000050.1001001.1001004.1001006.1001021", "5032"), (house.ObjectLevel, house.Path, house.Details.IfnsUl));
            // The same lookup also accepts the FIAS Guid that MdmLocal.Fias builds from an id, and
            // on the next line a string key.
            Assert.Equal(1001004, addresses.GetAddressItemAsync(MdmLocal.Fias(1001004), AddressType.Municipal).Result.Single().ObjectId);
            Assert.Equal(1001008, addresses.GetAddressItemAsync("50:20:0010101:15", AddressType.Municipal).Result.Single().ObjectId);
            var filter = addresses.CreateFilterObject();
            filter.AddressType = AddressType.Municipal;
            filter.ParentObjectId = 1001004;
            filter.ObjectLevel = 8;
            // Parent 1001004 with level 8 gives the same two ids as ServerTests' Street rank under
            // that parent.
            Assert.Equal(new long[] { 1001006, 1001007 }, addresses.GetAddressItemsAsync(filter).Result.Select(i => i.ObjectId));
            Assert.Equal("143005", addresses.GetDetailsAsync(1001007).Result.PostalCode);
            Assert.Contains(addresses.GetFiasTypesAsync().Result, t => t.ObjectLevel == 3 && t.FormCode == 1);
            Assert.True(addresses.IsDescendantAsync(1000077, 1077003, AddressType.Municipal).Result);
            Assert.False(addresses.HasDescendantsAsync(1001040, 12, AddressType.Municipal).Result);
            var found = addresses.SearchByPartsAsync(addresses.CreateStructuredAddress((a, f) =>
            {
                a.Region = f.CreateAO("Москва", "город");
                a.Street = f.CreateAO("Арбат", "улица");
                a.House = f.CreateHouse(h => h.Number = "10");
            })).Result;
            Assert.Equal(1077003, found.AddressItem.ObjectId);
        }

        [Fact]
        public void ErrorStatusesEndInTheNamedExceptions()
        {
            // Task.Wait wraps a failure in an AggregateException, so Inner returns the exception
            // the service itself raised.
            Exception Inner(Action call) => Assert.ThrowsAny<Exception>(call).InnerException;

            Assert.IsType<ObjectNotFoundException>(Inner(() => addresses.GetDetailsAsync(999).Wait()));
            var denied = new FiasAddressService(Platform.ServicesWithToken("wrong"));
            Assert.IsType<PermissionDeniedException>(Inner(() => denied.GetRegionsAsync().Wait()));
            // The status server answers with the status named by the last query value, so the id
            // passed to GetDetailsAsync becomes the HTTP status.
            var statuses = new FiasAddressService(Platform.Services(Platform.StatusServer(), Platform.Token));
            Assert.IsType<TooMuchRequestsException>(Inner(() => statuses.GetDetailsAsync(429).Wait()));
            var failed = Inner(() => statuses.GetDetailsAsync(500).Wait());
            // A 500 ends in a plain Exception whose message is the description from the answer
            // body, here "answer 500".
            Assert.Equal((typeof(Exception), "answer 500"), (failed.GetType(), failed.Message));
            Assert.Contains("[BadGateway]", Inner(() => statuses.GetDetailsAsync(502).Wait()).Message);
        }

        [Fact]
        public void NoticesAreAddedReadAndListed()
        {
            var notices = new FiasNoticeService(Platform.Shared);
            var notice = notices.CreateNotice((a, f) => a.Street = f.CreateAO("Новая", "улица"));
            notice.Description = "Нет улицы Новая";
            // AddNoticeAsync returns the new notice's id, which the reads below use.
            var id = notices.AddNoticeAsync(notice).Result;
            Assert.Equal(("registered", "Нет улицы Новая"), (notices.GetNoticeResultAsync(id).Result.Status, notices.GetNoticeResultAsync(id).Result.Description));
            var filter = notices.GetFilterObject();
            filter.Status = "registered";
            Assert.Contains(notices.GetNoticeItemsAsync(filter).Result, n => n.NoticeId == id && n.Address.Street.Name == "Новая");
        }
    }
}
