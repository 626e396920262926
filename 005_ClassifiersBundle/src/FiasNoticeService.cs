/*
 * Sends notices to SPAS and reads back their status and listed items, using a FiasCommonService
 * proxy named "FiasNoticeService" for transport, error mapping and logging. Notices and notice
 * filters come from factories created in the constructor; they are serialized with
 * System.Text.Json and posted, while the status lookup is a GET by id. Every Task comes from
 * Task.FromResult, so each request finishes before the method returns.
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
    public class FiasNoticeService : INoticeService
    {
        public FiasNoticeService(IReadOnlyServiceCollection services)
        {
            CommonProxyService = new FiasCommonService(services, "FiasNoticeService");
            NoticeFactory = NoticeFactoryExtension.Create();
            NoticeFilterObjectFactory = NoticeFilterObjectFactoryExtension.Create();
        }

        protected FiasCommonService CommonProxyService { get; }
        protected INoticeFactory NoticeFactory { get; }
        protected INoticeFilterObjectFactory NoticeFilterObjectFactory { get; }

        public INotice CreateNotice(Action<IStructuredAddress, IStructuredAddressFactory> fillStructuredAddress = null)
             => NoticeFactory.Create(fillStructuredAddress);
        public INoticeFilterObject GetFilterObject()
            => NoticeFilterObjectFactory.Create();

        /// <summary>
        /// The notice's implementation object is posted as JSON, and the notice_id field of the
        /// AddNoticeResult reply is returned.
        /// </summary>
        public Task<long> AddNoticeAsync(INotice notice, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.PostFromSpas<AddNoticeResult, long>
                ("/api/spas/v2.0/AddNotice",
                JsonSerializer.Serialize(notice.GetImplementation()),
                data => data.notice_id,
                nameof(AddNoticeAsync)));

        /// <summary>
        /// The id goes into the GetNoticeStatus query, and the NoticeResult reply is converted to
        /// its interface.
        /// </summary>
        public Task<INoticeResult> GetNoticeResultAsync(long id, CancellationToken cancellationToken = default)
            => Task.FromResult(CommonProxyService.GetFromSpas<NoticeResult, INoticeResult>
                ($"/api/spas/v2.0/GetNoticeStatus?id={id}",
                data => data.GetInterface(),
                nameof(GetNoticeResultAsync)));

        /// <summary>
        /// The filter's implementation is posted as JSON; the NoticeItemsResult reply yields the
        /// notice items.
        /// </summary>
        public Task<IEnumerable<INoticeItem>> GetNoticeItemsAsync(INoticeFilterObject filter, CancellationToken cancellationToken = default)
           => Task.FromResult(CommonProxyService.PostFromSpas<NoticeItemsResult, IEnumerable<INoticeItem>>
               ("/api/spas/v2.0/GetNoticeItems",
               JsonSerializer.Serialize(filter.GetImplementation()),
               data => data.GetNotices(),
               nameof(GetNoticeItemsAsync)));
    }
}
