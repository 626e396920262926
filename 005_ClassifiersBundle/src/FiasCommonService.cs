/*
 * Sends requests through the SPAS proxy and turns raw replies into typed results for the address
 * and notice services. The constructor fixes a 30-second wait limit and a table of accepted status
 * codes, then resolves instrumentation and the proxy, failing construction if either lookup
 * throws. GetFromSpas and PostFromSpas differ only in the proxy call they give SpasMethod.
 * SpasMethod repeats that call while the reply is 100 Continue, deserializes the body into the
 * type its status code names, and then either throws the mapped exception or converts the result.
 * Every failure there is logged and rethrown wrapped.
 */
using CommonComponents.Instrumentation;
using CommonComponents.Shared;
using ObteTor.Classifiers.FIAS;
using Gnivc.Fias.Contract.Spas;
using Gnivc.Fias.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text.Json;
using System.Threading;

namespace Classifiers.Bundle
{
    public class FiasCommonService
    {
        public FiasCommonService(IReadOnlyServiceCollection services, string name)
        {
            ServiceName = name;
            Timeout = TimeSpan.FromSeconds(30);
            // Each code names the type its body is read as and a handler run on it. 200 has no
            // entry object, so its body is read as the caller's type; 403 and 429 are read as
            // text, 404 and 500 as ErrorResult, and all four handlers throw.
            ErrorCodes = new Dictionary<int, ErrorCheckAbstraction>
            {
                {200, null },
                { 403, new ErrorCheck<string>(data => throw new PermissionDeniedException(data)) },
                { 404, new ErrorCheck<ErrorResult>(data => throw new ObjectNotFoundException(data.description)) },
                { 429, new ErrorCheck<string>(data => throw new TooMuchRequestsException(data)) },
                { 500, new ErrorCheck<ErrorResult>(data => throw new Exception(data.description)) }
            };
            // Instrumentation is fetched first so the catch can log a proxy failure; if that fetch
            // itself fails, WriteLog finds it null and logs nothing.
            try
            {
                InstrumentationService = services.Get<IInstrumentationService>();
                FiasProxyService = GetFiasProxyService(services);
            }
            catch (Exception ex)
            {
                WriteLog(ServiceName, "Ошибка подключения пакета СПАС", new Dictionary<string, object> { { "Exception", ex.ToString() } });
                throw new Exception("Ошибка подключения пакета СПАС", ex);
            }
        }

        protected string ServiceName { get; }
        protected TimeSpan Timeout { get; }
        protected IFiasProxyService FiasProxyService { get; }
        protected IInstrumentationService InstrumentationService { get; }

        protected IFiasProxyService GetFiasProxyService(IReadOnlyServiceCollection services)
        {
            var communicationService = services.Get<CommonComponents.GenericPlatform.IGenericCommunicationService>() ?? throw new Exception("Не получена служба IGenericCommunicationService");

            return communicationService.Create<IFiasProxyService>() ?? throw new Exception("Не получена служба IFiasProxyService");
        }

        public void WriteLog(string serviceName, string error, Dictionary<string, object> info = null)
        {
            // Logging is skipped silently when no instrumentation service was resolved.
            if (InstrumentationService == null) return;

            var entry = InstrumentationService.CreateProfilingEntry(TraceEventType.Error, source: serviceName);
            if (info != null)
            {
                foreach (KeyValuePair<string, object> item in info)
                {
                    entry.AddMonitoringItem(item.Key, item.Value);
                }
            }
            entry.SetMessage(error);
            InstrumentationService.Write(entry);
        }

        public O GetFromSpas<I, O>(string url, Func<I, O> convert, string methodName)
            => SpasMethod(() => FiasProxyService.Get(url), convert, methodName);

        public O PostFromSpas<I, O>(string url, string data, Func<I, O> convert, string methodName)
            => SpasMethod(() => FiasProxyService.Post(url, data), convert, methodName);

        protected O SpasMethod<I, O>(Func<FiasProxyServiceResponse> call, Func<I, O> convert, string methodName, CancellationToken cancellationToken = default)
        {
            var response = new FiasProxyServiceResponse();
            try
            {
                DateTime lastStart = DateTime.Now;
                while (true)
                {
                    // The previous reply is cleared before calling, so if a retry throws, the log
                    // shows code 0 and no body next to the last request.
                    response.Code = 0;
                    response.Body = null;
                    response = call();
                    if (response.Code != HttpStatusCode.Continue) break;

                    Thread.Sleep(TimeSpan.FromSeconds(1));
                    // Elapsed time is checked after each one-second pause. With the 30-second
                    // limit, a service that keeps answering 100 gets at most about 30 calls.
                    if (DateTime.Now.Subtract(lastStart) >= Timeout)
                        throw new Exception($"Ответ от СПАС не получен за установленное время ({Timeout.TotalSeconds} секунд)");
                }
                // A code absent from ErrorCodes, such as 502, fails here.
                if (!ErrorCodes.TryGetValue((int)response.Code, out var check))
                {
                    throw new Exception($"При вызове метода [{response.Request}] получен некорректный код [{response.Code}]!");
                }

                Type type = check?.Type;
                type ??= typeof(I);

                object result;
                // String entries take the body as is. For other types, a body of "null" makes
                // Deserialize return null, which is turned into an exception.
                if (type == typeof(string))
                {
                    result = response.Body;
                }
                else
                {
                    result = JsonSerializer.Deserialize(response.Body, type) ?? throw new Exception("Не возможно десериализовать [" + type.FullName + "] объект из строки '" + response.Body + "'");
                }

                // Every non-null entry's handler throws, so only code 200 reaches convert.
                check?.OnData(result);

                return convert((I)result);
            }
            catch (Exception ex)
            {
                // Typed exceptions from the handlers end up as InnerException of the plain
                // Exception callers receive.
                WriteLog(ServiceName, "Ошибка " + ServiceName + "." + methodName, new Dictionary<string, object>
                {
                    { "Запрос", response.Request},
                    { "Код ответа", (int)response.Code },
                    { "Тело ответа", response.Body },
                    { "Exception", ex.ToString() }
                });
                throw new Exception("Ошибка " + ServiceName + "." + methodName, ex);
            }
        }

        protected Dictionary<int, ErrorCheckAbstraction> ErrorCodes { get; }
        /// <summary>
        /// Pairs the body's target type with a callback on the deserialized object; the untyped
        /// base lets entries of different T share one dictionary.
        /// </summary>
        protected abstract class ErrorCheckAbstraction
        {
            public abstract Type Type { get; }
            public Action<object> OnData { get; }

            public ErrorCheckAbstraction(Action<object> onData)
            {
                OnData = onData;
            }
        }
        protected class ErrorCheck<T> : ErrorCheckAbstraction
        {
            public override Type Type => typeof(T);
            public ErrorCheck() : base(data => { }) { }
            /// <summary>
            /// The cast from object holds because SpasMethod deserializes to Type, which is
            /// typeof(T).
            /// </summary>
            public ErrorCheck(Action<T> onData) : base(data => onData((T)data)) { }
        }
    }
}
