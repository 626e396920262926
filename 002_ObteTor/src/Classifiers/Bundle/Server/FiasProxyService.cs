/*
 * Forwards raw GET and POST calls to the SPAS FIAS service and returns the status code, the
 * response body and a text form of the request. The base URL and master token are read once, at
 * construction. Get and Post both go through SpasMethod and pass it a callback that sets the HTTP
 * method and writes any body. SpasMethod keeps the target inside the base URL, attaches the token
 * and treats HTTP error responses as ordinary results. It keeps polling while the service answers
 * 100 Continue and gives up after the timeout.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Text.Json;
using System.Threading.Tasks;
using CommonComponents.GenericPlatform;
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using ObteTor.Classifiers;
using ObteTor.Classifiers.FIAS;
using Gnivc.Fias.Contract.Spas;

namespace Classifiers.Bundle.Server
{
    /// <summary>
    /// Сервис прокси для обращения к сервису ФИАС СПАС
    /// </summary>
    [GenericService(Names = "CTS.Generic.FiasProxyService",
        Sites = "rdmz.is.cts,inside.is.cts")]
    public class FiasProxyService : IFiasProxyService
    {
        public FiasProxyService(IReadOnlyServiceCollection services)
        {
            // Construction fails at once if IClassifiersService is missing, so that service must
            // be registered before this one is built.
            var classifiers = services.Get<IClassifiersService>() ?? throw new Exception("Невозможно получить IClassifiersService");
            BaseUri = classifiers.SPASServiceUrl;
            MasterToken = classifiers.SPASServiceToken;
            Client = null;
            // Timeout limits only the Continue polling loop in SpasMethod, not a single request.
            Timeout = TimeSpan.FromSeconds(30);
        }

        protected string MasterToken { get; }
        protected string BaseUri { get; }
        protected HttpClient Client { get; set; }
        protected TimeSpan Timeout { get; }

        /// <summary>
        /// Метод для обращения к документам спас фиас
        /// </summary>
        /// <param name="url">страница запроса</param>
        /// <param name="prepareRequest">метод для заполнения запросов</param>
        internal FiasProxyServiceResponse SpasMethod(string url, Func<HttpWebRequest, string> prepareRequest)
        {
            string requestUri;

            try
            {
                // The relative url is resolved against BaseUri and rejected if the result lies
                // outside it, such as a "../" path or an absolute URL to another host. Any error
                // here, including a malformed BaseUri, is rethrown with both parts in the message.
                var baseUri = new Uri(BaseUri);
                var u = new Uri(baseUri, url);
                if (!baseUri.IsBaseOf(u))
                    throw new ArgumentException("Адрес запроса выходит за пределы BaseUri", nameof(url));
                requestUri = u.ToString();
            }
            catch (Exception e)
            {
                throw new Exception("Невозможно создать адрес запроса из BaseUri=" + BaseUri + " b RelativeUri=" + url, e);
            }

            var request = (WebRequest.Create(requestUri) as HttpWebRequest) ??
                          throw new Exception("Не инициализирован HTTP клиент !");

            // Читаем ответ
            string responseString = null, requestString = null;
            var start = DateTime.Now;
            HttpStatusCode? code;

            while (true)
            {
                code = null;
                // This runs before prepareRequest on each attempt, so the token is already set
                // when the callback opens the request stream.
                request.Headers.Add("master-token", MasterToken);

                HttpWebResponse response;
                try
                {
                    requestString = prepareRequest(request);

                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException e) when (e.Response != null)
                {
                    // On a WebException with a response the error response is used, so an HTTP error
                    // status reaches the caller as a normal result with the service's own body; one
                    // without a response (the service not reached) is thrown as it is.
                    response = (HttpWebResponse)e.Response;
                }

                try
                {
                    using (var s = response.GetResponseStream())
                    using (var reader = new StreamReader(s))
                        responseString = reader.ReadToEnd();
                }
                catch (Exception e)
                {
                    throw new Exception("Ошибка чтения ответа на запрос " + requestUri, e);
                }

                code = response.StatusCode;
                // Only 100 Continue repeats the loop, and any other status, error statuses
                // included, ends it. Each retry waits one second and the elapsed time is checked
                // after the wait, so a 30-second timeout allows about 30 attempts before
                // TimeoutException.
                if (code != HttpStatusCode.Continue)
                    break;

                Task.Delay(TimeSpan.FromSeconds(1)).Wait();
                if (DateTime.Now.Subtract(start) >= Timeout)
                    throw new TimeoutException();
            }

            // Request holds the method, the URI and the value the callback returned; Get returns
            // null, so its text ends after the URI.
            var result = new FiasProxyServiceResponse
            {
                Body = responseString,
                Code = code.Value,
                Request = $"{request.Method} {request.RequestUri} {requestString}"
            };

            return result;
        }
        public FiasProxyServiceResponse Get(string url) => SpasMethod(url, request =>
            {
                request.Method = "Get";
                return null;
            });

        public FiasProxyServiceResponse Post(string url, string data) => SpasMethod(url, request =>
            {
                request.Method = "Post";

                if (data != null)
                {
                    // Кодируем параметры
                    var dataBytes = Encoding.UTF8.GetBytes(data);
                    // ContentLength has to be set before the request stream is opened. It counts
                    // UTF-8 bytes rather than characters, so non-ASCII text is sized correctly. A
                    // null body sends no content.
                    request.ContentType = "application/json";
                    request.ContentLength = dataBytes.Length;
                    using (var s = request.GetRequestStream())
                        s.Write(dataBytes, 0, dataBytes.Length);
                }
                // The raw body is returned only so that it appears in the response's Request text.
                return data;
            });
    }
}
